/*
 * Window whose content is switched through a bottom tab button list. Opening it shows the
 * top-window effect, and showing a tab runs the base handling and then tells the tab grid to start
 * at that index. The other overrides only defer to the base window.
 */
using UnityEngine;
using MU.Common;
using Core.Asset;
using MU.Manager;
using Core.Timer;
using Core.Sound;
using MU.UI.Common;
using MU.Entity;

namespace MU.UI.activity
{
    /// <summary>
    /// 回归活动界面,新服活动也嵌入该界面
    /// </summary>
    public class WinReturnActivity : Core.Panel.BaseWindow
    {
        [SerializeField]
        private TabPanelGrid m_TabBtnList;//界面底部按钮列表

        public WinReturnActivity()
        {

        }

        protected override void Start()
        {
            base.Start();
        }


        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinReturnActivity;
        }

        public override bool F_CheckCanOpen()
        {
            // Runs the top-window effect, unlike the second-level effect of the recall list
            // window, and always allows opening.
            ShowTopWindowEffect();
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

        //刷新界面信息
        public override void F_ShowIndexTab(int pTabIndex)
        {
            base.F_ShowIndexTab(pTabIndex);
            // The base handling runs first; the tab grid then starts from the same index, with -1
            // as its second argument.
            m_TabBtnList.F_SetStartToShowTab(pTabIndex, -1);
        }

    }//Class_over
}
