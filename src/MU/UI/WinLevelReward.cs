/*
 * Runs a tabbed level-reward window that links its window effect to the tab grid and forwards tab
 * requests to it. It also holds one PanelLvGift, so other code can refresh that panel through the
 * window without finding it itself.
 */
using UnityEngine;
using MU.UI.Common;
using MU.Define;
using MU.UI.activity;

namespace MU.UI
{
    public class WinLevelReward : Core.Panel.BaseWindow
    {
        [SerializeField]
        private TabPanelGrid m_TabBtnList;

        private PanelLvGift m_LvGiftSubWin;
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinLevelReward;
        }
        protected override void Start()
        {
            // Hooks the tab grid to the effect-finish delegate before base.Start, the same way the
            // other tab windows do.
            EventDelegate.Add(V_OnEffectFinish, m_TabBtnList.F_WinAnimIsEnd);
            base.Start();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override bool F_CheckCanOpen()
        {
            ShowTopWindowEffect();
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabBtnList.F_SetStartToShowTab(pTabIndex);
        }

        /// <summary>
        /// Only the first panel passed in is stored; later calls are ignored while a panel is held.
        /// </summary>
        public void F_SetLvGiftWin(PanelLvGift panel)
        {
            if (null == m_LvGiftSubWin)
            {
                m_LvGiftSubWin = panel;
            }
        }

        public void F_RefreshLvGiftWin()
        {
            // Does nothing until F_SetLvGiftWin has stored a panel. After that it refreshes the
            // panel, then rechecks which gifts can be claimed.
            if (null != m_LvGiftSubWin)
            {
                m_LvGiftSubWin.F_Refresh();
                m_LvGiftSubWin.F_CheckCanGet();
            }
        }
    }
}
