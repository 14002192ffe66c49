using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// Guild-fight continuous-win awards: one row per entry of the server's list (entry i is the
	/// award for i + 1 wins in a row), each row the entry's "itemId_num;…" items as icons. Opening
	/// asks the server for the list (752204 answers, GuildNetLogic calls refresh).
	/// </summary>
	public class WinGuildfightAward : BaseWindow
	{
		/// <summary>A row: a UILabel (the win count) and an ItemIconBase that is copied per item.</summary>
		[SerializeField]
		private GameObject m_RowTemplate;
		[SerializeField]
		private UIGrid m_RowGrid;

		private List<GameObject> m_Rows = new List<GameObject>();

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinGuildfightAward;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		protected override void Start()
		{
			base.Start();
			if (m_RowTemplate != null)
			{
				m_RowTemplate.SetActive(false);
			}
			GuildMgr.GetInstance().v_net.ReqGuildStageHomeAwardsContinuousWinListPanelMessage();
		}

		public void refresh(ResGuildStageHomeAwardsContinuouseWinListPanelMessage msg)
		{
			for (int i = 0; i < m_Rows.Count; i++)
			{
				Destroy(m_Rows[i]);
			}
			m_Rows.Clear();
			if (msg == null || m_RowTemplate == null)
			{
				return;
			}
			GameObject parent = m_RowGrid != null ? m_RowGrid.gameObject : m_RowTemplate.transform.parent.gameObject;
			for (int i = 0; i < msg.awards.Count; i++)
			{
				GameObject row = NGUITools.AddChild(parent, m_RowTemplate);
				row.name = string.Format("{0:D2}", i);
				row.SetActive(true);
				m_Rows.Add(row);
				UILabel title = row.GetComponentInChildren<UILabel>(true);
				if (title != null)
				{
					title.text = string.Format(Localization.Get("design_guildfight_award_wins"), i + 1);
				}
				F_FillIcons(row.GetComponentInChildren<ItemIconBase>(true), UtilItem.ParseIntPairs(msg.awards[i]));
			}
			if (m_RowGrid != null)
			{
				m_RowGrid.Reposition();
			}
		}

		/// <summary>
		/// Shows the items on pTemplate and copies of it beside it (in the template's parent),
		/// model id → count, in order (copies of an earlier fill are removed); with no items the
		/// template is hidden.
		/// </summary>
		public static void F_FillIcons(ItemIconBase pTemplate, Dictionary<int, int> pItems)
		{
			if (pTemplate == null)
			{
				return;
			}
			GameObject parent = pTemplate.transform.parent.gameObject;
			// Copies from an earlier fill go first.
			ItemIconBase[] old = parent.GetComponentsInChildren<ItemIconBase>(true);
			for (int i = 0; i < old.Length; i++)
			{
				if (old[i] != pTemplate && old[i].transform.parent == parent.transform)
				{
					old[i].transform.parent = null;
					Destroy(old[i].gameObject);
				}
			}
			bool first = true;
			foreach (KeyValuePair<int, int> pair in pItems)
			{
				ItemIconBase icon = pTemplate;
				if (!first)
				{
					icon = NGUITools.AddChild(parent, pTemplate.gameObject).GetComponent<ItemIconBase>();
				}
				first = false;
				icon.gameObject.SetActive(true);
				icon.F_Refresh(pair.Key);
				icon.F_SetNum(pair.Value);
			}
			if (first)
			{
				pTemplate.gameObject.SetActive(false);
			}
			UIGrid grid = parent.GetComponent<UIGrid>();
			if (grid != null)
			{
				grid.Reposition();
			}
		}
	}
}
