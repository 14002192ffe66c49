/*
 * Auction window whose content is a set of tab panels managed by a TabPanelGrid. Start hooks the
 * grid's end-of-animation callback to the window's effect-finished event and tells the grid which
 * window type owns its tabs, both before base Start runs.
 */
using UnityEngine;
using MU.Define;
using MU.UI.Common;
using MU.UI;

using static Core.MVC.Notifier;
using MU.Common;
using MU.Scence.Battle;
using MU.Base.DB;


namespace MU.UI.Auction
{
    public class WinAuctionView : Core.Panel.BaseWindow
    {
        [SerializeField]
        private TabPanelGrid m_TabBtnList;


        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        protected override void Start()
        {
            EventDelegate.Add(V_OnEffectFinish, m_TabBtnList.F_WinAnimIsEnd);
            m_TabBtnList.TabListFormWinType = F_GetWinType();
            base.Start();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinAuction;
        }
        /// <summary>
        /// Plays the top window effect as a side effect of the check and never refuses to open.
        /// </summary>
        public override bool F_CheckCanOpen()
        {

            ShowTopWindowEffect();
            return true;
        }

        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();
        }


        /// <summary>
        /// The requested tab index goes to the grid, with -1 as the second argument.
        /// </summary>
        public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabBtnList.F_SetStartToShowTab(pTabIndex, -1);
        }
  }

}
