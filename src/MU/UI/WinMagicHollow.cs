/*
 * Hosts the magic hollow window: a tab grid, an optional dungeon panel registered through
 * F_SetMagicPanel, and a close flag. F_Refresh is forwarded to the registered panel when one is
 * set. Closing first sends a dungeon quit request if F_SetCloseFlag has been called since Awake.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Common;
using MU.Data.Config;
using MU.Scence.Battle;
using MU.Data.Net;
using Core.Timer;
using MU.UI.Common;

namespace MU.UI
{
    public class WinMagicHollow : Core.Panel.BaseWindow
    {
        [SerializeField]
        private TabPanelGrid m_TabBtnList;

        /// <summary>
        /// Reset in Awake and set only by F_SetCloseFlag; once it is true, every close also asks
        /// the server to quit the dungeon.
        /// </summary>
        private bool m_closeFlag;

        private PanelMagicHollowDungeon m_MagicPanel;

        public WinMagicHollow() { }

        protected override void Awake()
        {
            base.Awake();
            m_closeFlag = false;
        }

        protected override void Start()
        {
            base.Start();
            // The tab grid is told through onEffFinish when the window's opening effect ends.
            EventDelegate.Add(V_OnEffectFinish, onEffFinish);
        }

        void onEffFinish()
        {
            m_TabBtnList.F_WinAnimIsEnd();
        }

        protected override void OnClickCloseBtn()
        {
            if(m_closeFlag)
            {
                DungeonMgr.GetInstance().V_NetLogic.F_ReqQuitDungeon();
            }

            base.OnClickCloseBtn();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public void F_SetCloseFlag()
        {
            m_closeFlag = true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMagicHollow;
        }

        public override bool F_CheckCanOpen()
        {
            // Plays the top-window open effect as part of the open check; opening is never
            // refused.
            ShowTopWindowEffect();
            return true;
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabBtnList.F_SetStartToShowTab(pTabIndex, -1);
        }

        public void F_SetMagicPanel(PanelMagicHollowDungeon p)
        {
            m_MagicPanel = p;
        }

        public void F_Refresh()
        {
            if (m_MagicPanel != null)
            {
                m_MagicPanel.F_Refresh();
            }
        }
    }
}
