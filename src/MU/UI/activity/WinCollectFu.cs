/*
 * Window for the collect-Fu-card activity. On Start it asks the activity manager's network logic
 * to request the activity's data, and it switches tabs through a tab grid. Opening is never
 * blocked, and the other overrides only hand off to the base window.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.UI.Common;
using MU.Scence.Battle;
using MU.Data.Config;
using MU.Manager;
using MU.Data.Net;

namespace MU.UI.activity
{
    /// <summary>
    /// 攒福卡活动。
    /// </summary>
    public class WinCollectFu : BaseWindow
    {
        [SerializeField]
        private TabPanelGrid m_TabBtnList;
        protected override void Awake()
        {
            base.Awake();
        }

        protected override void Start()
        {
            base.Start();

            // Sent from Start, so the request goes out each time a new instance of this window
            // starts.
            ActivityMgr.GetInstance().V_NetLogic.F_ReqCollectFuMessage();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinCollectFu;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabBtnList.F_SetStartToShowTab(pTabIndex, -1);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
