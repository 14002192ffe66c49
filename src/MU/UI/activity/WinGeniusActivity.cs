using MU.Define;
using MU.UI.Common;
using UnityEngine;

namespace MU.UI.activity
{
	/// <summary>
	/// The genius (soldier) activity window: a tab bar over its activity tabs; other screens
	/// open it on a given tab (F_ShowIndexTab).
	/// </summary>
	public class WinGeniusActivity : Core.Panel.BaseWindow
	{
		[SerializeField]
		private TabPanelGrid m_TabBtnList;

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinGeniusActivity;
		}

		protected override void Start()
		{
			base.Start();
			if (m_TabBtnList != null)
			{
				m_TabBtnList.TabListFormWinType = F_GetWinType();
				// Tab content starts once the window's opening effect has finished.
				EventDelegate.Add(V_OnEffectFinish, m_TabBtnList.F_WinAnimIsEnd);
			}
		}

		public override bool F_CheckCanOpen()
		{
			ShowTopWindowEffect();
			return true;
		}

		public override void F_ShowIndexTab(int pTabIndex)
		{
			if (m_TabBtnList != null)
			{
				m_TabBtnList.F_SetStartToShowTab(pTabIndex, m_TabValue);
			}
		}
	}
}
