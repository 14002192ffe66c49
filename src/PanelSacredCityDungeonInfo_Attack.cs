/*
 * Shows a damage ranking for the Athena fight as pooled rows under a UIGrid. On enable it draws
 * the ranking cached on the battle user model, then listens for ranking events. Each message,
 * cached or pushed, goes through Refresh, which fills rows by index through AddItem and hides any
 * left over. On disable the cached ranking is cleared and the listener removed.
 */
using System.Collections.Generic;
using MU.Common;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;
using MU.Manager;

/// <summary>
/// PanelSacredCityDungeonInfo_Attack
/// 圣殿攻略信息_Attack
/// </summary>
public class PanelSacredCityDungeonInfo_Attack : UnityEngine.MonoBehaviour {
	/// <summary>
	/// 网格
	/// </summary>
	public UIGrid m_Grid;

	/// <summary>
	/// 成员信息
	/// </summary>
	public UnityEngine.GameObject m_Item;

	/// <summary>
	/// 成员
	/// </summary>
	private List<UnityEngine.GameObject> _poolItem = new List<UnityEngine.GameObject>();

	/// <summary>
	/// 刷新排名
	/// </summary>
	/// <param name="vResAthenaDamageRankInfoMessage"></param>
	private void Refresh(ResAthenaDamageRankInfoMessage vResAthenaDamageRankInfoMessage) {
		// A null message, including one from a failed cast in the event handler, leaves the
		// current rows as they are.
		if (null == vResAthenaDamageRankInfoMessage) return;
		for (int i = 0; i < vResAthenaDamageRankInfoMessage.rank.Count; i++) {
			AddItem(vResAthenaDamageRankInfoMessage.rank[i], i);
		}
		// Rows from an earlier, longer ranking stay pooled but hidden, e.g. 8 pooled rows and 5
		// entries hides rows 5 to 7.
		if (_poolItem.Count > vResAthenaDamageRankInfoMessage.rank.Count) {
			for (int i = vResAthenaDamageRankInfoMessage.rank.Count; i < _poolItem.Count; i++) {
				_poolItem[i].SetActive(false);
			}
		}
		m_Grid.Reposition();
	}
    private void Start() {
	}
	private void OnEnable() {
		Refresh(BattleMgr.GetInstance().V_UserModel.V_ResAthenaDamageRankInfoMessage);
		EventMgr.GetInstance().AddEventHandler(EM_EventType.AthenaDamageRankInfoMessage.ToString(), OnHandleAthenaDamageRankInfoMessage);
	}

	private void OnDisable() {
		// With the cache cleared, a later OnEnable draws nothing new until a ranking event
		// arrives.
		BattleMgr.GetInstance().V_UserModel.V_ResAthenaDamageRankInfoMessage = null;
		EventMgr.GetInstance().RemoveEventHandler(EM_EventType.AthenaDamageRankInfoMessage.ToString(), OnHandleAthenaDamageRankInfoMessage);
	}

	private void OnHandleAthenaDamageRankInfoMessage(params object[] arg1) {
		Refresh(arg1[0] as ResAthenaDamageRankInfoMessage);
	}

	/// <summary>
	/// 增加项目
	/// </summary>
	/// <param name="vAthenaRankInfoBean">Rank info.</param>
	/// <param name="vIndex">Rank index.</param>
	private UnityEngine.GameObject AddItem(AthenaRankInfoBean vAthenaRankInfoBean, int vIndex) {
		UnityEngine.GameObject item = null;
		// Pool index equals rank index, so the pool grows only when a ranking is longer than any
		// drawn before.
		if (vIndex >= _poolItem.Count) {
			item = UnityEngine.GameObject.Instantiate(m_Item);
			_poolItem.Add(item);
			item.transform.parent = m_Grid.transform;
			item.transform.localPosition = UnityEngine.Vector3.zero;
			item.transform.localRotation = UnityEngine.Quaternion.identity;
			item.transform.localScale = UnityEngine.Vector3.one;
			item.SetActive(true);
		} else {
			item = _poolItem[vIndex];
		}
		PanelSacredCityDungeonInfo_Attack_Item itemComponent = item.GetComponent<PanelSacredCityDungeonInfo_Attack_Item>();
		bool isMySelf = BattleMgr.GetInstance().V_UserModel.V_ID == vAthenaRankInfoBean.playerId;
		// 如果不是我本人并且第四名排名
		if (vIndex > 2 && !isMySelf) {
			item.transform.SetParent(m_Grid.transform.parent, false);
			item.SetActive(false);
		}
		else {
			item.transform.SetParent(m_Grid.transform, false);
			item.SetActive(true);
		}
		itemComponent.Refresh(vIndex + 1, vAthenaRankInfoBean.playerName, vAthenaRankInfoBean.damage, isMySelf);
		return item;
	}
}
