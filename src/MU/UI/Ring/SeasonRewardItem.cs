using System.Collections.Generic;
using UnityEngine;
using Core.Net.Sockets;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Base;

namespace MU.UI.Ring
{
	/// <summary>
	/// One row of a season point-reward list (cross-server ladder, or the titans war): the points
	/// needed, the rewards of the player's job, and the claim button. A row whose points are
	/// reached and that is not yet claimed can be claimed; a claimed row shows its mark.
	/// </summary>
	public class SeasonRewardItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_PointLabel;
		[SerializeField]
		private UIGrid m_RewardGrid;
		/// <summary>Reward icon template (inactive child, cloned per reward).</summary>
		[SerializeField]
		private GameObject m_RewardTemplate;
		[SerializeField]
		private UIButton m_GetBtn;
		[SerializeField]
		private GameObject m_HasGetMark;

		private List<ItemIconBase> m_RewardIcons = new List<ItemIconBase>();

		/// <summary>Config id of the row; 0 before any data.</summary>
		private int m_Id;
		private bool m_IsTitans;
		private bool m_CanGet;

		public int V_Id
		{
			get { return m_Id; }
		}

		public bool V_CanGet
		{
			get { return m_CanGet; }
		}

		void Start()
		{
			if (m_GetBtn != null)
			{
				EventDelegate.Add(m_GetBtn.onClick, OnClickGet);
			}
		}

		/// <summary>Cross-server ladder point reward.</summary>
		public void F_SetData(CLadderPoint pData)
		{
			if (pData == null)
			{
				return;
			}
			m_IsTitans = false;
			m_Id = pData.q_id;
			CrossServerModel model = CrossServerMgr.GetInstance().V_Model;
			int point = model.V_loadPanelInfo != null ? model.V_loadPanelInfo.point : 0;
			bool hasGet = model.V_hasGetPointRewardList != null && model.V_hasGetPointRewardList.Contains(pData.q_id);
			Refresh(pData.q_season_point, point, hasGet, model.F_GetSeasonRewardList(pData));
		}

		/// <summary>Titans war point reward.</summary>
		public void F_SetTitansData(CTitansPoint pData)
		{
			if (pData == null)
			{
				return;
			}
			m_IsTitans = true;
			m_Id = pData.q_id;
			TitansWarModel model = TitansWarMgr.GetInstance().V_Model;
			int point = model.V_TitansWarPanelInfo != null ? model.V_TitansWarPanelInfo.point : 0;
			bool hasGet = model.V_HasReceivePointRewardList != null && model.V_HasReceivePointRewardList.Contains(pData.q_id);
			Refresh(pData.q_season_point, point, hasGet, model.F_GetScoreRewardList(pData));
		}

		private void Refresh(int pNeedPoint, int pCurPoint, bool pHasGet, List<SeasonRewardItemConfig> pRewards)
		{
			m_CanGet = !pHasGet && pCurPoint >= pNeedPoint;
			if (m_PointLabel != null)
			{
				m_PointLabel.text = pNeedPoint.ToString();
			}
			RewardIconUtil.F_ShowRewards(pRewards, m_RewardTemplate, m_RewardGrid, m_RewardIcons);
			if (m_HasGetMark != null)
			{
				m_HasGetMark.SetActive(pHasGet);
			}
			if (m_GetBtn != null)
			{
				m_GetBtn.gameObject.SetActive(!pHasGet);
				m_GetBtn.isEnabled = m_CanGet;
			}
		}

		private void OnClickGet()
		{
			if (!m_CanGet || m_Id <= 0)
			{
				return;
			}
			if (m_IsTitans)
			{
				TitansWarMgr.GetInstance().V_NetLogic.F_ReqMobaPointRewardMessage(m_Id);
			}
			else
			{
				ReqLadderPointRewardMessage msg = new ReqLadderPointRewardMessage();
				msg.id = m_Id;
				SocketManager.GetInstance().F_SendMsg(msg);
			}
		}
	}

	/// <summary>
	/// Lays out reward icons of season reward rows: the rewards that fit the player's job, each
	/// an ItemIconBase cloned from the row's template (kept and reused between refreshes).
	/// </summary>
	public static class RewardIconUtil
	{
		public static void F_ShowRewards(List<SeasonRewardItemConfig> pRewards, GameObject pTemplate, UIGrid pGrid, List<ItemIconBase> pIcons)
		{
			for (int i = 0; i < pIcons.Count; i++)
			{
				pIcons[i].gameObject.SetActive(false);
			}
			if (pRewards == null || pTemplate == null)
			{
				return;
			}
			int job = BattleMgr.GetInstance().V_UserModel != null ? BattleMgr.GetInstance().V_UserModel.V_Job : 0;
			int shown = 0;
			for (int i = 0; i < pRewards.Count; i++)
			{
				SeasonRewardItemConfig reward = pRewards[i];
				if (!UtilJob.IsFitJob(reward.job, job))
				{
					continue;
				}
				ItemIconBase icon;
				if (shown < pIcons.Count)
				{
					icon = pIcons[shown];
				}
				else
				{
					GameObject obj = Object.Instantiate(pTemplate);
					obj.transform.parent = pGrid != null ? pGrid.transform : pTemplate.transform.parent;
					obj.transform.localPosition = Vector3.zero;
					obj.transform.localScale = Vector3.one;
					icon = obj.GetComponent<ItemIconBase>();
					if (icon == null)
					{
						icon = obj.AddComponent<ItemIconBase>();
					}
					pIcons.Add(icon);
				}
				icon.gameObject.SetActive(true);
				icon.F_Refresh(reward.ItemId);
				icon.F_SetNum(reward.num);
				icon.F_SetBind(reward.bind > 0);
				shown++;
			}
			if (pGrid != null)
			{
				pGrid.Reposition();
			}
		}
	}
}
