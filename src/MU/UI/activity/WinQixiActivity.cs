/*
 * A window that hosts the activity tabs. It tells its tab grid which window type owns it and
 * forwards tab-selection requests to that grid.
 */
using Core.Panel;
using MU.Define;
using MU.UI.Common;
using UnityEngine;

namespace MU.UI.activity
{
	public class WinQixiActivity : BaseWindow
	{
		[SerializeField]
		private TabPanelGrid m_TabBtnList;

		private void OnEnable()
		{
			// Set on each enable so the tab grid knows its window type before any tab is shown.
			this.m_TabBtnList.TabListFormWinType = this.F_GetWinType();
		}

		public override void F_ShowIndexTab(int pTabIndex)
		{
			// Passes the base window's m_TabValue along with the requested tab index.
			this.m_TabBtnList.F_SetStartToShowTab(pTabIndex, this.m_TabValue);
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinQixiActivity;
		}

		public override bool F_CheckCanOpen()
		{
			this.ShowTopWindowEffect();
			return true;
		}
	}
}
