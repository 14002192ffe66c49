using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Scence.Battle;
using MU.UI.Common;

namespace MU.UI.Boss
{
	/// <summary>
	/// The world-boss window (prefab boss/WinMonsterBoss): tabs of boss pages; the tab panels register themselves
	/// when enabled (F_SetPersonBoss, F_SetDropLogsWin) so that BossNetLogic's replies redraw them.
	/// m_TabValue is the boss id to select when the window opens (0 = let the panel choose).
	/// </summary>
	public class WinMonsterBoss : BaseWindow
	{
		[SerializeField]
		private TabPanelGrid m_TabBtnList;

		public int m_TabValue;

		private PanelPrivateBoss m_PersonBoss;
		private PanelBossDropLogs m_DropLogs;

		protected override void Start()
		{
			base.Start();
			if (m_TabBtnList != null)
			{
				m_TabBtnList.TabListFormWinType = F_GetWinType();
				EventDelegate.Add(V_OnEffectFinish, m_TabBtnList.F_WinAnimIsEnd);
			}
			// Opening the window asks for the current boss states and the loot log.
			MonsterBossMgr.GetInstance().V_NetLogic.F_ReqBossInfo();
			MonsterBossMgr.GetInstance().V_NetLogic.F_ReqBossDropLog();
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinMonsterBoss;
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
				m_TabBtnList.F_SetStartToShowTab(pTabIndex);
			}
		}

		public void F_SetPersonBoss(PanelPrivateBoss panel)
		{
			m_PersonBoss = panel;
		}

		public void F_SetDropLogsWin(PanelBossDropLogs panel)
		{
			m_DropLogs = panel;
		}

		public void F_RefreshBossInfos()
		{
			if (m_PersonBoss != null && m_PersonBoss.gameObject.activeInHierarchy)
			{
				m_PersonBoss.OnRefreshBossInfos();
			}
		}

		public void F_RefreshDropLogs()
		{
			if (m_DropLogs != null && m_DropLogs.gameObject.activeInHierarchy)
			{
				m_DropLogs.OnRefreshBossLogs();
			}
		}
	}
}
