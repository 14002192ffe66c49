/*
 * Mail window that reports EM_WinType.WinMail, hands that type to a serialized tab grid on start,
 * and forwards tab-index requests to the grid. Opening is always allowed, after the top-window
 * effect is shown.
 */
using MU.Define;
using UnityEngine;
using MU.UI.Common;
namespace MU.UI.Chat
{
    public class WinMailView : Core.Panel.BaseWindow
    {
        [SerializeField]
        private TabPanelGrid m_TabBtnList;
        public WinMailView()
        {
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMail;
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        protected override void Start()
        {
            // Set before base.Start, so the grid already has the window type once the base
            // start-up runs.
            m_TabBtnList.TabListFormWinType = F_GetWinType();
            base.Start();
        }
        public override bool F_CheckCanOpen()
        {
            ShowTopWindowEffect();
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
        
    }
}
