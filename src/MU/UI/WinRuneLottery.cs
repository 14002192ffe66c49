/*
 * Window for a rune lottery, whose tab grid is told when the window's opening effect finishes.
 * Once F_SetCloseFlag has been called, closing also requests leaving the current dungeon before
 * the base close runs.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Scence.Battle;

namespace MU.UI
{
    public class WinRuneLottery : BaseWindow
    {
        [SerializeField]
        private MU.UI.Common.TabPanelGrid m_TabBtnList;

        /// <summary>
        /// Starts false in Awake and only becomes true through F_SetCloseFlag, which enables the
        /// dungeon quit on close.
        /// </summary>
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

            // Registered in Start, so the tab grid only learns that the animation ended after the
            // window has started.
            EventDelegate.Add(V_OnEffectFinish, onEffFinish);
        }

        private void onEffFinish()
        {
            m_TabBtnList.F_WinAnimIsEnd();
        }

        protected override void OnClickCloseBtn()
        {
            if(m_closeFlag)
                DungeonMgr.GetInstance().V_NetLogic.F_ReqQuitDungeon();
            base.OnClickCloseBtn();
        }

        public void F_SetCloseFlag()
        {
            m_closeFlag = true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinRuneLottery;
        }

        public override bool F_CheckCanOpen()
        {
            // Plays the top-window effect as a side effect; opening is never refused.
            ShowTopWindowEffect();
            return true;
        }      

        public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabBtnList.F_SetStartToShowTab(pTabIndex, -1);
        }
    }
}
