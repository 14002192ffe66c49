using System.Collections.Generic;
using MU.Common;
using MU.Data.Net;
using UnityEngine;

namespace MU.UI.Guild
{
	/// <summary>
	/// The guild contest (association) tab of the guild window: the two stages' times, the time
	/// left until the contest expires, and the brackets. Each bracket row lists its guilds,
	/// the ones whose index is among the bracket's winners in green. WinGuildView hands it every
	/// ResGuildAssociationPanelMessage (and the cached one when the tab is created later).
	/// </summary>
	public class PanelGuildFightInfor : Core.Panel.BaseTabPanel
	{
		[SerializeField]
		private UILabel m_FirstStageTime;
		[SerializeField]
		private UILabel m_SecondStageTime;
		[SerializeField]
		private UILabel m_RemainTime;
		[SerializeField]
		private UIGrid m_MatchGrid;
		[SerializeField]
		private GameObject m_MatchItem;

		private List<UILabel> m_MatchLabels = new List<UILabel>();

		private ResGuildAssociationPanelMessage m_Msg;

		public ResGuildAssociationPanelMessage V_Msg
		{
			get { return m_Msg; }
		}

		public void refresh(ResGuildAssociationPanelMessage msg)
		{
			m_Msg = msg;
			if (msg == null)
			{
				return;
			}
			SetText(m_FirstStageTime, Util.GetDetailTimeTxtBySecond_m(msg.firstStageOpenTime) + " - " + Util.GetDetailTimeTxtBySecond_m(msg.firstStageEndTime));
			SetText(m_SecondStageTime, Util.GetDetailTimeTxtBySecond_m(msg.secondStageOpenTime) + " - " + Util.GetDetailTimeTxtBySecond_m(msg.secondStageEndTime));
			int remain = msg.expireTime - msg.currentTime;
			SetText(m_RemainTime, Util.RoudTiemTextForSecs(remain > 0 ? remain : 0));
			RefreshMatches(msg.matches);
		}

		/// <summary>One line a bracket: the guild names, winners (by index in the bracket) in green.</summary>
		public static string F_GetMatchText(Matches pMatch)
		{
			List<string> names = new List<string>();
			for (int i = 0; i < pMatch.matches.Count; i++)
			{
				string name = GuildStrParser.F_FilterName(pMatch.matches[i]);
				names.Add(pMatch.winners.Contains(i) ? GuildText.v_ColorGreenHeand + name + GuildText.v_ColorTextEnd : name);
			}
			return string.Join(" vs ", names.ToArray());
		}

		private void RefreshMatches(List<Matches> pMatches)
		{
			if (m_MatchGrid == null || m_MatchItem == null)
			{
				return;
			}
			for (int i = 0; i < m_MatchLabels.Count; i++)
			{
				m_MatchLabels[i].gameObject.SetActive(false);
			}
			for (int i = 0; i < pMatches.Count; i++)
			{
				if (i >= m_MatchLabels.Count)
				{
					GameObject go = NGUITools.AddChild(m_MatchGrid.gameObject, m_MatchItem);
					UILabel label = go.GetComponent<UILabel>();
					if (label == null)
					{
						label = go.AddComponent<UILabel>();
					}
					m_MatchLabels.Add(label);
				}
				m_MatchLabels[i].gameObject.SetActive(true);
				m_MatchLabels[i].text = F_GetMatchText(pMatches[i]);
			}
			m_MatchGrid.Reposition();
		}

		private static void SetText(UILabel pLabel, string pText)
		{
			if (pLabel != null)
			{
				pLabel.text = pText;
			}
		}
	}
}
