/*
 * Task window with tab buttons. Start tells the tab grid which window owns it and has the grid
 * told when the window's open effect ends. The window does not open while the guide window is
 * active.
 */
using UnityEngine;
using Core.Panel;
using MU;
using Core.MVC;
using MU.UI.Common;
using MU.Scence.Battle;
using MU.Common;
using MU.Data.Net;
using MU.Define;
//3.3任务窗口
namespace MU.UI.Task
{
    public class WinTaskView : BaseWindow
    {
        
        [SerializeField]
        TabPanelGrid m_TabBtnList;
        #region IWindow

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTask;
        }

        protected override void Start()
        {
            base.Start();
            m_TabBtnList.TabListFormWinType = this.F_GetWinType();
            EventDelegate.Add(V_OnEffectFinish, m_TabBtnList.F_WinAnimIsEnd);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override bool F_CheckCanOpen()
        {
            BaseWindow pWin = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinUIGuideView);
            if (pWin != null)
            {
                if (pWin.gameObject.activeSelf)
                {
                    return false;
                }
            }
            ShowTopWindowEffect();
            return true;
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
            // The tab index is passed on with m_TabValue, which BaseWindow supplies.
            m_TabBtnList.F_SetStartToShowTab(pTabIndex, m_TabValue);
        }

        #endregion

    }
}
