// The buttons of the guild side-windows, the friend requests and the team invitations that only their
// placeholder lines wire (Assets/prefabs.txt), each touched as the host touches it, with the request it sends.
using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.Relation;
using MU.Scence.Battle;
using MU.UI;
using MU.UI.Guild;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Every class in the xUnit "socket" collection runs its tests one at a time, never in parallel
	/// with the others. These tests share the singleton managers (GuildMgr, UIManager, RelationMgr,
	/// TaskMgr), so each test resets the state it changed in its finally block.
	/// </summary>
	[Collection("socket")]
	public class SocialButtonsTests
	{
		/// <summary>The player 10001, deputy chief of Lions beside Ann the chief and Bo, with 500 gold.</summary>
		private static void Officer()
		{
			// These tables feed the helpers below: q_red_packet gives the packet tests their
			// diamonds and minimum share count, and q_task_daily and q_npc back the guild-task
			// window.
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_systemmessage", "q_red_packet", "q_guildbanner", "q_task_daily", "q_npc");
			DBMgr.GetInstance().V_GuildConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			// The guild model is cleared before the guild info and member list arrive. Each test
			// that calls Officer clears it again on the way out.
			GuildMgr.GetInstance().v_model.F_ClearUser();
			Deliver(new ResGuildInfoMessage { guildInfo = new GuildInfo { guildId = 77, guildName = "Lions", guildLevel = 2, memberCount = 3, maxMember = 30 } });
			ResGetMemberListMessage members = new ResGetMemberListMessage();
			// Power levels are Ann 1 (chief), Hero 2 (deputy chief) and Bo 4. Three members match
			// memberCount 3, and that count is the upper bound both packet windows clamp the share
			// count to.
			members.memberList.Add(new MemberInfo { playerId = 10002, playerName = "s1.Ann", playerLevel = 30, guildPowerLevel = 1 });
			members.memberList.Add(new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 2 });
			members.memberList.Add(new MemberInfo { playerId = 10003, playerName = "s1.Bo", playerLevel = 20, guildPowerLevel = 4 });
			Deliver(members);
			Deliver(new ResGoldChangeMessage { gold = 500 });
		}

		/// <summary>The messages of the id that pAct sends, read back.</summary>
		private static List<T> SentOf<T>(int pId, Action pAct) where T : Message, new()
		{
			// SentAll yields each message that pAct sent, as an (id, bytes) pair, in sending
			// order. Only the pairs whose id equals pId are kept, each decoded into a fresh T. The
			// all-button asserts compare ordered arrays, so that sending order matters. If a
			// payload fails to decode, read returns false and the Assert fails the test instead of
			// returning a half-filled message.
			List<T> got = new List<T>();
			foreach (KeyValuePair<int, byte[]> m in SentAll(pAct))
			{
				if (m.Key == pId)
				{
					T msg = new T();
					Assert.True(msg.read(m.Value));
					got.Add(msg);
				}
			}
			return got;
		}

		private static bool IsOpen(EM_WinType pType)
		{
			// The three frames give a close that the preceding click triggered time to take effect
			// before the manager is asked for the window.
			Frames(3);
			return UIManager.GetInstance().F_GetWindowByType(pType) != null;
		}

		private static BaseWindow WithRows(EM_WinType pType, int pRows)
		{
			BaseWindow win = Open<BaseWindow>(pType);
			// It waits for the last row, not the first. For pRows 2 that is m_Grid/Item1, so every
			// row exists before a test clicks one.
			Until(() => win.transform.Find("m_Grid/Item" + (pRows - 1)) != null);
			return win;
		}

		/// <summary>The number key and OK of the keyboard that the label's touch opens.</summary>
		private static void Type(BaseWindow pWin, string pLabel, int pKey)
		{
			// Touching the label opens a KeyBoard inside the window. The wait ends once that
			// component exists, and two more frames let it finish before its digit and OK buttons
			// are touched. pKey is a single digit, so the typed value is that digit, and the
			// window then applies its own bounds, as the packet tests show.
			Click(pWin, pLabel);
			Until(() => pWin.GetComponentInChildren<KeyBoard>() != null);
			Frames(2);
			KeyBoard keys = pWin.GetComponentInChildren<KeyBoard>();
			Click(keys, "m_Btn" + pKey);
			Click(keys, "m_BtnOk");
			Frames(3);
		}

		// The apply list: a row's refuse and agree answer its request (730107: 0, 1); agree-all and refuse-all answer each.
		[Fact]
		public void TheApplyListAnswersARowOrEveryRequest()
		{
			Officer();
			// A fresh message is built on each call, so the same two applications (ids 1 and 2)
			// can be delivered again before each all-button.
			Func<ResApproveApplyMessage> applies = () =>
			{
				ResApproveApplyMessage m = new ResApproveApplyMessage();
				m.applyList.Add(new ApplyInfo { applyId = 1, playerId = 10077, playerName = "s1.Cora", playerLevel = 33 });
				m.applyList.Add(new ApplyInfo { applyId = 2, playerId = 10078, playerName = "s1.Dan", playerLevel = 40 });
				return m;
			};
			Deliver(applies());
			BaseWindow win = WithRows(EM_WinType.GuildApply, 2);
			try
			{
				// Rows follow delivery order: Item1 is Dan's application 2 and Item0 is Cora's
				// application 1. Refuse sends agree 0 and agree sends 1, as applyId and agree read
				// back.
				ReqProcessApplyMessage one = Sent<ReqProcessApplyMessage>(730107, () => Click(win, "m_Grid/Item1/m_BtnRefuse"));
				Assert.Equal(new long[] { 2, 0 }, new long[] { one.applyId, one.agree });
				one = Sent<ReqProcessApplyMessage>(730107, () => Click(win, "m_Grid/Item0/m_BtnAgree"));
				Assert.Equal(new long[] { 1, 1 }, new long[] { one.applyId, one.agree });
				// After the single answers, the list is delivered again and the window reopened
				// with both rows, so agree-all and then refuse-all each answer two requests.
				Deliver(applies());
				win = WithRows(EM_WinType.GuildApply, 2);
				Assert.Equal(new[] { "1:1", "2:1" }, SentOf<ReqProcessApplyMessage>(730107, () => Click(win, "m_BtnAgreeAll")).ConvertAll(m => m.applyId + ":" + m.agree));
				Deliver(applies());
				win = WithRows(EM_WinType.GuildApply, 2);
				Assert.Equal(new[] { "1:0", "2:0" }, SentOf<ReqProcessApplyMessage>(730107, () => Click(win, "m_BtnRefuseAll")).ConvertAll(m => m.applyId + ":" + m.agree));
			}
			finally
			{
				Close(EM_WinType.GuildApply);
				GuildMgr.GetInstance().v_model.F_ClearUser();
			}
		}

		// The guild invitations: a row's refuse answers it (730109 false) and the row leaves; a row's agree answers it (true) and closes
		// the window; refuse-all refuses each and closes it.
		[Fact]
		public void TheGuildInvitationsAnswerARowOrRefuseEvery()
		{
			GrowthActivityJobTests.EnterAs(10001);
			// Officer is not called here, so the invitation list is emptied by hand. The window
			// then starts from only the two invitations delivered below, and the finally block
			// empties it again.
			GuildMgr.GetInstance().v_model.V_InviteJoinGuildList.Clear();
			Action invite = () =>
			{
				Deliver(new ResInviteJoinGuildMessage { inviteId = 1, guildId = 77, guildName = "Lions", playerId = 10002, playerName = "s1.Ann" });
				Deliver(new ResInviteJoinGuildMessage { inviteId = 2, guildId = 79, guildName = "Wolves", playerId = 10005, playerName = "s3.Rex" });
			};
			invite();
			BaseWindow win = WithRows(EM_WinType.WinGuildInvite, 2);
			try
			{
				ReqProcessGuildInviteMessage one = Sent<ReqProcessGuildInviteMessage>(730109, () => Click(win, "m_Grid/Item1/m_BtnRefuse"));
				Assert.Equal("2:79:False", one.inviteId + ":" + one.guildId + ":" + one.agree);
				Frames(2);
				// A refused invitation's row is removed: after the refuse on Item1 only Item0 is
				// left.
				Assert.Null(win.transform.Find("m_Grid/Item1"));
				one = Sent<ReqProcessGuildInviteMessage>(730109, () => Click(win, "m_Grid/Item0/m_BtnAgree"));
				Assert.Equal("1:77:True", one.inviteId + ":" + one.guildId + ":" + one.agree);
				// Agreeing to one guild's invitation closes the window even though no other row is
				// left to answer.
				Assert.False(IsOpen(EM_WinType.WinGuildInvite));
				invite();
				win = WithRows(EM_WinType.WinGuildInvite, 2);
				// Refuse-all sends invitation 2 before 1, the reverse of the row order. The apply,
				// alliance and friend lists all answer in row order.
				Assert.Equal(new[] { "2:False", "1:False" }, SentOf<ReqProcessGuildInviteMessage>(730109, () => Click(win, "m_BtnRefuseAll")).ConvertAll(m => m.inviteId + ":" + m.agree));
				Assert.False(IsOpen(EM_WinType.WinGuildInvite));
			}
			finally
			{
				Close(EM_WinType.WinGuildInvite);
				GuildMgr.GetInstance().v_model.V_InviteJoinGuildList.Clear();
			}
		}

		private static void AllianceInvitations()
		{
			// associationSort 0 is shown as "Not ranked" and 3 as "3". warGrade 1 and 2 are named
			// "1st" and "2nd", as the row test below checks.
			Deliver(new ResInviteAllianceMessage { guildId = 95, guildName = "s5.Eagles", serverName = "s5", associationSort = 0, warGrade = 1 });
			Deliver(new ResInviteAllianceMessage { guildId = 96, guildName = "s6.Hawks", serverName = "s6", associationSort = 3, warGrade = 2 });
		}

		// The alliance invitations: a row's refuse and agree answer it (730181 false, true), the last one closing the
		// window; refuse-all refuses each.
		[Fact]
		public void TheAllianceInvitationsAnswerARowOrRefuseEvery()
		{
			Officer();
			AllianceInvitations();
			BaseWindow win = WithRows(EM_WinType.WinGuildAllianceApply, 2);
			try
			{
				ReqProcessAllianceInviteMessage one = Sent<ReqProcessAllianceInviteMessage>(730181, () => Click(win, "m_Grid/Item1/m_BtnRefuse"));
				Assert.Equal("96:False", one.guildId + ":" + one.agree);
				one = Sent<ReqProcessAllianceInviteMessage>(730181, () => Click(win, "m_Grid/Item0/m_BtnAgree"));
				Assert.Equal("95:True", one.guildId + ":" + one.agree);
				// Eagles' agree answers the last row left after Hawks' refuse, and that closes the
				// window.
				Assert.False(IsOpen(EM_WinType.WinGuildAllianceApply));
				AllianceInvitations();
				win = WithRows(EM_WinType.WinGuildAllianceApply, 2);
				Assert.Equal(new[] { "95:False", "96:False" }, SentOf<ReqProcessAllianceInviteMessage>(730181, () => Click(win, "m_BtnRefuseAll")).ConvertAll(m => m.guildId + ":" + m.agree));
				Assert.False(IsOpen(EM_WinType.WinGuildAllianceApply));
			}
			finally
			{
				Close(EM_WinType.WinGuildAllianceApply);
				GuildMgr.GetInstance().v_model.F_ClearUser();
			}
		}

		// An alliance invitation's row shows its rank and war grade as the alliance page does: `Not ranked` `1st`, `3` `2nd`.
		[Fact]
		public void AnAllianceInvitationRowShowsItsRankAndWarGrade()
		{
			Officer();
			AllianceInvitations();
			BaseWindow win = WithRows(EM_WinType.WinGuildAllianceApply, 2);
			try
			{
				Assert.Equal(new[] { "Eagles", "Not ranked", "1st" }, new[] { Text(win, "m_Grid/Item0/m_GuildName"), Text(win, "m_Grid/Item0/m_Sort"), Text(win, "m_Grid/Item0/m_WarGrade") });
				Assert.Equal(new[] { "Hawks", "3", "2nd" }, new[] { Text(win, "m_Grid/Item1/m_GuildName"), Text(win, "m_Grid/Item1/m_Sort"), Text(win, "m_Grid/Item1/m_WarGrade") });
			}
			finally
			{
				Close(EM_WinType.WinGuildAllianceApply);
				GuildMgr.GetInstance().v_model.F_ClearUser();
			}
		}

		// The friend requests: a row's refuse and agree answer it (739003 false, true), the last one closing the
		// window; agree-all and refuse-all answer each and close it.
		[Fact]
		public void TheFriendRequestsAnswerARowOrEvery()
		{
			GrowthActivityJobTests.EnterAs(10001);
			// The test holds the model's own list, so the Clear calls here and in finally empty
			// the list the window reads.
			List<RelationInfo> applies = RelationMgr.GetInstance().v_model.V_Applylist;
			applies.Clear();
			// The two proposals arrive in the same order each time, so rows and all-button
			// messages read Ann (10002) first, then Bo (10003).
			Action ask = () =>
			{
				Deliver(new ResFriendProposalMessage { playerId = 10002, playerName = "s1.Ann", job = 102, level = 30 });
				Deliver(new ResFriendProposalMessage { playerId = 10003, playerName = "s1.Bo", job = 101, level = 20 });
			};
			ask();
			BaseWindow win = WithRows(EM_WinType.WinRelationApply, 2);
			try
			{
				ReqProcessFriendProposalMessage one = Sent<ReqProcessFriendProposalMessage>(739003, () => Click(win, "m_Grid/Item1/m_BtnRefuse"));
				Assert.Equal("10003:False", one.playerId + ":" + one.accept);
				one = Sent<ReqProcessFriendProposalMessage>(739003, () => Click(win, "m_Grid/Item0/m_BtnAgree"));
				Assert.Equal("10002:True", one.playerId + ":" + one.accept);
				Assert.False(IsOpen(EM_WinType.WinRelationApply));
				ask();
				win = WithRows(EM_WinType.WinRelationApply, 2);
				Assert.Equal(new[] { "10002:True", "10003:True" }, SentOf<ReqProcessFriendProposalMessage>(739003, () => Click(win, "m_BtnAgreeAll")).ConvertAll(m => m.playerId + ":" + m.accept));
				Assert.False(IsOpen(EM_WinType.WinRelationApply));
				ask();
				win = WithRows(EM_WinType.WinRelationApply, 2);
				Assert.Equal(new[] { "10002:False", "10003:False" }, SentOf<ReqProcessFriendProposalMessage>(739003, () => Click(win, "m_BtnRefuseAll")).ConvertAll(m => m.playerId + ":" + m.accept));
				Assert.False(IsOpen(EM_WinType.WinRelationApply));
			}
			finally
			{
				Close(EM_WinType.WinRelationApply);
				applies.Clear();
			}
		}

		// The guild task's cool-down block: its clear asks first (design_zhanmeng_tips2) and OK sends 120200 for the guild task.
		[Fact]
		public void TheGuildTasksCoolDownIsClearedAfterItsAlert()
		{
			Officer();
			ResTaskListMessage tasks = new ResTaskListMessage { bannerRing = 1, bannerTaskAcceptedCount = 1 };
			// The cool-down ends 600 seconds after the server time at delivery, so it is still
			// running when the window opens and its clear block is shown.
			tasks.dailyTask.Add(new DailyTaskInfo { type = MU.Scence.Battle.Logic.TaskNetLogic.GuildType, taskModelId = 60001, cd = BattleMgr.V_ServerTime + 600 });
			Deliver(tasks);
			BaseWindow win = Open<BaseWindow>(EM_WinType.GuildTask);
			try
			{
				Click(win, "m_CDUI/ClearCDBtn");
				Until(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert) != null);
				Frames(3);
				BaseAlert alert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert);
				Assert.Equal("Clear the guild task's cool-down with gold?", Text(alert, "m_txt_desc"));
				// OK on the alert sends the clear request, and its type is the guild task type the
				// cool-down was delivered with.
				Assert.Equal(MU.Scence.Battle.Logic.TaskNetLogic.GuildType, Sent<ReqDailyClearCdMessage>(120200, () => { Click(alert, "m_btn_sure"); Frames(2); }).type);
			}
			finally
			{
				UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemTwoAlert);
				MU.Task.TaskMgr.GetInstance().v_model.F_Clear();
				Close(EM_WinType.GuildTask);
				GuildMgr.GetInstance().v_model.F_ClearUser();
			}
		}

		// The player's charged packet (q_red_packet 1: 100 diamonds, 2 shares at least) opens its hand-out from the packet
		// list; the share count's keyboard keeps it between 2 and the 3 members, max sets 3 and send hands it out (730135).
		[Fact]
		public void TheChargedPacketsSharesAreTypedOrMaxedAndItIsHandedOut()
		{
			Officer();
			// The guild-packet function is marked open before the list opens. The finally block
			// removes it again.
			Deliver(new ResAllOpenFunctionMessage { functionIds = new List<int> { (int)EM_QFunction.GuildPacket } });
			ResRadPacketInfoListMessage packets = new ResRadPacketInfoListMessage();
			// The packet belongs to the player (10001) in guild 77. It is found below by its
			// title, "Charge red packet", rather than by row index.
			packets.infos.Add(new RedpacketInfo { id = 880002, typeId = 1, ownerPlayerId = 10001, ownerPlayerName = "s1.Hero", ownerGuildId = 77, state = 1, total = 100 });
			Deliver(packets);
			BaseWindow list = Open<BaseWindow>(EM_WinType.WinGuildPacket);
			try
			{
				GuildPacketItem row = null;
				// The lambda assigns row as a side effect, so the loop ends holding the first
				// GuildPacketItem whose m_Title reads that title.
				Until(() => (row = Array.Find(list.GetComponentsInChildren<GuildPacketItem>(), r => Text(r, "m_Title") == "Charge red packet")) != null);
				Click(row, "m_BtnSend");
				BaseWindow send = WaitFor<BaseWindow>(EM_WinType.WinGuildPacketSend);
				// The count starts at the packet's minimum of 2. Typing 9 is clamped down to the 3
				// members, typing 1 is raised back to 2, and max sets 3.
				Assert.Equal("2", Text(send, "m_txt_buynum"));
				Type(send, "m_txt_buynum", 9);
				Assert.Equal("3", Text(send, "m_txt_buynum"));
				Type(send, "m_txt_buynum", 1);
				Assert.Equal("2", Text(send, "m_txt_buynum"));
				Click(send, "m_BtnMaxNum");
				Assert.Equal("3", Text(send, "m_txt_buynum"));
				ReqhandOutRedPacketMessage sent = Sent<ReqhandOutRedPacketMessage>(730135, () => Click(send, "m_BtnSend"));
				// The hand-out carries the packet's id and the share count left on the label:
				// 880002 and 3.
				Assert.Equal("880002:3", sent.id + ":" + sent.partNum);
			}
			finally
			{
				Close(EM_WinType.WinGuildPacketSend, EM_WinType.WinGuildPacket);
				// The packet list, its tip flag, the opened function and the guild model are all
				// reset, so later tests start without this packet.
				GuildMgr.GetInstance().v_model.V_GuildPacket.m_PacketList.Clear();
				GuildMgr.GetInstance().v_model.V_GuildPacket.m_ShowPacketTips = false;
				FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(EM_QFunction.GuildPacket, false);
				GuildMgr.GetInstance().v_model.F_ClearUser();
			}
		}

		// The member's red packet: the share count's keyboard keeps it at most the 3 members; max sets it to them.
		[Fact]
		public void TheMembersPacketsSharesAreTypedOrMaxed()
		{
			Officer();
			// The credit of 700 gives the member's packet window a balance to send from before it
			// opens.
			Deliver(new ResRadPacketExtraInfoMessage { credit = 700 });
			BaseWindow send = Open<BaseWindow>(EM_WinType.WinGuildPlayerPacketSend);
			try
			{
				Type(send, "m_txt_buynum", 9);
				Assert.Equal("3", Text(send, "m_txt_buynum"));
				Type(send, "m_txt_buynum", 1);
				// Unlike the charged packet, the member's packet keeps a typed 1, so here only the
				// upper bound of 3 members is checked.
				Assert.Equal("1", Text(send, "m_txt_buynum"));
				Click(send, "m_BtnMaxNum");
				Assert.Equal("3", Text(send, "m_txt_buynum"));
			}
			finally
			{
				Close(EM_WinType.WinGuildPlayerPacketSend);
				GuildMgr.GetInstance().v_model.F_ClearUser();
			}
		}

		// The team invitations, opened as the main UI's team tip opens them: refuse answers the chosen one (118205,
		// select 1) and, the last one gone, closes the window.
		[Fact]
		public void TheTeamInvitationsRefuseTheChosenOne()
		{
			GrowthActivityJobTests.EnterAs(10001);
			Dictionary<long, TeamMemberInfo> invites = new Dictionary<long, TeamMemberInfo>
			{
				{ 5001, new TeamMemberInfo { memberid = 10002, membername = "s1.Ann", memberlevel = 30, job = 102 } }
			};
			// The window is shown the way the main UI's team tip shows it. The callback fills it
			// with a single invitation, keyed by team id 5001.
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinTeamInvite, true, view => (view as WinTeamInvite).F_RefreshInvitePlayerList(invites), true, false, false);
			BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinTeamInvite);
			try
			{
				ReqInviteGameSelectMessage sent = Sent<ReqInviteGameSelectMessage>(118205, () => Click(win, "m_BtnRefuse"));
				// Refuse sends that team id with select 1. Since that was the only invitation, the
				// window then closes.
				Assert.Equal("5001:1", sent.teamid + ":" + sent.select);
				Assert.False(IsOpen(EM_WinType.WinTeamInvite));
			}
			finally
			{
				Close(EM_WinType.WinTeamInvite);
			}
		}
	}
}
