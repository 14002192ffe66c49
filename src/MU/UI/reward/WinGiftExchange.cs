/*
 * Runs the tabbed gift exchange window. It opens with the top-window effect and always succeeds,
 * and a requested tab index goes to the tab grid. Start adds nothing to the window effect.
 */
using UnityEngine;
using MU.UI.Common;
using MU.Define;

namespace MU.UI.reward
{
    public class WinGiftExchange : Core.Panel.BaseWindow
    {
        [SerializeField]
        private TabPanelGrid m_TabBtnList;
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGiftExchange;
        }
        protected override void Start()
        {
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
            // Forwards the index unchanged; the grid decides which panel it shows.
            m_TabBtnList.F_SetStartToShowTab(pTabIndex);
        }
    }
}
