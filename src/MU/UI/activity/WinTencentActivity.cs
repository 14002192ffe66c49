/*
 * Window for the login-gift tabs. It reports its window type, plays the top-window effect, always
 * allows opening, and passes tab selection with the inherited m_TabValue to its tab grid.
 */
using Core.Panel;
using MU.Define;
using MU.UI.Common;
using UnityEngine;

namespace MU.UI.activity
{
    /// <summary>
    /// 登录有礼
    /// </summary>
    public class WinTencentActivity : BaseWindow
    {
        [SerializeField]
        private TabPanelGrid m_TabBtnList;
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTencentActivity;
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
            // The requested index and m_TabValue both go to the grid, which picks the first tab to
            // show.
            m_TabBtnList.F_SetStartToShowTab(pTabIndex, m_TabValue);
        }
    }
}
