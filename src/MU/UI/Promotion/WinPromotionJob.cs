using UnityEngine;
using Core.Panel;
using MU.UI.Common;
using MU.Define;

namespace MU.UI.Promotion
{
	/// <summary>
	/// The promotion (job advancement) window (EM_WinType.WinPromotionJob, Promotion/WinPromotionJob),
	/// opened from the main UI's promotion button and the task tracker: its tabs hold the promotion
	/// panels (the fifth promotion's soul grids, PanelFifthPromotionJob), shown once the open effect
	/// has finished. The fifth promotion panel closes it when the player goes to do the task.
	/// </summary>
	public class WinPromotionJob : BaseWindow
	{
		[SerializeField]
		private TabPanelGrid m_TabBtnList;

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinPromotionJob;
		}

		public override bool F_CheckCanOpen()
		{
			ShowTopWindowEffect();
			return true;
		}

		protected override void Start()
		{
			// The tab grid opens its first tab once this window has finished opening (TabPanelGrid.Start).
			if (m_TabBtnList != null)
			{
				m_TabBtnList.TabListFormWinType = F_GetWinType();
			}
			base.Start();
		}

		public override void F_ShowIndexTab(int pTabIndex)
		{
			if (m_TabBtnList != null)
			{
				m_TabBtnList.F_SetStartToShowTab(pTabIndex, -1);
			}
		}
	}
}
