/*
 * Runs the tabbed recall window. Opening plays the top-window effect and always succeeds, and a
 * requested tab index is passed to the tab grid. Start does not link the window effect to the
 * grid.
 */
using UnityEngine;
using MU.Define;
using MU.UI.Common;
using MU.Scence.Battle.Model;
using MU.Scence.Battle;
using MU.Common;
using MU.Tool;
using MU.Data.Config;
using MU.Manager;

namespace MU.UI.reward
{
    public class WinComradesRecall : Core.Panel.BaseWindow
    {
        [SerializeField]
        private TabPanelGrid m_TabBtnList;
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinComradesRecall;
        }
		protected override void Start()
		{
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
            // The tab grid decides which panel the index opens.
            m_TabBtnList.F_SetStartToShowTab(pTabIndex);
        }
    }
}
