using Core.Panel;
using MU.Define;
using MU.UI.Common;
using UnityEngine;

namespace MU.UI.MonsterBook
{
	/// <summary>
	/// The monster album window (WinMonsterBook) with its tab pages; the window the album prefab
	/// carries (a WinMonsterBookMainView, so both names reach it). F_SetPage shows a page, at
	/// once or as the first page once the open effect has finished.
	/// </summary>
	public class WinMonsterBookMain : WinMonsterBookMainView
	{
		/// <summary>
		/// Album pages by tab index: the summary, collection and equip pages (MonsterAllPanel,
		/// MonsterCollectPanel, MonsterEquipPanel) come first, the decompose page fourth.
		/// </summary>
		public enum EM_TabPanel
		{
			MonsterBookFenJie = 3,
		}

		[SerializeField]
		private TabPanelGrid m_TabBtnList;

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

		public void F_SetPage(EM_TabPanel pPage)
		{
			F_ShowIndexTab((int)pPage);
		}

		public override void F_ShowIndexTab(int pTabIndex)
		{
			base.F_ShowIndexTab(pTabIndex);
			if (m_TabBtnList != null)
			{
				m_TabBtnList.F_SetStartToShowTab(pTabIndex);
			}
		}
	}
}
