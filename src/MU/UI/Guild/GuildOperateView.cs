/*
 * Drives a pop-up action menu for one guild member. F_Init stores the chosen GuildMember in a
 * static field. F_Refresh compares that member with the local user's guild record and the relation
 * model to show or hide each action button, then sizes the background to the buttons left visible.
 * Each button handler reads the same stored member, sends a request through SocketManager,
 * GuildMgr or RelationMgr, or opens a window, and then asks the GuildBaseView given to
 * F_SetBaseView to close the menu. Handlers read the stored member's fields directly, so F_Init
 * must run before them.
 */
namespace MU.UI.Guild
{
	using static Core.MVC.Notifier;
	using Core.Net.Sockets;
	using Core.Panel;
	using MU.Base.Guild;
	using MU.Data.Config;
	using MU.Data.Net;
	using MU.Define;
	using MU.Entity;
	using MU.Guild;
	using MU.Manager;
	using MU.Relation;
	using MU.Scence.Battle;
	using MU.UI.Chat;
	using System;
	using UnityEngine;

	public class GuildOperateView : BaseTabPanel
	{
		[SerializeField]
		private UILabel m_PalyerName;
		[SerializeField]
		private UILabel m_PlayerLevel;
		[SerializeField]
		private GameObject m_TalkBtn;
		[SerializeField]
		private GameObject m_LookBtn;
		[SerializeField]
		private GameObject m_JoinFriendBtn;
		[SerializeField]
		private GameObject m_DelFriendBtn;
		[SerializeField]
		private GameObject m_JoinBlackBtn;
		[SerializeField]
		private GameObject m_DelBlackBtn;
		[SerializeField]
		private GameObject m_JoinTeamBtn;
		[SerializeField]
		private GameObject m_InviteTeamBtn;
		[SerializeField]
		private GameObject m_ChangeBtn;
		[SerializeField]
		private GameObject m_ExitBtn;
		[SerializeField]
		private UIWidget m_Widget;
		[SerializeField]
		private UIGrid m_Grid;
		/// <summary>
		/// Static, so every GuildOperateView instance and any caller of V_Info see the same
		/// selected member; only F_Init assigns it.
		/// </summary>
		private static GuildMember m_Info = null;
		/// <summary>
		/// When this is null, F_Look, F_Talk and F_JoinTeam do nothing at all, while F_ChangeWork,
		/// F_Exit and the relation handlers still act and only skip closing the menu.
		/// </summary>
		private GuildBaseView m_BaseView;
		private bool m_bVisible;

		private void Start()
		{
		}

		public static GuildMember V_Info
		{
			get
			{
				return m_Info;
			}
		}

		public bool V_Visible
		{
			get
			{
				return this.m_bVisible;
			}
			set
			{
				// Visibility is the GameObject's active state, so hiding also stops the menu's
				// scripts from updating.
				this.m_bVisible = value;
				base.gameObject.SetActive(this.m_bVisible);
			}
		}

		public void F_Init(GuildMember Info)
		{
			m_Info = Info;
		}

		public void F_SetBaseView(GuildBaseView sView)
		{
			this.m_BaseView = sView;
		}

