using MU.Data.Net;
using MU.Define;
using MU.Guild;
using UnityEngine;

namespace MU.UI.Guild
{
	/// <summary>
	/// Row of the alliance invitation list: the inviting guild's name, server, rank and war
	/// grade. Accepting or refusing answers the server and removes the invitation locally without
	/// waiting for a reply, then raises the list's refresh event.
	/// </summary>
	public class GuildAllianceApplyItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_GuildName;

		[SerializeField]
		private UILabel m_ServerName;

		[SerializeField]
		private UILabel m_Sort;

		[SerializeField]
		private UILabel m_WarGrade;

		private ResInviteAllianceMessage m_Info;

		public ResInviteAllianceMessage V_Info
		{
			get { return m_Info; }
		}

		/// <summary>Dragging a row scrolls the list (the row carries a UIDragScrollView).</summary>
		public void F_SetScrollView(UIScrollView sView)
		{
			UIDragScrollView drag = gameObject.GetComponent<UIDragScrollView>();
			if (drag != null)
			{
				drag.scrollView = sView;
			}
		}

		public void F_Init(ResInviteAllianceMessage Info)
		{
			m_Info = Info;
			if (m_Info == null)
			{
				return;
			}
			SetText(m_GuildName, GuildStrParser.F_FilterName(m_Info.guildName));
			SetText(m_ServerName, m_Info.serverName);
			SetText(m_Sort, Scence.Battle.Model.GuildModel.F_GetAssociationSort(m_Info.associationSort, 0));
			SetText(m_WarGrade, m_Info.warGrade > 0 ? Scence.Battle.Model.GuildModel.F_GetWarGrade(m_Info.warGrade) : Localization.Get("design_cross_server_alliance_notRank"));
		}

		private static void SetText(UILabel pLabel, string pText)
		{
			if (pLabel != null)
			{
				pLabel.text = pText;
			}
		}

		public void F_RefuseItem()
		{
			Answer(false);
		}

		public void F_AgreeItem()
		{
			Answer(true);
		}

		private void Answer(bool pAgree)
		{
			if (m_Info == null)
			{
				return;
			}
			GuildMgr.GetInstance().v_net.F_ReqProcessAllianceInviteMessage(m_Info.guildId, pAgree);
			GuildMgr.GetInstance().v_model.V_AllianceInviteList.Remove(m_Info);
			GuildMgr.GetInstance().v_model.F_RefeshPoint();
			GuildMgr.GetInstance().v_net.F_RefreshEvent(EM_GuildModelMsg.ResAllianceApproveApplyMessage);
		}
	}
}
