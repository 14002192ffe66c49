/*
 * Tabbed charge activity window that can open on a preset tab and then show the renew window.
 * Callers set the tab with F_SetTabIndex before Start; Start applies it, redirecting tab 11 to 12
 * when the first-charge state is 2, and hooks the opening effect's end to the tab list. When
 * m_IsRenew is set, Start schedules WinRenew to open 0.8 seconds later.
 */
using MU.Define;
using MU.UI.Common;
using MU.Scence.Battle;
using UnityEngine;
using Core.Panel;
namespace MU.UI.activity
{
    public class WinChargeActivity : BaseWindow
    {
        [SerializeField]
        private TabPanelGrid m_TabBtnList;

       
        public bool m_IsRenew = false;

        /// <summary>
        /// -1 means no preset tab, and Start then leaves the tab list on its own default.
        /// </summary>
        private int m_TabIndex = -1;

        public WinChargeActivity() { }

        //------------------UI与GameObject绑定的属性注册开始----------------------------------------
        protected override void Start()
        {
            base.Start();
            // A request for tab 11 with first-charge state 2 opens tab 12 instead.
            if (m_TabIndex == 11 && ActivityMgr.GetInstance().V_Model.V_FirstChargeState == 2)
            {
                m_TabIndex = 12;
            }
            if (m_TabIndex != -1)
            {
                m_TabBtnList.F_SetStartToShowTab(m_TabIndex, -1);
            }
          
            EventDelegate.Add(V_OnEffectFinish, m_TabBtnList.F_WinAnimIsEnd);

            if (m_IsRenew)
            {
                Invoke("F_ShowWinRenew", 0.8f);
            }
        }
        protected override void Awake()
        {
            base.Awake();
        }
        //显示赠礼界面
        void F_ShowWinRenew()
        {
            // Clears the flag and cancels any pending call so the renew window is opened only once
            // per scheduling.
            m_IsRenew = false;
            CancelInvoke("F_ShowWinRenew");
            Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinRenew);
        }
        /// <summary>
        /// 开服狂欢切换至额外礼包时使用
        /// </summary>
        public void F_SetTabIndex(int pIndex)
        {
            // Only Start reads this value, so it takes effect when set before the window starts;
            // afterwards it is just stored.
            m_TabIndex = pIndex;
        }
        public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabIndex = pTabIndex;
            m_TabBtnList.F_SetStartToShowTab(pTabIndex, m_TabValue);
        }
        public void F_ShowCharge()
        {
            // Opens tab 12 directly, the same tab Start redirects to from 11.
            m_TabBtnList.F_SetStartToShowTab(12, -1);
        }
        //------------------BaseWindow的方法-----------------------------
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinChargeActivity;
        }

        public override bool F_CheckCanOpen()
        {
            ShowTopWindowEffect(); return true;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();
        }
    }
}