		/// <summary>
		/// Does nothing until a member is stored. If the local user's guild record is missing,
		/// labels are cleared and every button is hidden. Otherwise each button pair is decided on
		/// its own and the layout is resized at the end.
		/// </summary>
		public void F_Refresh()
		{
			if (m_Info != null)
			{
				GuildMember v_UserInfo = GuildMgr.GetInstance().v_model.V_UserInfo;
				if (v_UserInfo != null)
				{
					this.m_PalyerName.text = GuildStrParser.F_FilterName(m_Info.V_Info.playerName);
					this.m_PlayerLevel.text = string.Empty + m_Info.V_Info.playerLevel;
					this.m_LookBtn.SetActive(true);
					this.m_TalkBtn.SetActive(true);
					// A member in a team offers Join unless it is the user's own team, which
					// offers neither button. A member with teamId 0 or less offers Invite only.
					if (m_Info.V_Info.teamId > 0L)
					{
						if (m_Info.V_Info.teamId == v_UserInfo.V_Info.teamId)
						{
							this.m_JoinTeamBtn.SetActive(false);
							this.m_InviteTeamBtn.SetActive(false);
						}
						else
						{
							this.m_JoinTeamBtn.SetActive(true);
							this.m_InviteTeamBtn.SetActive(false);
						}
					}
					else
					{
						this.m_JoinTeamBtn.SetActive(false);
						this.m_InviteTeamBtn.SetActive(true);
					}
					// Change and expel appear only when the user's guildPowerLevel is at most 2
					// and strictly lower than the target's. For example, user 1 with target 3
					// shows them, while user 2 with target 2, or user 3 with any target, hides
					// them. Selecting oneself always hides them because the levels are equal.
					bool canManage = true;
					if (v_UserInfo.V_Info.guildPowerLevel <= 2L)
					{
						if (v_UserInfo.V_Info.guildPowerLevel >= m_Info.V_Info.guildPowerLevel)
						{
							canManage = false;
						}
					}
					else
					{
						canManage = false;
					}
					if (canManage)
					{
						this.m_ChangeBtn.SetActive(true);
						this.m_ExitBtn.SetActive(true);
					}
					else
					{
						this.m_ChangeBtn.SetActive(false);
						this.m_ExitBtn.SetActive(false);
					}
					// The add/remove buttons of each relation pair are mutually exclusive, keyed
					// on the member's playerId.
					if (RelationMgr.GetInstance().v_model.F_HasFriend(m_Info.V_Info.playerId))
					{
						this.m_JoinFriendBtn.SetActive(false);
						this.m_DelFriendBtn.SetActive(true);
					}
					else
					{
						this.m_JoinFriendBtn.SetActive(true);
						this.m_DelFriendBtn.SetActive(false);
					}
					if (RelationMgr.GetInstance().v_model.F_HasBlack(m_Info.V_Info.playerId))
					{
						this.m_JoinBlackBtn.SetActive(false);
						this.m_DelBlackBtn.SetActive(true);
					}
					else
					{
						this.m_JoinBlackBtn.SetActive(true);
						this.m_DelBlackBtn.SetActive(false);
					}
				}
				else
				{
					this.m_PalyerName.text = string.Empty;
					this.m_PlayerLevel.text = "0";
					this.m_TalkBtn.SetActive(false);
					this.m_LookBtn.SetActive(false);
					this.m_JoinFriendBtn.SetActive(false);
					this.m_DelFriendBtn.SetActive(false);
					this.m_JoinBlackBtn.SetActive(false);
					this.m_DelBlackBtn.SetActive(false);
					this.m_JoinTeamBtn.SetActive(false);
					this.m_InviteTeamBtn.SetActive(false);
					this.m_ChangeBtn.SetActive(false);
					this.m_ExitBtn.SetActive(false);
				}
				// activeSelf reflects the SetActive calls just made above, so this counts exactly
				// the buttons this refresh left visible.
				int visibleCount = 0;
				if (this.m_TalkBtn.activeSelf)
				{
					visibleCount++;
				}
				if (this.m_LookBtn.activeSelf)
				{
					visibleCount++;
				}
				if (this.m_JoinFriendBtn.activeSelf)
				{
					visibleCount++;
				}
				if (this.m_DelFriendBtn.activeSelf)
				{
					visibleCount++;
				}
				if (this.m_JoinBlackBtn.activeSelf)
				{
					visibleCount++;
				}
				if (this.m_DelBlackBtn.activeSelf)
				{
					visibleCount++;
				}
				if (this.m_JoinTeamBtn.activeSelf)
				{
					visibleCount++;
				}
				if (this.m_InviteTeamBtn.activeSelf)
				{
					visibleCount++;
				}
				if (this.m_ChangeBtn.activeSelf)
				{
					visibleCount++;
				}
				if (this.m_ExitBtn.activeSelf)
				{
					visibleCount++;
				}
				// The grid is repositioned first so the visible buttons close the gaps left by
				// hidden ones before the height is computed.
				this.m_Grid.repositionNow = true;
				this.m_Grid.Reposition();
				// Height is one grid cell per visible button plus a fixed 90. For example, a
				// cellHeight of 60 with 6 visible buttons gives 450.
				this.m_Widget.height = ((int) (this.m_Grid.cellHeight * visibleCount)) + 90;
			}
		}

		public void F_ChangeWork()
		{
			UIManager.GetInstance().F_ShowWin(EM_WinType.GuildChange, true, null, true, false, false);
			if (this.m_BaseView != null)
			{
				this.m_BaseView.F_CloseOperate();
			}
		}

		public void F_Look()
		{
			if (this.m_BaseView != null)
			{
				ReqOtherPlayerInfoMessage msg = new ReqOtherPlayerInfoMessage();
				// Sends the request keyed by the member's playerId and closes the menu without
				// waiting for a reply.
				msg.personId = V_Info.V_Info.playerId;
				msg.type = 0;
				SocketManager.GetInstance().F_SendMsg(msg);
				this.m_BaseView.F_CloseOperate();
			}
		}

