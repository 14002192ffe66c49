/*
 * Tabbed carnival activity window. On Awake it requests the world level from the server, and on
 * Start it registers for the opening effect's end so the tab list is told when the opening
 * animation is done. Tab requests are passed to the tab list with -1 as the second value, and
 * closing and destruction add nothing beyond the base behaviour.
 */
using Core.Panel;
using static Core.MVC.Notifier;
using MU.Data;
using MU.Define;
using MU.Scence;
using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.activity
{
    //狂欢节活动
    public class WinCarnivalTask : BaseWindow
    {
        [SerializeField]
        Common.TabPanelGrid m_TabBtnList;

        public WinCarnivalTask() { }

        protected override void Awake()
        {
            base.Awake();
            // Sent in Awake, so the request goes out before Start runs and before any tab is
            // shown.
            BattleMgr.GetInstance().V_NetLogic.F_ReqWorldLevel();
        }

        //------------------UI与GameObject绑定的属性注册开始----------------------------------------
        protected override void Start()
        {
            base.Start();
            // The tab list is told only after the window's opening effect has finished.
            EventDelegate.Add(V_OnEffectFinish, OnEffectFinish);
        }

        void OnEffectFinish()
        {
            m_TabBtnList.F_WinAnimIsEnd();
        }

        //------------------消息事件---------------------------------------
        protected override void OnDestroy()
        {

            base.OnDestroy();
        }

        //------------------UI事件触发-----------------------------------------
        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();
        }

        //------------------BaseWindow的方法-----------------------------
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinCarvinalTask;
        }

        public override bool F_CheckCanOpen()
        {
            ShowTopWindowEffect();

            return true;
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabBtnList.F_SetStartToShowTab(pTabIndex, -1);
        }

    }
}
