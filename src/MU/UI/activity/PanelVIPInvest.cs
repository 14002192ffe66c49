/*
 * Shows the VIP invest activity: a scrolling list of per-day rewards built from config for the
 * invest type, player level and round held by the activity model. Start registers the scroll load
 * callback, builds the items and binds three model events; OnInitItem fills m_Items keyed by
 * circle date as the scroll list loads slots. Full-info and end events rebuild the list when the
 * investment state, round or level changed, while single-day events refresh one cached view. The
 * invest button checks VIP level, VIP state, an experience card and gold, in that order, before
 * sending the request.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.Panel;
using static Core.MVC.Notifier;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using MU.Define;
using MU.Data.Net;
using MU.Bag;
using Core.Timer;

namespace MU.UI.activity{
	public class PanelVIPInvest: BaseTabPanel
	{
		[SerializeField]private MU.UI.Base.ScrollItemList m_ScrollItemList;
		
		[SerializeField] private UILabel m_SurplusDayLabel;											//剩余时间
		[SerializeField] private UISprite m_HasInvestSpr;											//已投资章
		[SerializeField] private UIButton m_InvestBtn;

		
		private List<CVipInvest> m_CfgList = new List<CVipInvest>();
		/// <summary>
		/// Keyed by q_circle_date; holds whichever scroll slot view last displayed that day.
		/// </summary>
		private Dictionary<int, VIPInvestItemView> m_Items = new Dictionary<int, VIPInvestItemView>();

		private bool m_HasInvest = false;
		/// <summary>
		/// Round and level used by the last InitItems call, after defaults were applied;
		/// OnInvestInfos compares them with the model to decide whether to rebuild.
		/// </summary>
		private int m_CurRound = 0;
		private int m_CurPlayerLv = 0;


		void Start ()
		{
			FunctionOpenMgr.GetInstance ().V_Model.F_RefreshOperateTip (EM_FunctionType.TabDot_VIPInvest, false);
	
			// The load callback is registered before InitItems asks the list to update, so slot
			// loading can reach OnInitItem.
			m_ScrollItemList.F_Init ();
			m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);
			InitItems();

			this.Init(ActivityMgr.GetInstance().V_Model);
			this.BindModel(EM_ActivityEvent.VIPInvestInfos, OnInvestInfos);
			this.BindModel(EM_ActivityEvent.SingleVIPInvestInfo, OnSingleInvestInfo);
			this.BindModel(EM_ActivityEvent.VIPInvestEnd, OnInvestEnd);
			InitInfo();
			RefreshInvestMark();
		}

		private void OnInitItem(GameObject go, int iIndex)
		{
			// Indexes past the configured entries are ignored, so the scroll list can hold more
			// slots than m_CfgList.
			if (iIndex < m_CfgList.Count)
			{
				CVipInvest vipInvestData  = m_CfgList[iIndex];
				if (vipInvestData == null)
				{
					return;
				}
				int iCircleDate = vipInvestData.q_circle_date ;
				
				// A recycled scroll slot whose day is already cached refreshes the component on go,
				// which then replaces the stored view for that day.
				if (m_Items.ContainsKey(iCircleDate))
				{
					VIPInvestItemView recycledView = go.GetComponent<VIPInvestItemView>();
					if (null != recycledView)
					{
						recycledView.F_Refresh(vipInvestData);
						m_Items[iCircleDate] = recycledView;
					}
				}
				else
				{
					VIPInvestItemView viPInvestItemView = go.GetComponent<VIPInvestItemView>();
					if (null != viPInvestItemView)
					{
						viPInvestItemView.F_Refresh(vipInvestData);
						m_Items[iCircleDate] = viPInvestItemView;
					}
				}
			}
		}
		private void InitItems()
		{
			// Zero values in the model are replaced by defaults: type 1, the user's current level,
			// round 1.
			int vipInvestType = ActivityMgr.GetInstance().V_Model.V_VIPInvestType;
			int playerLv = ActivityMgr.GetInstance().V_Model.V_VIPInvestPlayerLv;
			m_CurRound = ActivityMgr.GetInstance().V_Model.V_VIPInvestRound;
			if (vipInvestType == 0)
			{
				vipInvestType = 1;
			}
			if (playerLv == 0)
			{
				playerLv = BattleMgr.GetInstance().V_UserModel.V_Level;
			}
			if (m_CurRound == 0)
			{
				m_CurRound = 1;
			}

			m_CurPlayerLv = playerLv;


			Dictionary<int, CVipInvest> dicVipInvestConfig = DBMgr.GetInstance().V_ActivityConfigDB.F_GetVipInvestsByLv(vipInvestType, playerLv, m_CurRound);

			if (dicVipInvestConfig == null)
			{
				return;
			}
			
			// Config keys are sorted ascending so m_CfgList and the scroll indexes run in day
			// order; m_CfgList is appended to, so callers clear it first.
			List<int> keys = new List<int>(dicVipInvestConfig.Keys);
			if (keys.Count > 1)
			{
				keys.Sort();
			}
			for (int i = 0; i < keys.Count; ++i)
			{
				int iKey = keys[i];
				
				CVipInvest vipInvestData = dicVipInvestConfig[iKey];
				m_CfgList.Add(vipInvestData);
			}

			// Only the first status-1 entry is considered; if its day is not among the keys the
			// list centres on index 0.
			int centerIdx = 0;
			foreach (InvestVipExaltedInfo exaltedInfo in ActivityMgr.GetInstance().V_Model.V_VIPInvests.Values)
			{
				if (exaltedInfo.status == 1)
				{
					if (keys.Contains(exaltedInfo.day))
					{
						centerIdx = keys.IndexOf(exaltedInfo.day);
					}
					break;
				}
			}
			for (int i = 0; i < keys.Count; ++i)
			{
				m_ScrollItemList.F_ResetItem(i, true);
			}
			m_ScrollItemList.F_UpdateItemList();
			
			// The centring is deferred by a timer of 100 after the list update; the delegate
			// captures centerIdx.
			TimerHeap.AddTimer(100, 0, delegate{
				m_ScrollItemList.F_ChangeIndex(centerIdx);
			});
			
			// Views still active in the hierarchy are refreshed with the newly loaded config for
			// their day, when that day exists in it.
			foreach (int iKey in m_Items.Keys)
			{
				VIPInvestItemView viPInvestItemView = m_Items[iKey];
				if (viPInvestItemView.gameObject.activeInHierarchy)
				{
					if (dicVipInvestConfig.ContainsKey(iKey))
					{
						viPInvestItemView.F_Refresh(dicVipInvestConfig[iKey]);
					}
					
				}
			}
		}
		private void InitInfo()
		{
			m_SurplusDayLabel.text = string.Format(Localization.Get("design_vipinvest_desc_7"), ActivityMgr.GetInstance().V_Model.V_VIPInvestLastDays);
		}
		private void RefreshInvestMark()
		{
			// Any non-zero invest type counts as invested: the button is hidden and the stamp
			// shown tinted black.
			m_HasInvest = ActivityMgr.GetInstance().V_Model.V_VIPInvestType != 0;
			m_InvestBtn.gameObject.SetActive( !m_HasInvest);
			if (m_HasInvest)
			{
				m_HasInvestSpr.gameObject.SetActive(true);
				m_HasInvestSpr.color = Color.black;
			}
			else
			{
				m_HasInvestSpr.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Returns true whenever an item of type 98 is in the bag, after showing a confirm alert;
		/// the item is used only if the alert's first argument is true. Returns false with no alert
		/// otherwise.
		/// </summary>
		private bool CheckExperienceCard()
		{
			long itemId = BagMgr.GetInstance().V_BagModel.F_GetItemIDByType(98);
			
			if (itemId == 0)
			{
				return false;
			}
			UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, 
			       null, 
			       delegate(BaseAlert view)
			       {
					SystemTwoAlert alert = view as SystemTwoAlert;
					if (alert != null)
					{
						string str = Localization.Get("design_vipinvest_desc_8");
						alert.F_Refresh(str, string.Empty, string.Empty, string.Empty, 0);
					}
			       }, 
			       delegate(EM_AlertType type, object[] args)
			       {
						if (args != null && args.Length > 0)
						{
							bool ok = (bool)args[0];
							if (ok)
							{
							BagMgr.GetInstance().V_BagpackNetLogic.F_RequestUseBatches(itemId, 1);
							}
						}
			       }, true, false);
			return true;
		}

		#region event 
		private void OnInvestInfos(params object[] args)
		{
			if (m_Items.Count == 0)
			{
				InitItems();
			}

			// Rebuild when not invested, or when the model's round or player level differs from
			// the one the list was built for.
			if (!m_HasInvest || m_CurRound != ActivityMgr.GetInstance().V_Model.V_VIPInvestRound
				|| m_CurPlayerLv != ActivityMgr.GetInstance().V_Model.V_VIPInvestPlayerLv)
			{
			    m_CfgList.Clear();	
				InitItems();
			}

			foreach (VIPInvestItemView viPInvestItemView in  m_Items.Values)
			{
				viPInvestItemView.F_RefreshState();
			}
			InitInfo();
			RefreshInvestMark();
		}
		private void OnSingleInvestInfo(params object[] args)
		{
			// args[0] is the circle date key; days without a cached view are ignored.
			if (args.Length < 1)
			{
				return;
			}
			
			int iCircleDate = (int)args[0];
			if (m_Items.ContainsKey(iCircleDate))
			{
				m_Items[iCircleDate].F_RefreshState();
			}
		}
		private void OnInvestEnd(params object[] args)
		{
			UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemOneAlert, 
			       null, 
			       delegate(BaseAlert view)
			       {
						SystemOneAlert alert = view as SystemOneAlert;
						if (alert != null)
						{
							CSystemmessage cmessage = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(260001);
							if (cmessage != null)
							{
								alert.F_Refresh(cmessage.q_system_message, string.Empty);
							}
							
						}
			       }, 
			       delegate(EM_AlertType type, object[] args)
			       {
			       }, true, false);

			// The config list is cleared before rebuilding because InitItems appends to it.
			m_CfgList.Clear();	
			InitItems();
			InitInfo();
			// Offers the experience card after the round ends; the return value is not used here.
			CheckExperienceCard();
			RefreshInvestMark();
		}
		#endregion
		
		#region click event
		public void OnClickLookBtn()
		{
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinVIPInvestTip, true, null, true, false, false);
		}

		public void OnClickInvestBtn()
		{
			if (!m_HasInvest)
			{
				if (BattleMgr.GetInstance().V_UserModel.V_VIPLevel < ActivityMgr.GetInstance().V_Model.V_VIPInvestNeedVipLv)
				{
					CSystemmessage cmessage = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(260007);
					if (cmessage != null)
					{
						object[] args = {cmessage.q_system_message};
						UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, args, false, true);
					}
					return;
				}
				
				if (!BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_IsVipOverdue())			// vip不在限时状态下不能购买
				{
					CSystemmessage cmessage = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(260008);
					if (cmessage != null)
					{
						object[] args = {cmessage.q_system_message};
						UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, args, false, true);
					}
					
					return;
				}	
				
				// A true result means the card alert took over, so no gold check or request
				// follows.
				if(	CheckExperienceCard())
				{
					return;
				}

				CGlobal cfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(16004);
				// If the cost config is missing the gold check is skipped and the request is still
				// sent.
				if (cfg != null)
				{
					int iCost = cfg.q_int_value;
					if (BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD) < iCost)
					{
						//元宝不足
						UIManager.GetInstance().F_ShowBuyGoldPanel(delegate(EM_AlertType type, object[] args){} ,false); 
						return;
					}
				}
				
				ActivityMgr.GetInstance().V_NetLogic.F_ReqVIPInvest(2);
			}
		}
		#endregion
	}
}
