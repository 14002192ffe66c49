using Core.Panel;
using MU.Define;
using MU.UI.Common;
using UnityEngine;

namespace MU.UI.activity
{
	/// <summary>
	/// The spring festival window (WinSpringFesActivity), opened by the main UI's spring festival icon,
	/// with its tab pages: the blessing page, PanelSpringFestival, shows the server's boxes and tasks.
	/// </summary>
	public class WinSpringFesActivity : BaseWindow
	{
		[SerializeField]
		private TabPanelGrid m_TabBtnList;

		protected override void Start()
		{
			// The tab grid opens its first tab once this window has finished opening (TabPanelGrid.Start).
			if (m_TabBtnList != null)
			{
				m_TabBtnList.TabListFormWinType = F_GetWinType();
			}
			base.Start();
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinSpringFesActivity;
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}
	}
}
