/*
 * Top-level treasure-hunt window. On Start it tells its tab list which window owns it, makes the
 * tab list react when V_OnEffectFinish fires, and asks the battle network logic for the world
 * level. It can always open, with the top-window effect, and F_ShowIndexTab passes the tab index
 * on to the tab list.
 */
using MU.Define;
using MU.UI.Common;
using UnityEngine;
using MU.Scence.Battle;
using MU.UI.Base;

namespace MU.UI.FindTreasure
{
    public class WinFindTreasure : Core.Panel.BaseWindow
    {
        #region OverRide
        [SerializeField]
        private TabPanelGrid m_TabBtnList;
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinFindTreasure;
        }
        protected override void Start()
        {
            base.Start();

            m_TabBtnList.TabListFormWinType = F_GetWinType();


            EventDelegate.Add(V_OnEffectFinish, m_TabBtnList.F_WinAnimIsEnd);
            BattleMgr.GetInstance().V_NetLogic.F_ReqWorldLevel();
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

        public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabBtnList.F_SetStartToShowTab(pTabIndex, -1);
        }
        #endregion
    }

}
