/*
 * Window that hosts the activity's tab panels. It reports its window type, allows opening after
 * showing the top-window effect, and forwards tab requests to the tab grid.
 */
using MU.Define;
using MU.UI.Base;
using MU.UI.Common;
using UnityEngine;

namespace MU.UI.activity
{
    public class WinEragonActivity : Core.Panel.BaseWindow
    {
        // 标签页
        [SerializeField]
        TabPanelGrid m_TabBtnList;

        protected override void Start()
        {
            base.Start();
        }

        #region 实现接口

        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinEragonActivity;
        }

        public override bool F_CheckCanOpen()
        {
            this.ShowTopWindowEffect();

            return true;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
            // The requested index and m_TabValue choose the tab shown first.
            m_TabBtnList.F_SetStartToShowTab(pTabIndex, m_TabValue);
        }
        #endregion
    }
}
