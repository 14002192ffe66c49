/*
 * Hosts the merged-server activity tabs. F_ShowIndexTab passes the requested index and the
 * inherited m_TabValue to the tab grid. F_CheckCanOpen plays the top-window effect and always
 * allows opening, and the other overrides defer to BaseWindow.
 */
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using MU.UI.Common;
using UnityEngine;

namespace MU.UI.activity
{
    public class WinMergeActivity : BaseWindow
    {
        [SerializeField]
        private TabPanelGrid m_TabBtnList;
        protected override void Start()
        {
            base.Start();
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
            // The grid receives both the index and m_TabValue, so tab choice depends on both.
            m_TabBtnList.F_SetStartToShowTab(pTabIndex, m_TabValue);
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMergeActivity;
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
        
        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }
    }
}
