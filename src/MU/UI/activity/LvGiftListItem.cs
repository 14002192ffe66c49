using System.Collections.Generic;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.activity
{
	/// <summary>
	/// One level-gift row: the grade, its rewards (q_reward, job-filtered), how many of the
	/// server-wide q_max_num are left, and the claim state from the model (CLvGiftData). The
	/// claim button is enabled while the gift is claimable and some are left.
	/// </summary>
	public class LvGiftListItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_LvLabel;
		[SerializeField]
		private List<ItemIconBase> m_Icons = new List<ItemIconBase>();
		[SerializeField]
		private UILabel m_LeftNumLabel;
		[SerializeField]
		private UIButton m_GetBtn;
		[SerializeField]
		private GameObject m_HasGetMark;
		[SerializeField]
		private GameObject m_SelectMark;

		private CGradeReward m_Cfg;

		void Start()
		{
			if (m_GetBtn != null)
			{
				EventDelegate.Set(m_GetBtn.onClick, OnClickGet);
			}
		}

		public void F_Refresh(CGradeReward cfg)
		{
			m_Cfg = cfg;
			if (cfg == null)
			{
				return;
			}
			if (m_LvLabel != null)
			{
				m_LvLabel.text = cfg.q_grade.ToString();
			}
			ItemDatas items = UtilItem.ParseItemDatas(cfg.q_reward, true, ';');
			for (int i = 0; i < m_Icons.Count; i++)
			{
				bool show = i < items.V_datas.Count;
				m_Icons[i].gameObject.SetActive(show);
				if (show)
				{
					m_Icons[i].F_Refresh(items.V_datas[i].GetItemInfo());
					m_Icons[i].F_SetNum(items.V_datas[i].V_num);
				}
			}
			F_SetSelect(false);
			F_RefreshState();
		}

		public void F_RefreshState()
		{
			if (m_Cfg == null)
			{
				return;
			}
			CLvGiftData gift = ActivityMgr.GetInstance().V_Model.F_GetLvGiftItem(m_Cfg.q_grade);
			bool hasGet = gift.V_State == EM_ActivityLvGiftState.HasGet;
			// A count of -1 means the server sent none yet; 0 means all were taken.
			bool canGet = gift.V_State == EM_ActivityLvGiftState.CanGet && gift.V_Count != 0;
			if (m_LeftNumLabel != null)
			{
				m_LeftNumLabel.gameObject.SetActive(m_Cfg.q_max_num > 0 && gift.V_Count >= 0);
				m_LeftNumLabel.text = string.Format("{0}/{1}", gift.V_Count, m_Cfg.q_max_num);
			}
			if (m_HasGetMark != null)
			{
				m_HasGetMark.SetActive(hasGet);
			}
			if (m_GetBtn != null)
			{
				m_GetBtn.gameObject.SetActive(!hasGet);
				m_GetBtn.isEnabled = canGet;
			}
		}

		public void F_SetSelect(bool select)
		{
			if (m_SelectMark != null)
			{
				m_SelectMark.SetActive(select);
			}
		}

		void OnClickGet()
		{
			if (m_Cfg == null)
			{
				return;
			}
			CLvGiftData gift = ActivityMgr.GetInstance().V_Model.F_GetLvGiftItem(m_Cfg.q_grade);
			if (gift.V_State == EM_ActivityLvGiftState.CanGet && gift.V_Count != 0)
			{
				ActivityMgr.GetInstance().V_NetLogic.F_ReqGetLvGift(m_Cfg.q_grade);
			}
		}
	}
}
