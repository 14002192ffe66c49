// The guild window's pages under its tabs (one shown at a time, the one a caller asks for) and the
// cross-server alliance tab's phase panels under their holders (one phase at a time); the guild member
// menu's look, join-team, expel and blacklist buttons and a member row's red packet mark.
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.UI.Common;
using MU.UI.Guild;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class GuildPagesTests
	{
		private const string TABS = "m_TabBtnList/m_AllTabBtn/";
		private const string MENU = TABS + "Info/TabPanelObj/m_OperateView/";
		private const string ALLIANCE = TABS + "Alliance/TabPanelObj/";

		/// <summary>The guild window's pages shown now, by tab.</summary>
		private static string[] Pages(BaseWindow pWin)
		{
			return new[] { "Join", "Info", "Build", "Fight", "Alliance" }.Where(t => pWin.transform.Find(TABS + t + "/TabPanelObj").gameObject.activeSelf).ToArray();
		}

		/// <summary>The player 10001 (no team) as deputy chief of guild 77 with Ann the chief (in team 501) and Bo, a member.</summary>
		private static void Officer()
		{
			LoadShipped("q_systemmessage", "q_guildbanner", "q_global", "q_red_packet");
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_GuildConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			GuildMgr.GetInstance().v_model.F_ClearUser();
			Deliver(new ResGuildInfoMessage { guildInfo = new GuildInfo { guildId = 77, guildName = "Lions", guildLevel = 2, memberCount = 3, maxMember = 30 } });
			ResGetMemberListMessage members = new ResGetMemberListMessage();
			members.memberList.Add(new MemberInfo { playerId = 10002, playerName = "s1.Ann", playerLevel = 30, guildPowerLevel = 1, teamId = 501 });
			members.memberList.Add(new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 2 });
			members.memberList.Add(new MemberInfo { playerId = 10003, playerName = "s1.Bo", playerLevel = 20, guildPowerLevel = 4 });
			Deliver(members);
		}

		private static void Leave(params EM_WinType[] pWins)
		{
			UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemTwoAlert);
			Close(pWins);
			GuildMgr.GetInstance().v_model.V_GuildId = 0;
			GuildMgr.GetInstance().v_model.F_ClearUser();
		}

		/// <summary>The member page's row of the member, touched: the member menu opens for him.</summary>
		private static void Touch(BaseWindow pWin, string pName)
		{
			GuildMemberItem row = null;
			Until(() => (row = Array.Find(pWin.GetComponentsInChildren<GuildMemberItem>(), r => Text(r, "m_MemberName") == pName)) != null);
			UICamera.Notify(row.gameObject, "OnClick", null);
		}

		// The window opened without a guild shows only the list; joining (730347) turns it to the member page alone,
		// and each tab a caller asks for shows alone: the hall (12, and 16, the guild task, which the hall opens), the
		// list (13), the contest (14: the window's own panel), the alliance page (15).
		[Fact]
		public void TheGuildWindowShowsOnePageTheListWithoutAGuildAndTheMemberPageOnceJoined()
		{
			LoadShipped("q_systemmessage", "q_global", "q_guildbanner");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_GuildConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			GuildMgr.GetInstance().v_model.V_GuildId = 0;
			GuildMgr.GetInstance().v_model.F_ClearUser();
			// A first opening: no tab kept from an earlier one.
			((Dictionary<EM_WinType, int>)typeof(TabPanelGrid).GetField("m_LastOpenIdx", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Remove(EM_WinType.Guild);
			WinGuildView win = Open<WinGuildView>(EM_WinType.Guild);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Frames(2);
				Assert.Equal(new[] { "Join" }, Pages(win));
				ResJoinedGuildMessage joined = new ResJoinedGuildMessage { guildInfo = new GuildInfo { guildId = 77, guildName = "s1.Lions", memberCount = 1, maxMember = 30 } };
				joined.memberList.Add(new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 4 });
				Deliver(joined);
				Frames(2);
				Assert.Equal(new[] { "Info" }, Pages(win));
				Assert.Equal("Hero", Text(win.GetComponentInChildren<GuildMemberItem>(), "m_MemberName"));

				foreach (var asked in new[] { (12, "Build"), (13, "Join"), (14, "Fight"), (15, "Alliance"), (11, "Info"), (16, "Build") })
				{
					win.F_ShowIndexTab(asked.Item1);
					Frames(2);
					Assert.Equal(new[] { asked.Item2 }, Pages(win));
				}
				Assert.Same(win.panel.gameObject, win.transform.Find(TABS + "Fight/TabPanelObj").gameObject);
			}
			finally
			{
				Leave(EM_WinType.Guild);
			}
		}

		// The member menu's buttons, each from its row's touch: look asks for Bo's info (103203) and closes
		// the menu; join team asks to join Ann's team (118202); expel asks first (101033) and OK expels Bo (730118);
		// the blacklist's add and, once Bo is on it (739106), remove (739002, 739007: type 3). Ann's row's red packet
		// mark (her open packet, 730367) opens WinGuildPacketInfo.
		[Fact]
		public void TheMemberMenusButtonsAndARowsPacketMarkDoTheirJobs()
		{
			Officer();
			Deliver(new ResAllOpenFunctionMessage { functionIds = new List<int> { (int)EM_QFunction.GuildPacket } });
			ResRadPacketInfoListMessage packets = new ResRadPacketInfoListMessage();
			packets.infos.Add(new RedpacketInfo { id = 880001, typeId = 999, ownerPlayerId = 10002, ownerPlayerName = "s1.Ann", ownerPlayerJob = 102, ownerGuildId = 77, handOutNum = 2, message = "Happy hunting", total = 10 });
			Deliver(packets);
			BaseWindow win = Open<BaseWindow>(EM_WinType.Guild);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, TABS + "Info/TabBtn");
				Touch(win, "Bo");
				ReqOtherPlayerInfoMessage look = Sent<ReqOtherPlayerInfoMessage>(103203, () => Click(win, MENU + "m_LookBtn"));
				Assert.Equal(10003, look.personId);
				Assert.False(win.transform.Find(MENU).gameObject.activeSelf);
				Touch(win, "Ann");
				Assert.Equal(501, Sent<ReqTeamApplyMessage>(118202, () => Click(win, MENU + "m_JoinTeamBtn")).teamid);
				Touch(win, "Bo");
				Assert.Equal(3, Sent<ReqAddRelationMessage>(739002, () => Click(win, MENU + "m_JoinBlackBtn")).type);
				Deliver(new ResRelationAddedMessage { info = new RelationInfo { type = 3, playerId = 10003, playerName = "s1.Bo" } });
				Touch(win, "Bo");
				ReqRemoveRelationMessage remove = Sent<ReqRemoveRelationMessage>(739007, () => Click(win, MENU + "m_DelBlackBtn"));
				Assert.Equal(new long[] { 10003, 3 }, new long[] { remove.targetPlayerId, remove.type });
				Touch(win, "Bo");
				Click(win, MENU + "m_ExitBtn");
				Until(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert) != null);
				Frames(3);
				BaseAlert alert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert);
				Assert.Equal("Expel Bo from the guild?", Text(alert, "m_txt_desc"));
				Assert.Equal(10003, Sent<ReqExpelMemberMessage>(730118, () => { Click(alert, "m_btn_sure"); Frames(2); }).playerId);

				GuildMemberItem ann = Array.Find(win.GetComponentsInChildren<GuildMemberItem>(), r => Text(r, "m_MemberName") == "Ann");
				Click(ann, "m_Packet");
				BaseWindow info = WaitFor<BaseWindow>(EM_WinType.WinGuildPacketInfo);
				Assert.Equal("Ann", Text(info, "m_PacketOpen/m_PlayerName"));
			}
			finally
			{
				Deliver(new ResRelationRemovedMessage { type = 3, playerId = 10003 });
				Leave(EM_WinType.WinGuildPacketInfo, EM_WinType.Guild);
			}
		}

		/// <summary>The cross-server alliance tab's phase panels shown now, each under its holder.</summary>
		private static string[] Phases(BaseWindow pWin)
		{
			return new[] { "m_LvShowGo/m_PanelOne", "m_UnionShowGo/m_panelTwo", "m_BeginFightGo/m_panelThree", "m_FightInfoGo/m_panelThour" }.Where(p => pWin.transform.Find(ALLIANCE + p).gameObject.activeInHierarchy).ToArray();
		}

		// The cross-server alliance tab shows each phase alone as the server's answers come: ready (117200), the guild
		// list (117201), the declaration (117202: the matched page's enter button is not there) and the match (117203),
		// whose second battle, not matched yet, shows its waiting text without the fighting guilds' name and title labels.
		[Fact]
		public void TheCrossServerAllianceTabShowsOnePhaseAtATime()
		{
			LoadShipped("q_item", "q_systemmessage", "q_crossworld_game", "q_crossworld_global");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinCrossServer);
			try
			{
				LadderPagesTests.ShowTab(win, "Alliance");
				Frames(2);
				Deliver(new ResCrossGuildWarRoutinePanelMessage { beginTime = 0, hasReward = 0 });
				Assert.Equal(new[] { "m_LvShowGo/m_PanelOne" }, Phases(win));
				Deliver(new ResCrossGuildWarGuildPanelMessage());
				Assert.Equal(new[] { "m_UnionShowGo/m_panelTwo" }, Phases(win));
				Deliver(new ResCrossGuildWarDeclarePanelMessage { status = 1, canDeclecare = 1, guildScore = 1800, order = 1 });
				Assert.Equal(new[] { "m_BeginFightGo/m_panelThree" }, Phases(win));
				Assert.False(win.transform.Find(ALLIANCE + "m_FightInfoGo/m_panelThour/m_EnterFightBtn").gameObject.activeInHierarchy);
				Deliver(new ResCrossGuildWarMatchedPanelMessage { attackingGuildName = "s1.Lions", defendingGuildName = "s3.Dragons", rewards = "", warOrder = 1, myParty = 1, warOrder2 = 2, rewards2 = "" });
				Assert.Equal(new[] { "m_FightInfoGo/m_panelThour" }, Phases(win));
				string card = ALLIANCE + "m_FightInfoGo/m_panelThour/m_FriendFightInfo/";
				Assert.Equal("Not matched yet", Text(win, card + "m_NotFightGo/m_OpenFightStateL"));
				Assert.True(win.transform.Find(card + "m_NotFightGo/m_OpenFightStateL").gameObject.activeInHierarchy);
				Assert.DoesNotContain(new[] { "m_MyAlinaceNameL", "m_FirendAlianceNameL", "m_ToMyAlianceNameL", "m_ToFirendAlianceNameL", "m_TilteL" }, l => win.transform.Find(card + "m_FightGo/" + l).gameObject.activeInHierarchy);
				Assert.Equal("Lions", Text(win, ALLIANCE + "m_FightInfoGo/m_panelThour/m_MyFightInfo/m_FightGo/m_MyAlinaceNameL"));
			}
			finally
			{
				Close(EM_WinType.WinCrossServer);
			}
		}
	}
}
