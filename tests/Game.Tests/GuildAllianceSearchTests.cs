// The guild window's
// alliance page and its buttons, the guild name search's rows, and the member list's elite rank and last-online texts.
using System;
using System.Linq;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class GuildAllianceSearchTests
	{
		/// <summary>
		/// Path of the alliance tab's panel inside the guild window. Every Find and Click on that
		/// page joins this prefix to a child path, so the constant and the window's hierarchy must
		/// stay in step.
		/// </summary>
		private const string ALLIANCE = "m_TabBtnList/m_AllTabBtn/Alliance/TabPanelObj/";

		/// <summary>The player s1.Hero (10001) of guild 77, Lions, at the given rank, with the guild's war grade and ally (0: none).</summary>
		private static void Member(byte pPowerLevel, int pWarGrade, long pAllyId)
		{
			// Loads the shipped tables the guild window reads: system messages for its tips and
			// refusals, guild banners, and q_global, whose entries bound the war-grade tips
			// checked in the theory below.
			LoadShipped("q_systemmessage", "q_guildbanner", "q_global");
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_GuildConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			// Enters as player 10001 before the guild messages arrive, so the member entry with
			// that id below is the current player and its guildPowerLevel is the rank the page
			// checks.
			GrowthActivityJobTests.EnterAs(10001);
			// Drops user data left in the shared guild model by an earlier test, so only the
			// messages below describe the guild.
			GuildMgr.GetInstance().v_model.F_ClearUser();
			// The ally's name, server and counts are filled even when pAllyId is 0. Only the id
			// decides whether the page shows the ally block, and the name and server feed the
			// disband question checked later ("Tigers (s2)").
			Deliver(new ResGuildInfoMessage { guildInfo = new GuildInfo { guildId = 77, guildName = "Lions", guildLevel = 2, memberCount = 3, maxMember = 30, presidentName = "s1.Ann",
				warGrade = pWarGrade, allianceGuildId = pAllyId, allianceGuildName = "s2.Tigers", allianceServerName = "s2", allianceGuildPresident = "s2.Kai", allianceGuildLevel = 3, allianceMemberCount = 2, allianceMaxMember = 40 } });
			ResGetMemberListMessage members = new ResGetMemberListMessage();
			members.memberList.Add(new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = pPowerLevel });
			// Rank 2 is an officer who can open the operate menu, 4 a plain member who is refused
			// it, and 3 reads "Elite" in the member list.
			Deliver(members);
		}

		/// <summary>The alliance list's answer: s3.Wolves (no ally) and the ally s2.Tigers (78).</summary>
		private static void AllianceList()
		{
			// Wolves comes first in this message, yet the page lists the ally Tigers first, so row
			// indexes in the tests follow the page's order. Tigers' allianceGuildId 77 points back
			// at Lions.
			ResGetAllianceGuildListMessage list = new ResGetAllianceGuildListMessage();
			list.guildList.Add(new GuildShortInfo { guildId = 79, guildName = "s3.Wolves", presidentName = "s3.Rex", memberCount = 5, maxMember = 30, guildLevel = 1, serverName = "s3" });
			list.guildList.Add(new GuildShortInfo { guildId = 78, guildName = "s2.Tigers", presidentName = "s2.Kai", memberCount = 2, maxMember = 40, guildLevel = 3, serverName = "s2", allianceGuildId = 77 });
			Deliver(list);
		}

		private static Transform Row(BaseWindow pWin, string pList, int pIndex)
		{
			// Each grid child holds its row under a cloned item named m_ItemObj(Clone). pIndex
			// counts children in the grid's display order.
			return pWin.transform.Find(pList + "/m_Grid").GetChild(pIndex).Find("m_ItemObj(Clone)");
		}

		private static void Leave()
		{
			// Also closes the alliance-info window in case a test opened it. It then zeroes the
			// guild id and clears the user, so the next test starts outside any guild.
			Close(EM_WinType.WinGuildAllianceInfo, EM_WinType.Guild);
			GuildMgr.GetInstance().v_model.V_GuildId = 0;
			GuildMgr.GetInstance().v_model.F_ClearUser();
		}

		// The guild window's alliance page asks for the guilds to ally with (730182) and lists them, the
		// ally first; the ally row's touch opens the operate menu, whose info button asks for its members (730184).
		[Fact]
		public void TheAlliancePageListsTheGuildsAndItsInfoButtonAsksForTheAllysMembers()
		{
			// Officer rank 2, no war grade, allied with guild 78.
			Member(2, 0, 78);
			BaseWindow win = null;
			// The window is opened and the tab clicked inside the Sent action, because the list
			// request 730182 has to be sent during that action. win is assigned in the lambda so
			// the rest of the test can use it.
			Sent<ReqGetAllianceListMessage>(730182, () => { win = Open<BaseWindow>(EM_WinType.Guild); Until(() => win.V_IsEffectFinish); Click(win, "m_TabBtnList/m_AllTabBtn/Alliance/TabBtn"); Frames(2); });
			try
			{
				// The answer is delivered only after the request. Until waits for both rows to be
				// built before any row is read.
				AllianceList();
				Until(() => win.transform.Find(ALLIANCE + "m_GuildShowList/m_Grid").childCount == 2);
				Assert.Equal(new[] { "Tigers", "Wolves" }, new[] { 0, 1 }.Select(i => Text(Row(win, ALLIANCE + "m_GuildShowList", i), "m_GuildName")));
				// Neither the ally row nor Lions carries a war grade here, so both texts read "Not
				// ranked".
				Assert.Equal("Not ranked", Text(Row(win, ALLIANCE + "m_GuildShowList", 0), "m_WarGrade"));
				Assert.Equal("Tigers", Text(win, ALLIANCE + "m_Alliance_Info_obj/m_Alliance_GuildName"));
				Assert.Equal("Not ranked", Text(win, ALLIANCE + "m_Self_Grade"));

				UICamera.Notify(Row(win, ALLIANCE + "m_GuildShowList", 0).gameObject, "OnClick", null);
				Until(() => win.transform.Find(ALLIANCE + "m_OperateView").gameObject.activeSelf);
				Assert.Equal("Tigers", Text(win, ALLIANCE + "m_OperateView/m_PalyerName"));
				// The info request carries the ally's id 78, and the menu is closed once the
				// button is pressed.
				Assert.Equal(78, Sent<ReqGetAllianceMemberListMessage>(730184, () => Click(win, ALLIANCE + "m_OperateView/m_Btn_Info")).guildId);
				Assert.False(win.transform.Find(ALLIANCE + "m_OperateView").gameObject.activeSelf);
			}
			finally
			{
				Leave();
			}
		}

		// The operate menu is the chief's and deputy chief's: a plain member's touch shows 101132 and no
		// menu; a guild that is not the ally gets no info button.
		[Fact]
		public void TheOperateMenuIsTheOfficersAndOnlyTheAllysRowHasTheInfoButton()
		{
			// Rank 4: a plain member.
			Member(4, 0, 78);
			BaseWindow win = Open<BaseWindow>(EM_WinType.Guild);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Alliance/TabBtn");
				Frames(2);
				AllianceList();
				Until(() => win.transform.Find(ALLIANCE + "m_GuildShowList/m_Grid").childCount == 2);
				// A plain member's touch only raises the tip, and the menu stays hidden.
				UICamera.Notify(Row(win, ALLIANCE + "m_GuildShowList", 0).gameObject, "OnClick", null);
				Assert.True(Shown("Only the chief and the deputy chief can manage the alliance"));
				Assert.False(win.transform.Find(ALLIANCE + "m_OperateView").gameObject.activeSelf);

				// Delivering the member list again at rank 2 promotes the player without reopening
				// the window. The next touch, on Wolves at index 1, then opens the menu.
				Deliver(new ResGetMemberListMessage { memberList = { new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 2 } } });
				UICamera.Notify(Row(win, ALLIANCE + "m_GuildShowList", 1).gameObject, "OnClick", null);
				Until(() => win.transform.Find(ALLIANCE + "m_OperateView").gameObject.activeSelf);
				Assert.Equal("Wolves", Text(win, ALLIANCE + "m_OperateView/m_PalyerName"));
				// Wolves is not Lions' ally (78), so its menu hides Info while Contact stays.
				Assert.False(win.transform.Find(ALLIANCE + "m_OperateView/m_Btn_Info").gameObject.activeSelf);
				Assert.True(win.transform.Find(ALLIANCE + "m_OperateView/m_Btn_Contact").gameObject.activeSelf);
			}
			finally
			{
				Leave();
			}
		}

		// With no ally the page shows its tip by the guild's war grade: none (0) or one above q_global 905
		// (3) reads desc1, a grade up to 3 desc2 beside the grade's text.
		[Theory]
		[InlineData(0, "Not ranked", "Only a guild with a war grade can join an alliance")]
		[InlineData(2, "2nd", "No ally yet: invite a guild of another server")]
		[InlineData(4, "", "Only a guild with a war grade can join an alliance")]
		public void WithNoAllyThePagesTipFollowsTheWarGrade(int pWarGrade, string pGrade, string pTip)
		{
			// Ally 0, so the tip block shows instead of the ally block.
			Member(2, pWarGrade, 0);
			BaseWindow win = Open<BaseWindow>(EM_WinType.Guild);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Alliance/TabBtn");
				Frames(2);
				Assert.Equal(pTip, Text(win, ALLIANCE + "m_Tip_obj/m_txt_Tips"));
				Assert.True(win.transform.Find(ALLIANCE + "m_Tip_obj").gameObject.activeSelf);
				Assert.False(win.transform.Find(ALLIANCE + "m_Alliance_Info_obj").gameObject.activeSelf);
				// Grade 4 is above the tip's bound, and its grade text is not checked: the empty
				// pGrade skips that assertion.
				if (pGrade != "")
				{
					Assert.Equal(pGrade, Text(win, ALLIANCE + "m_Self_Grade"));
				}
			}
			finally
			{
				Leave();
			}
		}

		// The page's search sends the typed name (730182); its disband asks first
		// (101120) and OK sends 730183; once the ally is gone (730374) the tip block takes the ally block's place.
		[Fact]
		public void ThePagesSearchSendsTheNameAndItsDisbandAsksThenDismissesTheAlly()
		{
			Member(2, 0, 78);
			BaseWindow win = Open<BaseWindow>(EM_WinType.Guild);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Alliance/TabBtn");
				Frames(2);
				// Sets the input's value directly rather than typing; the search click sends that
				// value as the request's name.
				win.transform.Find(ALLIANCE + "m_Name_Input").GetComponent<UIInput>().value = "Wolves";
				Assert.Equal("Wolves", Sent<ReqGetAllianceListMessage>(730182, () => Click(win, ALLIANCE + "m_BtnFind")).name);
				Click(win, ALLIANCE + "m_Btn_Disband");
				// Waits for the two-button alert to exist, then gives it three frames so its text
				// is set before being read.
				Until(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert) != null);
				Frames(3);
				BaseAlert alert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert);
				Assert.Equal("Break the alliance with Tigers (s2)?", Text(alert, "m_txt_desc"));
				// The dismiss request 730183 is sent during the OK click.
				Sent<ReqDismissAllianceMessage>(730183, () => { Click(alert, "m_btn_sure"); Frames(2); });
				// The page is checked only after the server's change message with ally id 0
				// arrives. That message is what the tip block's return is asserted against.
				Deliver(new ResGuildAllianceChangedMessage { allianceGuildId = 0 });
				Assert.False(win.transform.Find(ALLIANCE + "m_Alliance_Info_obj/m_Alliance_GuildName").gameObject.activeInHierarchy);
				Assert.Equal("Only a guild with a war grade can join an alliance", Text(win, ALLIANCE + "m_Tip_obj/m_txt_Tips"));
			}
			finally
			{
				// Closes the alert in case an assertion failed before OK, so it does not stay open
				// for later tests.
				UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemTwoAlert);
				Leave();
			}
		}

		// A name search (730101, page 0) lists the found guild in the search list, and its row can be
		// applied to (730105); a later search drops the old rows, and one that finds none lists nothing.
		[Fact]
		public void ANameSearchListsTheFoundGuildWhoseRowCanBeAppliedTo()
		{
			// This test works on the Join tab as a player with no guild, so it skips Member and
			// sets the guild id to 0.
			LoadShipped("q_systemmessage", "q_global");
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			GuildMgr.GetInstance().v_model.F_ClearUser();
			GuildMgr.GetInstance().v_model.V_GuildId = 0;
			BaseWindow win = Open<BaseWindow>(EM_WinType.Guild);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Join/TabBtn");
				Frames(2);
				win.transform.Find("m_TabBtnList/m_AllTabBtn/Join/TabPanelObj/m_GuildFindName").GetComponent<UIInput>().value = "Lions";
				ReqGetGuildListMessage sent = Sent<ReqGetGuildListMessage>(730101, () => Click(win, "m_TabBtnList/m_AllTabBtn/Join/TabPanelObj/m_BtnFind"));
				Assert.Equal(0, sent.page);
				Assert.Equal("Lions", sent.name);
				ResGetGuildListMessage found = new ResGetGuildListMessage();
				// The guild is named "s1.Lions", and its row reads "Lions": the shown name loses
				// the server prefix, as "s2.Tigers" reads "Tigers" on the alliance page.
				found.guildList.Add(new GuildShortInfo { guildId = 77, guildName = "s1.Lions", presidentName = "s1.Ann", memberCount = 2, maxMember = 30, guildLevel = 2 });
				Deliver(found);
				Transform grid = win.transform.Find("m_TabBtnList/m_AllTabBtn/Join/TabPanelObj/m_GuildFindList/m_Grid");
				Until(() => grid.childCount == 1);
				// While a search result is shown, the find list is visible and the regular guild
				// list is hidden.
				Assert.True(grid.parent.gameObject.activeSelf);
				Assert.False(win.transform.Find("m_TabBtnList/m_AllTabBtn/Join/TabPanelObj/m_GuildShowList").gameObject.activeSelf);
				Assert.Equal("Lions", Text(Row(win, "m_TabBtnList/m_AllTabBtn/Join/TabPanelObj/m_GuildFindList", 0), "m_DisactiveObj/m_GuildName_d"));
				// An untouched row shows its inactive part. The touch below swaps in the active
				// part, and the apply button then sends the touched row's guild id 77.
				Assert.False(Row(win, "m_TabBtnList/m_AllTabBtn/Join/TabPanelObj/m_GuildFindList", 0).Find("m_ActiveObj").gameObject.activeSelf);

				UICamera.Notify(Row(win, "m_TabBtnList/m_AllTabBtn/Join/TabPanelObj/m_GuildFindList", 0).gameObject, "OnClick", null);
				Assert.Equal("Lions", Text(Row(win, "m_TabBtnList/m_AllTabBtn/Join/TabPanelObj/m_GuildFindList", 0), "m_ActiveObj/m_GuildName_a"));
				Assert.False(Row(win, "m_TabBtnList/m_AllTabBtn/Join/TabPanelObj/m_GuildFindList", 0).Find("m_DisactiveObj").gameObject.activeSelf);
				Assert.Equal(77, Sent<ReqApplyJoinGuildMessage>(730105, () => Click(win, "m_TabBtnList/m_AllTabBtn/Join/TabPanelObj/m_OpeateBtn")).guildId);

				win.transform.Find("m_TabBtnList/m_AllTabBtn/Join/TabPanelObj/m_GuildFindName").GetComponent<UIInput>().value = "Wolves";
				Click(win, "m_TabBtnList/m_AllTabBtn/Join/TabPanelObj/m_BtnFind");
				// An empty answer to the second search removes the old row, leaving the grid with
				// no children.
				Deliver(new ResGetGuildListMessage());
				Frames(2);
				Assert.Equal(0, grid.childCount);
			}
			finally
			{
				// Resets the shared model's search flag and list, so a later test on the Join tab
				// gets its regular list.
				GuildMgr.GetInstance().v_model.V_bFindGuildList = false;
				GuildMgr.GetInstance().v_model.V_FindGuildList = null;
				Leave();
			}
		}

		// The member list's rank of an elite (3) and an offline member's last-online text, its
		// largest unit only: years, hours, half an hour (30-60 min), minutes, just now (under 1 min).
		[Fact]
		public void TheMemberListShowsAnElitesRankAndEachOfflineMembersLastOnline()
		{
			Member(2, 0, 0);
			// Saves the shared server time and pins it to 2000000000 seconds, so each age below is
			// exact. The saved value is restored in finally.
			int now = BattleMgr.V_ServerTime;
			BattleMgr.V_ServerTime = 2000000000;
			// lastOnlineTime is in milliseconds: Ago(20) is (2000000000 - 20) * 1000 =
			// 1999999980000.
			long Ago(int pSeconds) => (2000000000L - pSeconds) * 1000;
			ResGetMemberListMessage members = new ResGetMemberListMessage();
			members.memberList.Add(new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 2 });
			// Two 365-day years plus 5 seconds shows only "2 yr ago". Dan's 3 h 2 min likewise
			// drops its minutes and reads "3 h ago".
			members.memberList.Add(new MemberInfo { playerId = 10004, playerName = "s1.Cid", playerLevel = 25, guildPowerLevel = 3, lastOnlineTime = Ago(2 * 365 * 86400 + 5) });
			members.memberList.Add(new MemberInfo { playerId = 10005, playerName = "s1.Dan", playerLevel = 24, guildPowerLevel = 4, lastOnlineTime = Ago(3 * 3600 + 120) });
			// 45 minutes falls in the 30-60 minute band, which reads "Half an hour ago". 10
			// minutes reads "10 min ago", and 20 seconds "Just now".
			members.memberList.Add(new MemberInfo { playerId = 10006, playerName = "s1.Eve", playerLevel = 23, guildPowerLevel = 4, lastOnlineTime = Ago(45 * 60) });
			members.memberList.Add(new MemberInfo { playerId = 10007, playerName = "s1.Fay", playerLevel = 22, guildPowerLevel = 4, lastOnlineTime = Ago(10 * 60) });
			members.memberList.Add(new MemberInfo { playerId = 10008, playerName = "s1.Gus", playerLevel = 21, guildPowerLevel = 4, lastOnlineTime = Ago(20) });
			BaseWindow win = null;
			try
			{
				// The list is delivered before the window opens, so the Info tab builds its six
				// rows (the player plus five others) from it.
				Deliver(members);
				win = Open<BaseWindow>(EM_WinType.Guild);
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Info/TabBtn");
				Transform grid = win.transform.Find("m_TabBtnList/m_AllTabBtn/Info/TabPanelObj/m_Grid");
				Until(() => grid.childCount == 6);
				Transform[] rows = Enumerable.Range(0, grid.childCount).Select(grid.GetChild).ToArray();
				// Rows are found by shown name rather than by index, since the grid's order is not
				// asserted.
				Func<string, Transform> named = n => Array.Find(rows, r => Text(r, "m_MemberName") == n);
				Assert.Equal("Elite", Text(named("Cid"), "m_Work"));
				Assert.Equal("2 yr ago", Text(named("Cid"), "m_OfflineTime"));
				Assert.Equal("3 h ago", Text(named("Dan"), "m_OfflineTime"));
				Assert.Equal("Half an hour ago", Text(named("Eve"), "m_OfflineTime"));
				Assert.Equal("10 min ago", Text(named("Fay"), "m_OfflineTime"));
				Assert.Equal("Just now", Text(named("Gus"), "m_OfflineTime"));
			}
			finally
			{
				BattleMgr.V_ServerTime = now;
				Leave();
			}
		}
	}
}
