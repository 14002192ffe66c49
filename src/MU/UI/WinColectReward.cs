/*
 * Runs a tabbed reward window. On start it links its window effect to the tab grid. Opening plays
 * the top-window effect and always succeeds, and any requested tab index is passed straight to the
 * tab grid.
 */
using UnityEngine;
using MU.UI.Common;
using MU.Define;

namespace MU.UI
{
    public class WinColectReward : Core.Panel.BaseWindow
    {
        [SerializeField]
        private TabPanelGrid m_TabBtnList;
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinColectReward;
        }
		protected override void Start()
		{
            // Adds the tab grid's F_WinAnimIsEnd to V_OnEffectFinish before base.Start runs, so
            // the grid is called when the window effect finishes.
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
            // The tab grid alone decides what the index means and which panel it shows.
            m_TabBtnList.F_SetStartToShowTab(pTabIndex);
        }
    }
}
