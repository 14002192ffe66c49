/*
 * A tabbed window. Start binds the activity model and links the window's effect-finished event to
 * the tab grid's animation-end handler. F_ShowIndexTab forwards the requested tab with m_TabValue
 * to the grid. F_CheckCanOpen plays the top-window effect and always allows opening, and the other
 * overrides only call their bases.
 */
using UnityEngine;
using Core.Timer;
using MU.Define;
using MU.Tool;
using MU.Scence.Battle;
using MU.Manager;
using MU.Data.Net;
using MU.Scence.Battle.Model;
using MU.Data.Config;
using MU.Common;

namespace MU.UI.activity
{
    public class WinNationalDayActivity : Core.Panel.BaseWindow
    {

        [SerializeField]
        private MU.UI.Common.TabPanelGrid m_TabBtnList;




        protected override void Awake()
        {
            base.Awake();
        }


        protected override void Start()
        {
            base.Start();
            Init(ActivityMgr.GetInstance().V_Model);
            // The grid is told when the window effect finishes, so tab handling can wait for the
            // opening animation.
            EventDelegate.Add(V_OnEffectFinish, m_TabBtnList.F_WinAnimIsEnd);
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabBtnList.F_SetStartToShowTab(pTabIndex, m_TabValue);
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinNationalDay;
        }

        public override bool F_CheckCanOpen()
        {
            ShowTopWindowEffect();
            return true;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();

        }
    }
}
