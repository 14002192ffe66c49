/*
 * Shows a time-limited shop window. Start requests panel data, and F_RefreshRemainTime stores the
 * item list, the parallel limit-id and remaining-count lists, and the countdown, then starts a
 * timer. The first call builds one left cell per item and selects the first cell, which fills the
 * title, price and reward icons on the right. Later calls only refresh the purchase count.
 * OnClickBuy checks that count before it starts a charge, and the window closes itself when the
 * countdown runs out.
 */
using Core.Panel;
using Core.Timer;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.GameLogin;
using MU.Tool;
using MU.UI.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MU.UI.activity
{
	public class WinLimitTimeActivity : BaseWindow
	{
		[SerializeField]
		private UIGrid m_LeftGrid;

		[SerializeField]
		private GameObject m_LeftCell;

		[SerializeField]
		private UIGrid m_RightGrid;

		[SerializeField]
		private GameObject m_RightCell;

		[SerializeField]
		private UILabel m_RemainTimeLab;

		[SerializeField]
		private UILabel m_RMBLab;

		[SerializeField]
		private UILabel m_TitleLab;

		[SerializeField]
		private UILabel m_RemainCountLab;

		private RmbShopItemInfo m_ShopRec;

		private int m_RemainTime;

		private uint m_TimerId;

		private int m_RemainCount;

		/// <summary>
		/// _limitIds and _limitLefts are parallel lists: the value at an index in _limitLefts is
		/// the remaining purchase count for the id at the same index in _limitIds.
		/// </summary>
		private List<int> _limitIds = new List<int>();

		private List<int> _limitLefts = new List<int>();

		private List<RmbShopItemInfo> _items = new List<RmbShopItemInfo>();

		protected override void Start()
		{
			base.Start();
			m_RemainTimeLab.text = string.Empty;
			BattleMgr.GetInstance().V_ShopNetLogic.F_ReqRmbShopPanelMessage();
		}

		private void F_Reload()
		{
			for (int i = 0; i < _items.Count; i++)
			{
				RmbShopItemInfo rmbShopItemInfo = _items[i];
				GameObject val = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)(object)m_LeftCell);
				LimitTimeCell component = val.GetComponent<LimitTimeCell>();
				component.SetInfo(rmbShopItemInfo);
				((Component)(object)component).transform.parent = ((Component)(object)m_LeftGrid).transform;
				((Component)(object)component).transform.localScale = Vector3.one;
				((Component)(object)component).transform.localPosition = Vector3.zero;
				((Component)(object)component).gameObject.SetActive(true);
				// Only the first cell is toggled on and passed to OnClickItem, so the right side
				// shows that item before any click.
				if (i == 0)
				{
					((Component)(object)component).gameObject.GetComponent<UIToggle>().value = true;
					OnClickItem(component);
				}
			}
			m_LeftGrid.Reposition();
		}

		public void OnClickItem(LimitTimeCell pSelf)
		{
			if (pSelf.m_Rec != null)
			{
				m_ShopRec = pSelf.m_Rec;
				m_TitleLab.text = pSelf.m_Rec.q_name;
				m_RMBLab.text = pSelf.m_Rec.q_pay;
				string[] array = m_ShopRec.q_reward_exhibition.Split(',');
				Transform transform = ((Component)(object)m_RightGrid).transform;
				int num = 0;
				int v_Job = BattleMgr.GetInstance().V_UserModel.V_Job;
				// Each comma-separated entry is split on '_' into id, count, bind flag and job.
				// Right-grid children are reused by index rather than created, so the grid must
				// already hold enough cells. num only advances on a job match: for entries A
				// (match), B (no match), C (match), A fills child 0, B hides child 1, C then
				// refills child 1, and the loop below hides child 2 and every later child.
				for (int i = 0; i < array.Length; i++)
				{
					ItemIconBase component = ((Component)(object)transform.GetChild(num)).GetComponent<ItemIconBase>();
					string[] array2 = array[i].Split('_');
					if (UtilJob.F_JudgeCurJobProfession(array2[3], v_Job))
					{
						int pCfgId = int.Parse(array2[0]);
						((Component)(object)component).gameObject.SetActive(true);
						component.F_Refresh(pCfgId);
						component.F_SetNum(int.Parse(array2[1]));
						component.F_SetBind(int.Parse(array2[2]) != 0);
						num++;
					}
					else
					{
						((Component)(object)component).gameObject.SetActive(false);
					}
				}
				for (int j = num; j < transform.childCount; j++)
				{
					ItemIconBase component2 = ((Component)(object)transform.GetChild(j)).GetComponent<ItemIconBase>();
					((Component)(object)component2).gameObject.SetActive(false);
				}
				m_RightGrid.Reposition();
				F_RefreshRemainCount();
			}
		}

		private void F_RefreshRemainCount()
		{
			if (m_ShopRec == null)
			{
				return;
			}
			if (_limitIds.Contains(m_ShopRec.q_first_charge))
			{
				int num = _limitIds.IndexOf(m_ShopRec.q_first_charge);
				// If the id is found but _limitLefts has no value at that index, m_RemainCount and
				// the label stay unchanged. A count of zero or less is shown in red.
				if (num < _limitLefts.Count)
				{
					m_RemainCount = _limitLefts[num];
					m_RemainCountLab.text = string.Format(Localization.Get("design_lt_desc1"), (m_RemainCount <= 0) ? "[ff0000]" : "[ffffff]", m_RemainCount);
				}
			}
			else
			{
				// -1 marks an item with no purchase limit, and OnClickBuy lets such items through.
				m_RemainCount = -1;
				m_RemainCountLab.text = string.Format(Localization.Get("design_lt_desc1"), "[ffffff]", Localization.Get("design_activity_collect_text4"));
			}
		}

		public void F_RefreshRemainTime(ResRmbShopPanelMessage pInfo)
		{
			_limitLefts.Clear();
			_limitIds.Clear();
			_items.Clear();
			// The lists are filled before F_RefreshRemainCount or F_Reload runs, because both read
			// them. Any earlier timer is removed first, so repeated responses do not leave two
			// countdowns running.
			_limitIds.AddRange(pInfo.limitIds);
			_limitLefts.AddRange(pInfo.limitLefts);
			_items.AddRange(pInfo.items);
			m_RemainTime = pInfo.duration;
			if (m_TimerId != 0)
			{
				TimerHeap.DelTimer(m_TimerId);
				m_TimerId = 0u;
			}
			m_RemainTimeLab.text = Util.F_Time2FormatString(m_RemainTime);
			m_TimerId = TimerHeap.AddTimer(60000u, 60000, OnTimer, 0);
			// A set m_ShopRec means an earlier call already built the left list, so only the count
			// is refreshed and no second set of cells is added.
			if (m_ShopRec != null)
			{
				F_RefreshRemainCount();
			}
			else
			{
				F_Reload();
			}
		}

		private void OnTimer()
		{
			// Each tick takes 60 from m_RemainTime. Once it reaches zero or below, the timer is
			// removed and the window closes.
			m_RemainTime -= 60;
			if ((UnityEngine.Object)m_RemainTimeLab != (UnityEngine.Object)null)
			{
				m_RemainTimeLab.text = Util.F_Time2FormatString(m_RemainTime);
			}
			if (m_RemainTime <= 0)
			{
				if (m_TimerId != 0)
				{
					TimerHeap.DelTimer(m_TimerId);
					m_TimerId = 0u;
				}
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinLimitTimeActivity);
			}
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinLimitTimeActivity;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		protected override void OnDestroy()
		{
			// Removing the timer here stops OnTimer from running after the window is destroyed.
			if (m_TimerId != 0)
			{
				TimerHeap.DelTimer(m_TimerId);
				m_TimerId = 0u;
			}
			base.OnDestroy();
		}

		public override void F_OnCloseToDo()
		{
			base.F_OnCloseToDo();
		}

		public void OnClickBuy()
		{
			if (m_RemainCount != -1 && m_RemainCount <= 0)
			{
				CSystemmessage rec = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(110009);
				if (rec != null)
				{
					object[] args = new object[1]
					{
						(object)rec.q_system_message
					};
					UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, args, false, true);
				}
			}
			else if (m_ShopRec != null)
			{
				long v_ID = BattleMgr.GetInstance().V_UserModel.V_ID;
				// This is integer division, so a q_diamonds of 985 gives a price of 98. If the
				// first-charge config has an entry keyed by q_first_charge, its product id
				// replaces the shop record's.
				int price = m_ShopRec.q_diamonds / 10;
				string productId = m_ShopRec.q_product_ID;
				if (DBMgr.GetInstance().V_FirstChargeDB.V_FirstChargeDic.ContainsKey(m_ShopRec.q_first_charge))
				{
					CFirstCharge firstCharge = DBMgr.GetInstance().V_FirstChargeDB.V_FirstChargeDic[m_ShopRec.q_first_charge];
					productId = firstCharge.q_product_ID;
				}
				PhoneHelper.GetInstance().F_Charge(productId, m_ShopRec.q_name, price, string.Concat((object)SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.serverId), string.Concat((object)BattleMgr.V_ServerTime), string.Concat(v_ID), string.Concat(m_ShopRec.q_first_charge));
			}
		}
	}
}
