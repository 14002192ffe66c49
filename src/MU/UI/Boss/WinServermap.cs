using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Scence.Battle;
using MU.UI.Common;

namespace MU.UI.Boss
{
	/// <summary>
	/// The server map window (prefab boss/WinServermap): tabs of the lost world (PanelLostWorldMain) and the island
	/// boss loot log (PanelBossDropLogs2). The tab panels register themselves when enabled so that
	/// BossNetLogic's island replies and the lost-world panels can reach them through this window.
	/// </summary>
	public class WinServermap : BaseWindow
	{
		[SerializeField]
		private TabPanelGrid m_TabBtnList;

		/// <summary>
		/// The lost-world main panel while it is open (set by PanelLostWorldMain.OnEnable).
		/// </summary>
		[System.NonSerialized]
		public PanelLostWorldMain m_PanelLostWorldMain;

		private PanelBossDropLogs2 m_DropLogs2;

		protected override void Start()
		{
			base.Start();
			if (m_TabBtnList != null)
			{
				m_TabBtnList.TabListFormWinType = F_GetWinType();
				EventDelegate.Add(V_OnEffectFinish, m_TabBtnList.F_WinAnimIsEnd);
			}
			// Opening the map asks for the boss states and loot log it shows.
			MonsterBossMgr.GetInstance().V_NetLogic.F_ReqBossInfo();
			MonsterBossMgr.GetInstance().V_NetLogic.F_ReqBossDropLog();
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinServermap;
		}

		public override bool F_CheckCanOpen()
		{
			ShowTopWindowEffect();
			return true;
		}

		public override void F_ShowIndexTab(int pTabIndex)
		{
			base.F_ShowIndexTab(pTabIndex);
			if (m_TabBtnList != null)
			{
				m_TabBtnList.F_SetStartToShowTab(pTabIndex);
			}
		}

		public void F_SetPanelLostWorldMain(PanelLostWorldMain panel)
		{
			m_PanelLostWorldMain = panel;
		}

		public void F_SetDropLogsWin2(PanelBossDropLogs2 panel)
		{
			m_DropLogs2 = panel;
		}

		/// <summary>
		/// Redraws the island loot log if its tab is showing.
		/// </summary>
		public void F_RefreshDropLogs2()
		{
			if (m_DropLogs2 != null && m_DropLogs2.gameObject.activeInHierarchy)
			{
				m_DropLogs2.OnRefreshBossLogs();
			}
		}
	}
}
