/*
 * Runs a tabbed reward window. Its tab grid is called when the window effect finishes, opening
 * always succeeds after the top-window effect plays, and tab requests go to the grid.
 */
using UnityEngine;
using MU.UI.Common;
using MU.Define;

namespace MU.UI
{
    public class WinReward : Core.Panel.BaseWindow
    {
        [SerializeField]
        private TabPanelGrid m_TabBtnList;
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinReward;
        }
		protected override void Start()
		{
            // Registering before base.Start makes sure the grid's F_WinAnimIsEnd is on
            // V_OnEffectFinish when the effect ends.
            EventDelegate.Add(V_OnEffectFinish, m_TabBtnList.F_WinAnimIsEnd);
			base.Start ();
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
    }
}
