/*
 * Tower window that works like the rune lottery window. The tab grid is notified when the opening
 * effect ends, and tabs open by index. After F_SetCloseFlag is called, the close button sends a
 * dungeon quit request through DungeonMgr's network logic before the base close.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Data;

namespace MU.UI
{
    public class WinTower : BaseWindow
    {
        [SerializeField]
        private MU.UI.Common.TabPanelGrid m_TabBtnList;
        private bool m_closeFlag;

        protected override void Awake()
        {
            base.Awake();
            m_closeFlag = false;
        }
        // Use this for initialization
        protected override void Start()
        {
            base.Start();

            // V_OnEffectFinish fires onEffFinish, which tells the tab grid that the window
            // animation is over.
            EventDelegate.Add(V_OnEffectFinish, onEffFinish);
        }

        private void onEffFinish()
        {
            m_TabBtnList.F_WinAnimIsEnd();
        }

        protected override void OnClickCloseBtn()
        {
            // The quit request is sent before the base close, and only when the flag was set.
            if (m_closeFlag)
                DungeonMgr.GetInstance().V_NetLogic.F_ReqQuitDungeon();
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
            return EM_WinType.WinTower;
        }

        public override bool F_CheckCanOpen()
        {
            // Always returns true after triggering the top-window effect.
            ShowTopWindowEffect();
            return true;
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
            // Shows the tab at pTabIndex, passing -1 as the grid's second argument.
            m_TabBtnList.F_SetStartToShowTab(pTabIndex, -1);
        }
    }
}