		public void F_Talk()
		{
			if (this.m_BaseView != null)
			{
				string name = GuildStrParser.F_FilterName(V_Info.V_Info.playerName);
				// The filtered name is used as the private-chat target. The member is also
				// recorded as a recent contact, with lastOnlineTime == 0 passed as a flag, before
				// the mail window opens on tab 11.
				ChatManager.GetInstance().V_ChatModel.F_ChangeChatType(EM_ChatType.ROLE, name, 0);
				RelationMgr.GetInstance().v_model.F_AddRecent(V_Info.V_Info.playerId, name, V_Info.V_Info.job, V_Info.V_Info.playerLevel, V_Info.V_Info.newTitleId, V_Info.V_Info.lastOnlineTime == 0L, false, string.Empty);
				UIManager.GetInstance().F_ShowWin(EM_WinType.WinMail, true, view => view.F_ShowIndexTab(11), true, false, false);
				this.m_BaseView.F_CloseOperate();
			}
		}

		public void F_JoinTeam()
		{
			if (this.m_BaseView != null)
			{
				User v_UserModel = BattleMgr.GetInstance().V_UserModel;
				// No apply is sent when the selected member is the local player (matched by id),
				// but the menu still closes.
				if (v_UserModel.V_ID != V_Info.V_Info.playerId)
				{
					ReqTeamApplyMessage msg = new ReqTeamApplyMessage();
					msg.teamid = V_Info.V_Info.teamId;
					SocketManager.GetInstance().F_SendMsg(msg);
				}
				this.m_BaseView.F_CloseOperate();
			}
		}

		public void F_InviteTeam()
		{
			User v_UserModel = BattleMgr.GetInstance().V_UserModel;
			// Same self-check as F_JoinTeam: a player never invites themselves.
			if (v_UserModel.V_ID != V_Info.V_Info.playerId)
			{
				ReqInviteGameMessage msg = new ReqInviteGameMessage();
				msg.playerid = V_Info.V_Info.playerId;
				SocketManager.GetInstance().F_SendMsg(msg);
			}
			this.m_BaseView.F_CloseOperate();
		}

		public void F_Exit()
		{
			// The menu closes right after the alert is shown. Both callbacks read the static
			// m_Info when they run, so they act on whichever member is stored at that time.
			UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, delegate (BaseAlert view) {
				SystemTwoAlert alert = view as SystemTwoAlert;
				if (alert != null)
				{
					CSystemmessage systemMessageConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(101033);
					if (systemMessageConfig != null)
					{
						// The alert text comes from system message config 101033, with the [#w1]
						// placeholder replaced by the filtered member name. If the config entry is
						// missing, the alert keeps its previous text.
						string alertText = systemMessageConfig.q_system_message.Replace("[#w1]", GuildStrParser.F_FilterName(m_Info.V_Info.playerName));
						alert.F_Refresh(alertText, string.Empty, string.Empty, string.Empty, 0);
					}
				}
			}, delegate (EM_AlertType type, object[] b) {
				if ((b != null) && (b.Length > 0))
				{
					// The expel request is sent only when the alert returns a first argument of
					// true. A null or empty result does nothing.
					bool confirmed = (bool) b[0];
					if (confirmed)
					{
						GuildMgr.GetInstance().v_net.F_ReqExpelMemberMessage(m_Info.V_Info.playerId);
					}
				}
			}, true, false);
			if (this.m_BaseView != null)
			{
				this.m_BaseView.F_CloseOperate();
			}
		}

		public void F_AddFriend()
		{
			// The relation type code 1 here must match the one F_DelFriend passes.
			RelationMgr.GetInstance().v_net.F_ReqAddRelationMessage(m_Info.V_Info.playerId, string.Empty, 1);
			if (this.m_BaseView != null)
			{
				this.m_BaseView.F_CloseOperate();
			}
		}

		public void F_DelFriend()
		{
			RelationMgr.GetInstance().v_net.F_ReqRemoveRelationMessage(m_Info.V_Info.playerId, 1);
			if (this.m_BaseView != null)
			{
				this.m_BaseView.F_CloseOperate();
			}
		}

		public void F_AddBlack()
		{
			// Code 3 pairs this with F_DelBlack, just as 1 pairs the friend handlers.
			RelationMgr.GetInstance().v_net.F_ReqAddRelationMessage(m_Info.V_Info.playerId, string.Empty, 3);
			if (this.m_BaseView != null)
			{
				this.m_BaseView.F_CloseOperate();
			}
		}

		public void F_DelBlack()
		{
			RelationMgr.GetInstance().v_net.F_ReqRemoveRelationMessage(m_Info.V_Info.playerId, 3);
			if (this.m_BaseView != null)
			{
				this.m_BaseView.F_CloseOperate();
			}
		}
	}
}
