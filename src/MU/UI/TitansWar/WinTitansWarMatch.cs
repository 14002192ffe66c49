using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Data.Net;
using MU.Define;

namespace MU.UI.TitansWar
{
	/// <summary>
	/// Titans war match window (prefab TitansWar/WinTitansWarMatch), opened by TitansWarModel.F_EnterMatchStatus.
	/// While searching it counts the seconds waited; when the match list arrives (F_MatchSuccess) it shows the two
	/// teams, and TitansWarModel then moves the player to the match server.
	/// </summary>
	public class WinTitansWarMatch : BaseWindow
	{
		[SerializeField]
		private GameObject m_GoMatching;
		[SerializeField]
		private UILabel m_LblMatchTime;
		[SerializeField]
		private GameObject m_GoMatchSuccess;
		[SerializeField]
		private UIGrid m_GridSelf;
		[SerializeField]
		private UIGrid m_GridEnemy;
		/// <summary>One row of a team (name, level and power in its text), cloned into the grids.</summary>
		[SerializeField]
		private UILabel m_LblRoleTemplate;

		private long m_TeamId;
		private int m_MatchSeconds;
		private bool m_IsMatched;
		private readonly List<GameObject> m_Rows = new List<GameObject>();

		public long V_TeamId
		{
			get { return m_TeamId; }
		}

		public bool V_IsMatched
		{
			get { return m_IsMatched; }
		}

		public int V_MatchSeconds
		{
			get { return m_MatchSeconds; }
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinTitansWarMatch;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		/// <summary>
		/// Searching for an opponent (teamId is the team the server matches, 0 for a single player).
		/// </summary>
		public void F_BeginMatch(long teamId)
		{
			m_TeamId = teamId;
			m_IsMatched = false;
			m_MatchSeconds = 0;
			SetState();
			ShowMatchTime();
			CancelInvoke("TickMatchTime");
			InvokeRepeating("TickMatchTime", 1f, 1f);
		}

		public void F_MatchSuccess(List<MatchRoleInfo> selfTeam, List<MatchRoleInfo> enemyTeam)
		{
			CancelInvoke("TickMatchTime");
			m_IsMatched = true;
			SetState();
			ClearRows();
			FillTeam(m_GridSelf, selfTeam);
			FillTeam(m_GridEnemy, enemyTeam);
		}

		public override void F_OnCloseToDo()
		{
			CancelInvoke("TickMatchTime");
			base.F_OnCloseToDo();
		}

		private void TickMatchTime()
		{
			m_MatchSeconds++;
			ShowMatchTime();
		}

		private void ShowMatchTime()
		{
			if (m_LblMatchTime != null)
			{
				m_LblMatchTime.text = string.Format("{0:D2}:{1:D2}", m_MatchSeconds / 60, m_MatchSeconds % 60);
			}
		}

		private void SetState()
		{
			if (m_GoMatching != null)
			{
				m_GoMatching.SetActive(!m_IsMatched);
			}
			if (m_GoMatchSuccess != null)
			{
				m_GoMatchSuccess.SetActive(m_IsMatched);
			}
		}

		private void FillTeam(UIGrid grid, List<MatchRoleInfo> team)
		{
			if (grid == null || m_LblRoleTemplate == null || team == null)
			{
				return;
			}
			for (int i = 0; i < team.Count; i++)
			{
				MatchRoleInfo info = team[i];
				GameObject row = NGUITools.AddChild(grid.gameObject, m_LblRoleTemplate.gameObject);
				row.name = info.playerId.ToString();
				row.SetActive(true);
				UILabel lbl = row.GetComponent<UILabel>();
				if (lbl != null)
				{
					lbl.text = string.Format("{0}  Lv.{1}  {2}", info.playerName, info.level, info.power);
				}
				m_Rows.Add(row);
			}
			grid.Reposition();
		}

		private void ClearRows()
		{
			for (int i = 0; i < m_Rows.Count; i++)
			{
				if (m_Rows[i] != null)
				{
					Destroy(m_Rows[i]);
				}
			}
			m_Rows.Clear();
		}
	}
}
