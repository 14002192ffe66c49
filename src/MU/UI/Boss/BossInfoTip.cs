using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Logic;
using UnityEngine;

namespace MU.UI.Boss
{
	/// <summary>
	/// Kill-log tip of a world boss: the boss's name and the latest kills ("MM-dd HH:mm killer",
	/// newest first) from BossNetLogic's kill log of that boss. It is opened first and the log is
	/// asked for after, so it redraws when the reply arrives (F_RefreshLogs); until then, or
	/// with no kill, it shows the no-record text.
	/// </summary>
	public class BossInfoTip : BaseAlert
	{
		[SerializeField]
		private UILabel m_NameLabel;
		[SerializeField]
		private UILabel m_LogLabel;
		[SerializeField]
		private GameObject m_EmptyTip;

		private int m_BossId;

		public override EM_AlertType F_GetAlertType()
		{
			return EM_AlertType.BossInfoTip;
		}

		public override void F_OpenAlertPar(object[] pPar, Action<EM_AlertType, object[]> pCloseCallBackFun)
		{
			m_CloseCallBack = pCloseCallBackFun;
		}

		public void F_Refresh(int bossId)
		{
			m_BossId = bossId;
			if (m_NameLabel != null)
			{
				CMonsterBoss cfg = DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetMonsterBossInfo(bossId);
				m_NameLabel.text = cfg != null ? cfg.q_monster_name : string.Empty;
			}
			F_RefreshLogs();
		}

		/// <summary>
		/// Draws the kill log if it is this boss's.
		/// </summary>
		public void F_RefreshLogs()
		{
			BossNetLogic net = MonsterBossMgr.GetInstance().V_NetLogic;
			List<string> lines = new List<string>();
			if (net.V_KillLogBossId == m_BossId)
			{
				for (int i = net.V_KillLogs.Count - 1; i >= 0; i--)
				{
					CBossKillInfo info = net.V_KillLogs[i];
					lines.Add(Util.GetDetailTimeTxtBySecond_m(info.V_KillTime) + " " + info.V_KillerName);
				}
			}
			if (m_LogLabel != null)
			{
				m_LogLabel.text = string.Join("\n", lines.ToArray());
			}
			if (m_EmptyTip != null)
			{
				m_EmptyTip.SetActive(lines.Count == 0);
			}
		}

		public void OnClickClose()
		{
			OnClickCloseBtn();
		}
	}
}
