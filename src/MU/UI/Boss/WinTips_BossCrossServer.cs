/*
 * Two windows for the cross-server feature. WinCrossServer requests panel data when it wakes,
 * stores the ladder-apply and load-panel replies, and passes them on to its main panel when one is
 * assigned. On start it moves its icon panel two depth steps above itself. Closing it is blocked
 * while a countdown is running and has not yet reached a configured limit. WinCrossServerTips is a
 * second-level window that its invite button closes.
 */
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Common;
using MU.UI.Guild;
using UnityEngine;

namespace MU.UI.Boss
{
	public class WinCrossServer : BaseWindow
	{
		[SerializeField]
		private TabPanelGrid m_TabBtnList;
		public PanelCrossServer CrossServerMain;
		public UIPanel m_IconPanel;

		public ResLadderApplyMessage LadderApplyMessage;
		public ResLoadPanelMessage LoadPanelMessage;
        /// <summary>
        /// Shared by all instances and set from the window's own depth in Start; it stays -1 until
        /// an instance has started.
        /// </summary>
        public static int V_WinPanelDepth = -1;

        protected override void Awake()
        {
            base.Awake();
            // The reply is stored by RefreshLoadPanelMessage even when CrossServerMain is unset.
            CrossServerMgr.GetInstance().V_NetLogic.ReqLoadPanelMessage();
        }

        protected override void Start()
        {
            base.Start();
            V_WinPanelDepth = this.GetComponent<UIPanel>().depth;
            // For example, a window depth of 10 gives the icon panel depth 12, so it draws above
            // the window.
            m_IconPanel.depth = V_WinPanelDepth + 2;
        }


		public  void RefreshLadderApply(ResLadderApplyMessage  msg)
		{
			LadderApplyMessage = msg;
			if (CrossServerMain)
            {
                CrossServerMain.RefreshLadderApply(msg);
            }
			
		}
	

		public void RefreshRankList(ResLadderRankMessage msg)
		{
	
		}


		public void RefreshRankHeadInfo(ResLadderRankHeadMessage msg)
		{

		}


		public void RefreshLoadPanelMessage(ResLoadPanelMessage msg)
		{
		    LoadPanelMessage = msg;
            if (CrossServerMain)
			    CrossServerMain.RefreshLoadPanelMessage(msg);
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinCrossServer;
		}

		public override bool F_CheckCanOpen()
		{
			ShowTopWindowEffect();
			return true;
		}

		public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabBtnList.F_SetStartToShowTab(pTabIndex);
		}

		public int cd
		{
			// These are whole seconds since CountDown, read as a Time.time stamp; with Time.time
			// 12.7 and CountDown 5 the value is 7.
			get { return (int)(Time.time - CrossServerMgr.GetInstance().V_Model.CountDown); }
		}


		private int CD
		{
			get
			{
				// Config entry 17 gives the limit; a missing or non-positive value gives 0, which
				// never blocks closing.
				var cleaderconfig = DBMgr.GetInstance().V_CrossServerConfigDB.getLadderconfig(17);
				if (cleaderconfig != null&&cleaderconfig.q_int_value>0)
					return cleaderconfig.q_int_value;
				return 0;
			}
		}
        
		public override void F_OnCloseToDo()
		{
			base.F_OnCloseToDo();
		}
		protected override void OnClickCloseBtn()
		{
			// With cd 7 and CD 10 the tip is shown and the window stays open; CountDown 0 skips
			// the check.
			if (cd < CD && CrossServerMgr.GetInstance().V_Model.CountDown>0)
			{
				var csystemmessage = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(185018);
				if (csystemmessage != null)
				{
					UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { csystemmessage.q_system_message }, false, true);
				}
				return;
			}
		    base.OnClickCloseBtn();
		}

		public void refresh() { }
	}
}

namespace MU.UI
{
	class WinCrossServerTips : BaseWindow
	{
		protected override void Start()
		{
			base.Start();
			// The invite button only closes this window.
			EventDelegate.Add(transform.FindChild("NearPlayerBtns/Btn_Invite").GetComponent<UIButton>().onClick,OnClickCloseBtn);
		}

		public override void F_ShowIndexTab(int pTabIndex)
		{
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinCrossServerTips;
		}
	}
}
