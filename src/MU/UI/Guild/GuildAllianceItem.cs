using MU.Data.Net;
using UnityEngine;

namespace MU.UI.Guild
{
	/// <summary>
	/// Row of the alliance guild list (PanelGuildAlliance): the guild's name and server, its
	/// president, members, level, association rank and battle value, and its war grade. Rows
	/// stripe by index; a click hands the row to the panel (F_MemberClick), which opens the
	/// operate view on it and marks it selected.
	/// </summary>
	public class GuildAllianceItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_GuildName;
		[SerializeField]
		private UILabel m_ServerName;
		[SerializeField]
		private UILabel m_ChiefName;
		[SerializeField]
		private UILabel m_PeopleNum;
		[SerializeField]
		private UILabel m_Level;
		[SerializeField]
		private UILabel m_Sort;
		[SerializeField]
		private UILabel m_Battle;
		[SerializeField]
		private UILabel m_WarGrade;
		[SerializeField]
		private UISprite m_Back;
		[SerializeField]
		private GameObject m_SelObj;

		private GuildShortInfo m_Info;
		private PanelGuildAlliance m_BaseView;

		public GuildShortInfo V_Info
		{
			get { return m_Info; }
		}

		public void F_Init(GuildShortInfo Info)
		{
			m_Info = Info;
		}

		public void F_SetBaseView(PanelGuildAlliance view)
		{
			m_BaseView = view;
		}

		public void F_Refresh(GuildShortInfo Info, int iIndex)
		{
			if (Info == null)
			{
				return;
			}
			m_Info = Info;
			SetText(m_GuildName, GuildStrParser.F_FilterName(Info.guildName));
			SetText(m_ServerName, Info.serverName);
			SetText(m_ChiefName, GuildStrParser.F_FilterName(Info.presidentName));
			SetText(m_PeopleNum, Info.memberCount + "/" + Info.maxMember);
			SetText(m_Level, string.Empty + Info.guildLevel);
			SetText(m_Sort, string.Empty + Scence.Battle.Model.GuildModel.F_GetAssociationSort(Info.associationSort, Info.associationBattle));
			SetText(m_Battle, Info.associationBattle > 0 ? string.Empty + Info.associationBattle : Localization.Get("design_cross_server_alliance_dateOut"));
			SetText(m_WarGrade, Info.warGrade > 0 ? Scence.Battle.Model.GuildModel.F_GetWarGrade(Info.warGrade) : Localization.Get("design_cross_server_alliance_notRank"));
			if (m_Back != null)
			{
				m_Back.spriteName = iIndex % 2 == 0 ? "tongyong_0062" : "tongyong_0061";
			}
		}

		private static void SetText(UILabel pLabel, string pText)
		{
			if (pLabel != null)
			{
				pLabel.text = pText;
			}
		}

		/// <summary>Selection mark of the row.</summary>
		public void F_bSel(bool bSel)
		{
			if (m_SelObj != null)
			{
				m_SelObj.SetActive(bSel);
			}
		}

		void OnClick()
		{
			if (m_BaseView != null)
			{
				m_BaseView.F_MemberClick(gameObject);
			}
		}
	}
}
