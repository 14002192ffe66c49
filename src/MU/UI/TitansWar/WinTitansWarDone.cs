using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;

namespace MU.UI.TitansWar
{
	/// <summary>
	/// Titans war result window (prefab TitansWar/WinTitansWarDone), opened by TitansWarModel.F_TitansWarFinishMsg
	/// once the crystal scene has played. It reads the finish message kept in TitansWarModel.V_BattleFinishInfo:
	/// the winning camp against the player's camp (V_MyCamp) and the score ranking of every player. The exit
	/// button leaves the battle like the other dungeon result windows.
	/// </summary>
	public class WinTitansWarDone : BaseWindow
	{
		[SerializeField]
		private GameObject m_GoWin;
		[SerializeField]
		private GameObject m_GoLose;
		[SerializeField]
		private UIGrid m_GridRank;
		/// <summary>One ranking row, cloned into m_GridRank.</summary>
		[SerializeField]
		private UILabel m_LblRankTemplate;
		[SerializeField]
		private UILabel m_LblMyScore;
		[SerializeField]
		private UIButton m_BtnExit;

		private readonly List<GameObject> m_Rows = new List<GameObject>();

		/// <summary>True when the player's camp won (winCamp 0 is a draw: neither camp won).</summary>
		public bool V_IsWin { get; private set; }

		protected override void Start()
		{
			base.Start();
			if (m_BtnExit != null)
			{
				EventDelegate.Add(m_BtnExit.onClick, OnClickExit);
			}
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinTitansWarDone;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		public void F_Init()
		{
			var model = TitansWarMgr.GetInstance().V_Model;
			ResMobaFinishMessage info = model.V_BattleFinishInfo;
			if (info == null)
			{
				return;
			}
			V_IsWin = info.winCamp != 0 && info.winCamp == model.V_MyCamp;
			if (m_GoWin != null)
			{
				m_GoWin.SetActive(V_IsWin);
			}
			if (m_GoLose != null)
			{
				m_GoLose.SetActive(!V_IsWin);
			}
			ClearRows();
			List<MobaEndRanker> ranks = new List<MobaEndRanker>(info.scoreRanks);
			ranks.Sort((a, b) => a.rank.CompareTo(b.rank));
			long myId = BattleMgr.GetInstance().V_UserModel.V_ID;
			for (int i = 0; i < ranks.Count; i++)
			{
				MobaEndRanker r = ranks[i];
				if (r.pid == myId && m_LblMyScore != null)
				{
					m_LblMyScore.text = r.score.ToString();
				}
				if (m_GridRank == null || m_LblRankTemplate == null)
				{
					continue;
				}
				GameObject row = NGUITools.AddChild(m_GridRank.gameObject, m_LblRankTemplate.gameObject);
				row.name = r.pid.ToString();
				row.SetActive(true);
				UILabel lbl = row.GetComponent<UILabel>();
				if (lbl != null)
				{
					lbl.text = string.Format("{0}. {1}  {2}/{3}/{4}  {5}", r.rank, r.playerName, r.kill, r.dead, r.killTower, r.score);
				}
				m_Rows.Add(row);
			}
			if (m_GridRank != null)
			{
				m_GridRank.Reposition();
			}
		}

		private void OnClickExit()
		{
			UIManager.GetInstance().F_CloseWin(F_GetWinType());
			DungeonMgr.GetInstance().V_NetLogic.F_ReqQuitDungeon();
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
