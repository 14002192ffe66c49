/*
 * Window for the guild stage home screen that keeps the latest ResGuildStageHomePanelMessage and
 * forwards it to its PanelGuildKing.
 */
using UnityEngine;
using MU.UI;
using MU.UI.Boss;
using MU.Data;
using Core.Panel;
using MU.Define;
using MU.Data.Net;
using MU.UI.Common;
namespace MU.UI.Boss
{
    public class WinGuildKing : BaseWindow
    {
        #region ctor
        public WinGuildKing()
        {

        }
        #endregion
        [SerializeField]
        private TabPanelGrid m_TabBtnList;

        public PanelGuildKing panel;

        /// <summary>
        /// Kept so refresh2 can redraw the panel without a new message; it is null until refreh has
        /// been called.
        /// </summary>
        private ResGuildStageHomePanelMessage m_msg;

        protected override void Awake()
        {
            base.Awake();
        }

        protected override void Start()
        {
            base.Start();
        }

        public void refreh(ResGuildStageHomePanelMessage msg)
        {
            m_msg = msg;

            if (panel != null)
            {
                panel.refresh(msg);
            }
        }

        /// <summary>
        /// Re-sends the cached message, so it passes null to the panel if refreh never ran.
        /// </summary>
        public void refresh2()
        {
            if (panel != null)
            {
                panel.refresh(m_msg);
            }
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildKing;
        }

        public override bool F_CheckCanOpen()
        {
            ShowTopWindowEffect();
            return true;
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
            // The tab index goes straight to the tab grid, which decides which tab opens first.
            m_TabBtnList.F_SetStartToShowTab(pTabIndex);
        }

        public void refresh()
        {

        }
    }
}
