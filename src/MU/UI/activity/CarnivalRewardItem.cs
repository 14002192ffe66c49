using System.Collections.Generic;
using MU.Common;
using MU.Data.Config;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.activity
{
	/// <summary>
	/// One reward of the current carnival tier: its items (q_reward), the tickets it needs
	/// (q_point) and its state: claimed when its id is in the tier's reward records, claimable
	/// when the player holds enough tickets, otherwise locked. Clicking a claimable reward
	/// sends the claim (ReqActivityTreasureReward).
	/// </summary>
	public class CarnivalRewardItem : BaseMonoBehaviour
	{
		[SerializeField]
		private List<ItemIconBase> m_Icons = new List<ItemIconBase>();
		[SerializeField]
		private UILabel m_PointLabel;
		[SerializeField]
		private GameObject m_HasGetMark;
		[SerializeField]
		private GameObject m_CanGetMark;
		[SerializeField]
		private UIButton m_GetBtn;

		private CCarnivalReward m_Cfg;
		private bool m_CanGet;

		void Start()
		{
			if (m_GetBtn != null)
			{
				EventDelegate.Set(m_GetBtn.onClick, OnClick);
			}
		}

		public void F_SetData(CCarnivalReward cfg, int tickets, CCarnivalTaskData data)
		{
			m_Cfg = cfg;
			gameObject.SetActive(cfg != null);
			if (cfg == null)
			{
				return;
			}
			ItemDatas items = UtilItem.ParseItemDatas(cfg.q_reward, true, ';');
			for (int i = 0; i < m_Icons.Count; i++)
			{
				bool show = i < items.V_datas.Count;
				m_Icons[i].gameObject.SetActive(show);
				if (show)
				{
					ItemData item = items.V_datas[i];
					m_Icons[i].F_Refresh(item.GetItemInfo());
					m_Icons[i].F_SetNum(item.V_num);
				}
			}
			if (m_PointLabel != null)
			{
				m_PointLabel.text = cfg.q_point.ToString();
			}
			bool hasGet = data != null && data.m_RewardRecords != null && data.m_RewardRecords.Contains(cfg.q_id);
			m_CanGet = !hasGet && tickets >= cfg.q_point;
			if (m_HasGetMark != null)
			{
				m_HasGetMark.SetActive(hasGet);
			}
			if (m_CanGetMark != null)
			{
				m_CanGetMark.SetActive(m_CanGet);
			}
			if (m_GetBtn != null)
			{
				m_GetBtn.isEnabled = m_CanGet;
			}
		}

		void OnClick()
		{
			if (m_Cfg == null || !m_CanGet)
			{
				return;
			}
			// Reward ids are the tier, "00" and the 1-based slot, e.g. 3002: the slot is the index.
			ActivityMgr.GetInstance().V_NetLogic.F_ReqCarnivalReward(m_Cfg.q_id, m_Cfg.q_id % 100);
		}
	}
}
