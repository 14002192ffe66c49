using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// Result of the guild fortress battle (700076): won or lost for the player's side (the group
	/// the message names; victory non-zero means that side won) and one row per fighter, by rank.
	/// A row's labels show, in order: rank, name, kills, deaths, banners taken and the reward
	/// (ownerReward for fighters of the winning side, ortherReward for the others). The local
	/// player's own line is also shown apart.
	/// </summary>
	public class WinGuildBattleDone : BaseWindow
	{
		[SerializeField]
		private GameObject m_WinMark;
		[SerializeField]
		private GameObject m_LoseMark;
		[SerializeField]
		private GameObject m_RowTemplate;
		[SerializeField]
		private UIGrid m_RowGrid;
		/// <summary>The local player's own line (same label order as a row).</summary>
		[SerializeField]
		private GameObject m_SelfRow;

		private List<GameObject> m_Rows = new List<GameObject>();
		private int m_Group;
		private bool m_Victory;

		public bool V_Victory
		{
			get { return m_Victory; }
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinGuildBattleDone;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		public void F_RefreshResult(int group, int victory, List<GuildFoltResultBean> beans)
		{
			m_Group = group;
			m_Victory = victory != 0;
			if (m_WinMark != null)
			{
				m_WinMark.SetActive(m_Victory);
			}
			if (m_LoseMark != null)
			{
				m_LoseMark.SetActive(!m_Victory);
			}
			for (int i = 0; i < m_Rows.Count; i++)
			{
				Destroy(m_Rows[i]);
			}
			m_Rows.Clear();
			List<GuildFoltResultBean> list = beans != null ? new List<GuildFoltResultBean>(beans) : new List<GuildFoltResultBean>();
			list.Sort((a, b) => a.rank.CompareTo(b.rank));
			long selfId = BattleMgr.GetInstance().V_UserModel.V_ID;
			GuildFoltResultBean self = null;
			if (m_RowTemplate != null)
			{
				m_RowTemplate.SetActive(false);
				GameObject parent = m_RowGrid != null ? m_RowGrid.gameObject : m_RowTemplate.transform.parent.gameObject;
				for (int i = 0; i < list.Count; i++)
				{
					GameObject row = NGUITools.AddChild(parent, m_RowTemplate);
					row.name = string.Format("{0:D3}", i);
					row.SetActive(true);
					m_Rows.Add(row);
					FillRow(row, list[i]);
				}
				if (m_RowGrid != null)
				{
					m_RowGrid.Reposition();
				}
			}
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].playerId == selfId)
				{
					self = list[i];
					break;
				}
			}
			if (m_SelfRow != null)
			{
				m_SelfRow.SetActive(self != null);
				if (self != null)
				{
					FillRow(m_SelfRow, self);
				}
			}
		}

		/// <summary>The reward a fighter of pBean's side gets: the winners' or the others'.</summary>
		public int F_GetReward(GuildFoltResultBean pBean)
		{
			bool sideWon = (pBean.group == m_Group) == m_Victory;
			return sideWon ? pBean.ownerReward : pBean.ortherReward;
		}

		private void FillRow(GameObject pRow, GuildFoltResultBean pBean)
		{
			UILabel[] labels = pRow.GetComponentsInChildren<UILabel>(true);
			string[] texts = new string[]
			{
				pBean.rank.ToString(),
				pBean.name,
				pBean.killCount.ToString(),
				pBean.deadCount.ToString(),
				pBean.bannerCount.ToString(),
				F_GetReward(pBean).ToString()
			};
			for (int i = 0; i < labels.Length && i < texts.Length; i++)
			{
				labels[i].text = texts[i];
			}
		}
	}
}
