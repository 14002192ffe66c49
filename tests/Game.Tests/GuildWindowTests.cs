using System;
using System.Linq;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.Scence.Battle.Model;
using MU.UI.Guild;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// The guild windows' touches that the prefab binds (Assets/prefabs.txt), each pressed
	/// as the host presses it, with the request it sends or the window it opens.
	/// </summary>
	[Collection("socket")]
	public class GuildWindowTests
	{
		/// <summary>The player 10001 as deputy chief (2) of guild 77 beside Ann the chief and Bo, a member.</summary>
		private static GuildModel Officer()
		{
			LoadShipped("q_systemmessage", "q_guildbanner", "q_global", "q_item", "q_system_screen", "q_red_packet", "q_task_daily", "q_npc", "q_monster", "q_active", "q_banner_tec");
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_GuildConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			GuildModel model = GuildMgr.GetInstance().v_model;
			model.F_ClearUser();
			Deliver(new ResGuildInfoMessage { guildInfo = new GuildInfo { guildId = 77, guildName = "Lions", guildLevel = 2, autoJoinFlag = 1, memberCount = 3, maxMember = 30 } });
			ResGetMemberListMessage members = new ResGetMemberListMessage();
			members.memberList.Add(new MemberInfo { playerId = 10002, playerName = "s1.Ann", playerLevel = 30, guildPowerLevel = 1 });
			members.memberList.Add(new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 2, salaryAvailable = true });
			members.memberList.Add(new MemberInfo { playerId = 10003, playerName = "s1.Bo", playerLevel = 20, guildPowerLevel = 4 });
			Deliver(members);
			return model;
		}

		private static void Leave(params EM_WinType[] pWins)
		{
			UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemTwoAlert);
			Close(pWins);
			GuildModel model = GuildMgr.GetInstance().v_model;
			model.V_GuildId = 0;
			model.F_ClearUser();
		}

		/// <summary>The two-button alert once it is up, with its text.</summary>
		private static BaseAlert Alert(string pText)
		{
			Until(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert) != null);
			Frames(3);
			BaseAlert alert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert);
			Assert.NotNull(alert);
			Assert.Equal(pText, Text(alert, "m_txt_desc"));
			return alert;
		}

		/// <summary>The alert's OK: its answer reaches the caller once it is destroyed, at the frame's end.</summary>
		private static void Sure(BaseAlert pAlert)
		{
			Click(pAlert, "m_btn_sure");
			Frames(2);
		}

		// The list page's join asks to join the touched row's guild (nothing without a row);
		// in a guild its quit asks first (101038 with the guild's name) and sends 730114 on OK.
		[Fact]
		public void TheGuildListJoinsTheTouchedRowsGuildAndQuitsAfterItsAlert()
		{
			LoadShipped("q_systemmessage", "q_global");
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			GuildMgr.GetInstance().v_model.V_GuildId = 0;
			ResGetGuildListMessage list = new ResGetGuildListMessage { page = 1, totalPage = 1 };
			list.guildList.Add(new GuildShortInfo { guildId = 77, guildName = "s1.Lions", presidentName = "s1.Ann", memberCount = 2, maxMember = 30, guildRank = 1 });
			Deliver(list);
			BaseWindow win = Open<BaseWindow>(EM_WinType.Guild);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Join/TabBtn");
				Assert.Empty(SentIds(() => Click(win, "m_TabBtnList/m_AllTabBtn/Join/TabPanelObj/m_OpeateBtn")));
				GuildListItem row = null;
				Until(() => (row = Array.Find(win.transform.Find("m_TabBtnList/m_AllTabBtn/Join/TabPanelObj/m_GuildShowList").GetComponentsInChildren<GuildListItem>(), r => r.V_GuildInfo != null)) != null);
				UICamera.Notify(row.gameObject, "OnClick", null);
				Assert.Equal(77, Sent<ReqApplyJoinGuildMessage>(730105, () => Click(win, "m_TabBtnList/m_AllTabBtn/Join/TabPanelObj/m_OpeateBtn")).guildId);

				Deliver(new ResGuildInfoMessage { guildInfo = new GuildInfo { guildId = 77, guildName = "s1.Lions" } });
				win = Open<BaseWindow>(EM_WinType.Guild);
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Join/TabPanelObj/m_ExitBtn");
				BaseAlert alert = Alert("Leave the guild Lions?\nYour contribution stays with it.");
				Sent<ReqQuitGuildMessage>(730114, () => Sure(alert));
			}
			finally
			{
				Leave(EM_WinType.Guild);
			}
		}

		// An officer's pages: the hall's daily pay (730131), the auto-agree toggle turned off
		// (730104 with 0) and the apply list's window.
		[Fact]
		public void AnOfficerDrawsThePaySwitchesAutoAgreeAndOpensTheApplyList()
		{
			Officer();
			BaseWindow win = Open<BaseWindow>(EM_WinType.Guild);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Build/TabBtn");
				Sent<ReqDrawBannerSalaryMessage>(730131, () => Click(win, "m_TabBtnList/m_AllTabBtn/Build/TabPanelObj/m_GetPay_a"));
				Click(win, "m_TabBtnList/m_AllTabBtn/Info/TabBtn");
				Frames(2);
				Assert.Equal(0, Sent<ReqChangeGuildAutoJoinFlagMessage>(730104, () => Click(win, "m_TabBtnList/m_AllTabBtn/Info/TabPanelObj/m_AutoBtn")).autoJoinFlag);
				Click(win, "m_TabBtnList/m_AllTabBtn/Info/TabPanelObj/m_BtnApplyList");
				WaitFor<BaseWindow>(EM_WinType.GuildApply);
			}
			finally
			{
				Leave(EM_WinType.GuildApply, EM_WinType.Guild);
			}
		}

		// The hall's level-up (730116) of a level-2 guild (q_guildbanner ships level 3);
		// the answer (the guild info at level 3, then 730316) shows the level-up tip and the new level.
		[Fact]
		public void TheHallsLevelUpShowsTheTipAndTheNewLevel()
		{
			Officer();
			BaseWindow hall = Open<BaseWindow>(EM_WinType.GuildHall);
			try
			{
				Assert.Equal("2", Text(hall, "m_GuildLevel"));
				Sent<ReqUpgradeGuildMessage>(730116, () => Click(hall, "m_LevelUpBtn"));
				Deliver(new ResGuildInfoMessage { guildInfo = new GuildInfo { guildId = 77, guildName = "Lions", guildLevel = 3, guildContribution = 1000, autoJoinFlag = 1, memberCount = 3, maxMember = 30 } });
				Deliver(new ResUpgradeGuildMessage { success = 1 });
				Transform effect = null;
				Until(() => (effect = GameObject.Find("GameEnter").transform.Find("AllUIViewRoot/TipsRoot/GuildLevelUpTips(Clone)/m_EffParent/LevelUpEffect")) != null);
				Assert.NotNull(effect);
				Assert.Equal("3", Text(hall, "m_GuildLevel"));
				Assert.Equal("1000/6000", Text(hall, "m_GoldBarText"));
			}
			finally
			{
				UIManager.GetInstance().F_CloseTips(EM_TipsType.GuildLevelUpTips);
				Leave(EM_WinType.GuildHall);
			}
		}

		// The store's quality toggle opens its options; Orange (5) marks the Knight Mail (quality
		// 5), the no-filter options (100) clear it and name the filters (script_GuildText_desc4/5); a row
		// touched in manage mode is chosen, and destroy asks first (162009) and sends the chosen item
		// (730130).
		[Fact]
		public void TheGuildStoreFiltersItsRowsAndDestroysTheManagersChoice()
		{
			Officer();
			ResGSItemInfosMessage infos = new ResGSItemInfosMessage { cellnum = 100 };
			infos.infos.Add(new StoreItemInfo { item = new ItemInfo { itemId = 950001, itemModelId = 6, num = 1 }, donator = "s1.Ann", point = 30 });
			infos.infos.Add(new StoreItemInfo { item = new ItemInfo { itemId = 950002, itemModelId = 2, num = 2 }, donator = "s1.Ann", point = 5 });
			Deliver(infos);
			MU.Base.Guild.StoreInfo mail = GuildMgr.GetInstance().v_model.V_GuildStore.v_StoreItemList.Find(i => i.v_Id == 950001);
			WinGuildStoreView store = Open<WinGuildStoreView>(EM_WinType.WinGuildStore);
			try
			{
				Click(store, "m_QualityToggle");
				Assert.True(store.m_QualityList.activeSelf);
				Click(store, "5");
				Assert.False(store.m_QualityList.activeSelf);
				Assert.Equal("Orange", store.m_QualityText.text);
				Assert.True(mail.v_bSel);
				Click(store, "100");
				Assert.Equal("Filter by quality", store.m_QualityText.text);
				Assert.False(mail.v_bSel);
				Click(store, "m_OrderToggle");
				Click(store, "m_OrderItemList/100");
				Assert.Equal("Any step", store.m_OrderText.text);

				GuildStoreItem row = Array.Find(store.GetComponentsInChildren<GuildStoreItem>(), r => Text(r, "m_ItemName").Contains("Knight Mail"));
				Click(store, "m_DonateUI/m_BtnManager");
				Assert.True(store.m_ManagerUI.activeSelf);
				UICamera.Notify(row.gameObject, "OnClick", null);
				Assert.True(mail.v_bSel);
				Click(store, "m_ManagerUI/m_BtnDestroy");
				BaseAlert alert = Alert("Destroy the selected items? They cannot be recovered.");
				Assert.Equal(new long[] { 950001 }, Sent<ReqDestroyItemMessage>(730130, () => Sure(alert)).itemIdList);

				// A list two items shorter (both gone at once) hides both their rows.
				infos.infos.Clear();
				Deliver(infos);
				Frames(2);
				Assert.Empty(Array.FindAll(store.GetComponentsInChildren<GuildStoreItem>(), r => Text(r, "m_ItemName") != ""));
			}
			finally
			{
				Leave(EM_WinType.WinGuildStore);
			}
		}

		// A store row touched outside manage mode opens its exchange tip, whose
		// exchange button asks for the whole row (730129 with its item id and count): the stack of 2
		// Mana Potions, a bag item, is asked for with its count.
		[Fact]
		public void TheStoreRowsExchangeTipAsksForTheRow()
		{
			Officer();
			ResGSItemInfosMessage infos = new ResGSItemInfosMessage { cellnum = 100 };
			infos.infos.Add(new StoreItemInfo { item = new ItemInfo { itemId = 950002, itemModelId = 2, num = 2 }, donator = "s1.Ann", point = 5 });
			Deliver(infos);
			WinGuildStoreView store = Open<WinGuildStoreView>(EM_WinType.WinGuildStore);
			try
			{
				GuildStoreItem row = Array.Find(store.GetComponentsInChildren<GuildStoreItem>(), r => Text(r, "m_ItemName").Contains("Mana Potion"));
				UICamera.Notify(row.gameObject, "OnClick", null);
				BaseWindow tip = WaitFor<BaseWindow>(EM_WinType.WinEquipItemTip);
				ReqExchangeItemMessage sent = Sent<ReqExchangeItemMessage>(730129, () => Click(tip, "m_BtnExchange"));
				Assert.Equal(950002, sent.itemId);
				Assert.Equal(2, sent.num);
			}
			finally
			{
				Close(EM_WinType.WinEquipItemTip);
				Leave(EM_WinType.WinGuildStore);
			}
		}

		// A member whose guild and own member info came at load (730302, 730342), before
		// any member list, is taken by the cross-server alliance page's look to the guild window, not
		// told to join a guild first (220066); another member's info (Ann's) is not taken as the user's.
		[Fact]
		public void AMembersOwnInfoAtLoadLetsTheAlliancePagesLookOpenTheGuild()
		{
			LoadShipped("q_systemmessage", "q_guildbanner", "q_global");
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_GuildConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			GuildMgr.GetInstance().v_model.F_ClearUser();
			Deliver(new ResGuildInfoMessage { guildInfo = new GuildInfo { guildId = 77, guildName = "Lions", guildLevel = 2, memberCount = 2, maxMember = 30 } });
			Deliver(new ResMemberInfoChangedMessage { memberInfo = new MemberInfo { playerId = 10002, playerName = "s1.Ann", playerLevel = 30, guildPowerLevel = 1 } });
			BaseWindow cross = Open<BaseWindow>(EM_WinType.WinCrossServer);
			try
			{
				PanelAllianceTwo page = cross.GetComponentInChildren<PanelAllianceTwo>(true);
				LadderPagesTests.ShowTab(cross, "Alliance");
				Deliver(new ResCrossGuildWarGuildPanelMessage());
				Until(() => page.gameObject.activeInHierarchy);
				Frames(2);
				Click(page, "m_LookAlianceBtn");
				Assert.True(Shown("Join a guild first"));
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.Guild));
				Deliver(new ResMemberInfoChangedMessage { memberInfo = new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 4 } });
				Click(page, "m_LookAlianceBtn");
				WaitFor<BaseWindow>(EM_WinType.Guild);
			}
			finally
			{
				UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
				Leave(EM_WinType.Guild, EM_WinType.WinCrossServer);
			}
		}

		// The guild task window's give up (120209) and double reward (120206, 20 gold) go out
		// after their alerts, with the task's id.
		[Fact]
		public void TheGuildTasksGiveUpAndDoubleRewardAskFirst()
		{
			Officer();
			Deliver(new ResGoldChangeMessage { gold = 500 });
			ResTaskListMessage tasks = new ResTaskListMessage { bannerRing = 1, bannerTaskAcceptedCount = 1 };
			tasks.dailyTask.Add(new DailyTaskInfo { type = MU.Scence.Battle.Logic.TaskNetLogic.GuildType, taskModelId = 60001, quickFinishCost = 20 });
			Deliver(tasks);
			BaseWindow win = Open<BaseWindow>(EM_WinType.GuildTask);
			try
			{
				Click(win, "m_ButtonList/Btn4");
				Assert.Equal(60001, Sent<ReqGiveUpTaskMessage>(120209, () => Sure(Alert("Give up this task?"))).taskId);
				Click(win, "m_ButtonList/Btn0");
				BaseAlert alert = Alert("Finish the guild task at once for double rewards? It costs 20 gold or 20 bound gold.");
				Assert.Equal(60001, Sent<ReqQuickFinishMessage>(120206, () => Sure(alert)).taskId);
			}
			finally
			{
				MU.Task.TaskMgr.GetInstance().v_model.F_Clear();
				Leave(EM_WinType.GuildTask);
			}
		}

		// The member's red packet: a listed packet (730367) opens WinGuildPacketInfo, whose
		// cover asks to open it (730136 with its id); the server's result (730368) shows the takers under the
		// packet (Bo's 6 with the best-share mark, the player's own 4) and the player's share. The amount's
		// keyboard sets the amount typed.
		[Fact]
		public void AListedRedPacketOpensAndListsItsTakersAndTheAmountTakesTheKeyboardsNumber()
		{
			Officer();
			Deliver(new ResAllOpenFunctionMessage { functionIds = new System.Collections.Generic.List<int> { (int)EM_QFunction.GuildPacket } });
			ResRadPacketInfoListMessage packets = new ResRadPacketInfoListMessage();
			RedpacketInfo packet = new RedpacketInfo { id = 880001, typeId = 999, ownerPlayerId = 10002, ownerPlayerName = "s1.Ann", ownerPlayerJob = 102, ownerGuildId = 77, handOutNum = 2, message = "Happy hunting", total = 10 };
			packets.infos.Add(packet);
			Deliver(packets);
			BaseWindow list = Open<BaseWindow>(EM_WinType.WinGuildPacket);
			try
			{
				GuildPacketItem row = null;
				Until(() => (row = Array.Find(list.GetComponentsInChildren<GuildPacketItem>(), r => Text(r, "m_Title") == "Happy hunting")) != null);
				Click(row, "m_BtnOpen");
				BaseWindow info = WaitFor<BaseWindow>(EM_WinType.WinGuildPacketInfo);
				Assert.Equal("Ann", Text(info, "m_PacketOpen/m_PlayerName"));
				Assert.Equal(880001, Sent<ReqOpenRedPacketMessage>(730136, () => Click(info, "m_PacketOpen/m_BtnOpen")).id);
				packet.state = 1;
				packet.openedPlayerList.Add(new PlayerInfoforRedPacket { playerId = 10003, name = "s1.Bo", job = 101, money = 6, isBest = 1 });
				packet.openedPlayerList.Add(new PlayerInfoforRedPacket { playerId = 10001, name = "s1.Hero", job = 101, money = 4 });
				Deliver(new ResOpenRadPacketResultMessage { money = 4, info = packet });
				Frames(2);
				Transform grid = info.transform.Find("m_PacketInfo/m_Grid");
				Assert.Equal(2, grid.childCount);
				Assert.Equal(new[] { "Bo", "6" }, new[] { Text(grid.GetChild(0), "m_PlayerName"), Text(grid.GetChild(0), "m_Num") });
				Assert.Equal(new[] { "Hero", "4" }, new[] { Text(grid.GetChild(1), "m_PlayerName"), Text(grid.GetChild(1), "m_Num") });
				Assert.True(grid.GetChild(0).Find("m_Optimal").gameObject.activeSelf);
				Assert.False(grid.GetChild(1).Find("m_Optimal").gameObject.activeSelf);
				Assert.Equal("All 2 shares taken of 10 diamonds", Text(info, "m_PacketInfo/m_PacketInfo"));
				Assert.Equal("4", Text(info, "m_PacketInfo/m_Num"));

				Deliver(new ResGoldChangeMessage { gold = 500 });
				Deliver(new ResRadPacketExtraInfoMessage { credit = 700 });
				BaseWindow send = Open<BaseWindow>(EM_WinType.WinGuildPlayerPacketSend);
				Click(send, "m_txt_price");
				Until(() => send.GetComponentInChildren<MU.UI.KeyBoard>() != null);
				Frames(2);
				MU.UI.KeyBoard keys = send.GetComponentInChildren<MU.UI.KeyBoard>();
				Click(keys, "m_Btn5");
				Click(keys, "m_BtnOk");
				Frames(2);
				Assert.Equal("5", Text(send, "m_txt_price"));
			}
			finally
			{
				Close(EM_WinType.WinGuildPlayerPacketSend, EM_WinType.WinGuildPacketInfo);
				Leave(EM_WinType.WinGuildPacket);
			}
		}

		// The member page's row template, which GuildBaseView copies and never switches on, stays
		// off screen while its copies show, one a member.
		[Fact]
		public void TheMemberPageShowsARowAMemberAndNotItsTemplate()
		{
			Officer();
			BaseWindow win = Open<BaseWindow>(EM_WinType.Guild);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Info/TabBtn");
				Func<string[]> shown = () => win.GetComponentsInChildren<GuildMemberItem>(true).Where(r => r.gameObject.activeInHierarchy).Select(r => Text(r, "m_MemberName")).OrderBy(n => n).ToArray();
				Until(() => shown().Length >= 3);
				Assert.Equal(new[] { "Ann", "Bo", "Hero" }, shown());
			}
			finally
			{
				Leave(EM_WinType.Guild);
			}
		}

		// The member menu's rank change opens WinGuildChange with the deputy chief's options; OK
		// with no rank chosen sends nothing, the elite toggle and OK send the member
		// and rank 3 (730111).
		[Fact]
		public void TheRankChangeSendsTheToggledRank()
		{
			Officer();
			BaseWindow win = Open<BaseWindow>(EM_WinType.Guild);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Info/TabBtn");
				GuildMemberItem bo = null;
				Until(() => (bo = Array.Find(win.GetComponentsInChildren<GuildMemberItem>(), r => Text(r, "m_MemberName") == "Bo")) != null);
				UICamera.Notify(bo.gameObject, "OnClick", null);
				Click(win, "m_TabBtnList/m_AllTabBtn/Info/TabPanelObj/m_OperateView/m_ChangeBtn");
				BaseWindow change = WaitFor<BaseWindow>(EM_WinType.GuildChange);
				Assert.True(change.transform.Find("m_DeputyChiefUI").gameObject.activeSelf);
				Assert.DoesNotContain(730111, SentIds(() => Click(change, "m_BtnOk")));
				Click(change, "m_DeputyChiefUI/EliteToggle");
				ReqChangeGuildPowerLevelMessage sent = Sent<ReqChangeGuildPowerLevelMessage>(730111, () => Click(change, "m_BtnOk"));
				Assert.Equal(10003, sent.playerId);
				Assert.Equal(3, sent.newPowerLevel);
			}
			finally
			{
				Leave(EM_WinType.GuildChange, EM_WinType.Guild);
			}
		}

		// A chief handing his rank over (the chief toggle) is asked first
		// (v_QueRenZhuanRangZhiWei); OK sends the member and rank 1 (730111).
		[Fact]
		public void TheChiefsRankIsHandedOverAfterItsAlert()
		{
			Officer();
			Deliver(new ResMemberInfoChangedMessage { memberInfo = new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 1 } });
			BaseWindow win = Open<BaseWindow>(EM_WinType.Guild);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Info/TabBtn");
				GuildMemberItem bo = null;
				Until(() => (bo = Array.Find(win.GetComponentsInChildren<GuildMemberItem>(), r => Text(r, "m_MemberName") == "Bo")) != null);
				UICamera.Notify(bo.gameObject, "OnClick", null);
				Click(win, "m_TabBtnList/m_AllTabBtn/Info/TabPanelObj/m_OperateView/m_ChangeBtn");
				BaseWindow change = WaitFor<BaseWindow>(EM_WinType.GuildChange);
				Click(change, "m_ChiefUI/ChiefToggle");
				Click(change, "m_BtnOk");
				BaseAlert alert = Alert("Hand the chief's rank over to this member? You will no longer lead the guild.");
				ReqChangeGuildPowerLevelMessage sent = Sent<ReqChangeGuildPowerLevelMessage>(730111, () => Sure(alert));
				Assert.Equal(10003, sent.playerId);
				Assert.Equal(1, sent.newPowerLevel);
			}
			finally
			{
				Leave(EM_WinType.GuildChange, EM_WinType.Guild);
			}
		}

		// The guild boss window donates the food item of q_global 508 (730122) and starts the
		// challenge after its alert (101095 with q_global 570's food, 730124).
		[Fact]
		public void TheGuildBossTakesFoodAndStartsAfterItsAlert()
		{
			Officer();
			Deliver(new ResBannerBossInfoMessage { monsterModelId = 3001, bossName = "Wolf", feedStock = 50, maxWeekBossCount = 2, currentBossHp = 300, canStartDungeon = true });
			BaseWindow boss = Open<BaseWindow>(EM_WinType.GuildBoss);
			try
			{
				Assert.Equal(2, Sent<ReqSubmitFeedMessage>(730122, () => Click(boss, "m_BtnDonate")).modelId);
				Click(boss, "m_StartDareButton");
				BaseAlert alert = Alert("Start the guild boss challenge? It takes 30 food.");
				Sent<ReqStartBannerDungeonMessage>(730124, () => Sure(alert));
			}
			finally
			{
				Leave(EM_WinType.GuildBoss);
			}
		}

		// With the boss dungeon open (730321 dungeonOpen 1) the window shows the join
		// button and the challenge under way instead of the start; join asks to enter (730124) and
		// closes the boss window.
		[Fact]
		public void AnOpenGuildBossDungeonIsJoinedWithTheJoinButton()
		{
			Officer();
			Deliver(new ResBannerBossInfoMessage { monsterModelId = 3001, bossName = "Wolf", feedStock = 10, weekBossCount = 1, maxWeekBossCount = 2, currentBossHp = 300, dungeonOpen = 1 });
			BaseWindow boss = Open<BaseWindow>(EM_WinType.GuildBoss);
			try
			{
				Assert.False(boss.transform.Find("m_StartDareButton").gameObject.activeSelf);
				Until(() => Text(boss, "m_DareTime") != string.Empty);
				Assert.Equal("Challenge under way 00:00:00", Text(boss, "m_DareTime"));
				Sent<ReqStartBannerDungeonMessage>(730124, () => Click(boss, "m_JoinDareButton"));
				Frames(2);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.GuildBoss));
			}
			finally
			{
				Leave(EM_WinType.GuildBoss);
			}
		}

		// The boss start is refused, nothing sent, with the text of the first check
		// that fails: no challenge can start now (101104), the week's challenges used (101060), too
		// little food (design_guild_v_ZhanMengShouLiangBuZu), and a member may not start (101059).
		[Fact]
		public void TheGuildBossStartIsRefusedWithItsReason()
		{
			Officer();
			Deliver(new ResBannerBossInfoMessage { monsterModelId = 3001, bossName = "Wolf", feedStock = 50, maxWeekBossCount = 2, currentBossHp = 300 });
			BaseWindow boss = Open<BaseWindow>(EM_WinType.GuildBoss);
			try
			{
				Assert.Empty(SentIds(() => Click(boss, "m_StartDareButton")));
				Assert.True(Shown("The guild boss cannot be challenged now"));
				Deliver(new ResBannerBossInfoMessage { monsterModelId = 3001, bossName = "Wolf", feedStock = 50, weekBossCount = 2, maxWeekBossCount = 2, currentBossHp = 300, canStartDungeon = true });
				Assert.Empty(SentIds(() => Click(boss, "m_StartDareButton")));
				Assert.True(Shown("No guild boss challenges are left this week"));
				Deliver(new ResBannerBossInfoMessage { monsterModelId = 3001, bossName = "Wolf", feedStock = 10, maxWeekBossCount = 2, currentBossHp = 300, canStartDungeon = true });
				Assert.Empty(SentIds(() => Click(boss, "m_StartDareButton")));
				Assert.True(Shown("Not enough food in the guild's stock. Donate food first!"));
				Deliver(new ResMemberInfoChangedMessage { memberInfo = new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 4 } });
				Assert.Empty(SentIds(() => Click(boss, "m_StartDareButton")));
				Assert.True(Shown("Only the chief and the deputy chief can start the challenge"));
			}
			finally
			{
				UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
				Leave(EM_WinType.GuildBoss);
			}
		}

		// A member (power level 4) is refused the officers' touches with their texts:
		// the apply list (101085), the store's manage mode (162006) and the hall's level-up (101039,
		// nothing sent).
		[Fact]
		public void AMemberIsRefusedTheApplyListAndTheStoresManageMode()
		{
			Officer();
			Deliver(new ResMemberInfoChangedMessage { memberInfo = new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 4 } });
			BaseWindow win = Open<BaseWindow>(EM_WinType.Guild);
			try
			{
				BaseWindow hall = Open<BaseWindow>(EM_WinType.GuildHall);
				Assert.Empty(SentIds(() => Click(hall, "m_LevelUpBtn")));
				Assert.True(Shown("Only the chief and the deputy chief can level up the guild"));
				Close(EM_WinType.GuildHall);
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Info/TabBtn");
				Click(win, "m_TabBtnList/m_AllTabBtn/Info/TabPanelObj/m_BtnApplyList");
				Assert.True(Shown("Only the chief and the deputy chief can do this"));
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.GuildApply));
				WinGuildStoreView store = Open<WinGuildStoreView>(EM_WinType.WinGuildStore);
				Click(store, "m_DonateUI/m_BtnManager");
				Assert.True(Shown("Only the chief and the deputy chief can manage the store"));
				Assert.False(store.m_ManagerUI.activeSelf);
			}
			finally
			{
				UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
				Leave(EM_WinType.WinGuildStore, EM_WinType.Guild);
			}
		}

		// A server notice (109120) shows its q_systemmessage text with its values as a tip
		// (the store's exchange refused: 162005 with the item's points); a notice that q_global 928 lists
		// is kept for the one-button alert instead, and closing the alert over the out-of-jail notice
		// (q_global 929) sends its transfer (101206 with the transfer id of 929).
		[Fact]
		public void AServersNoticeShowsItsTextAndAListedOneWaitsInTheAlert()
		{
			Officer();
			UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
			try
			{
				SystemNoticeMessage notice = new SystemNoticeMessage { messageId = 162005 };
				notice.values.Add("30");
				Deliver(notice);
				Assert.True(Shown("Not enough donate points: this item takes 30"));
				LoadTables(Shipped("q_systemmessage"), Shipped("q_global").Concat(new[] { "928\t0\t101104|162006", "929\t162006\t7" }).ToArray());
				DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
				DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
				Deliver(new SystemNoticeMessage { messageId = 162006 });
				Until(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemOneAlert) != null);
				Frames(3);
				BaseAlert alert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemOneAlert);
				Assert.Equal("Only the chief and the deputy chief can manage the store", Text(alert, "m_txt_desc"));
				Assert.Equal(7, Sent<ReqChangeMapByMoveMessage>(101206, () => { Click(alert, "m_btn_sure"); Frames(2); }).tranId);
			}
			finally
			{
				UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemOneAlert);
				UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
				Leave();
			}
		}

		// The cross guild war's rewards (117205, the answer to the alliance page's reward
		// button) open the award window with a row a reward and a row a member with the rank's text; the
		// deputy's OK is refused (220048, nothing sent), the chief's hands the touched
		// reward to the touched member (117005).
		[Fact]
		public void TheAllianceWarsRewardsAreHandedToTheTouchedMember()
		{
			Officer();
			ResCrossGuildAwardsDeliveringPanelMessage awards = new ResCrossGuildAwardsDeliveringPanelMessage();
			awards.awards.Add(new ItemInfo { itemId = 960001, itemModelId = 6, num = 1 });
			awards.awards.Add(new ItemInfo { itemId = 960002, itemModelId = 2, num = 2 });
			awards.memberInfoList.Add(new ShortMemberInfo { playerId = 10002, playerName = "s1.Ann", powerLevel = 2 });
			awards.memberInfoList.Add(new ShortMemberInfo { playerId = 10003, playerName = "s1.Bo", powerLevel = 4 });
			try
			{
				Deliver(awards);
				BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinGuildAlliancefightAwardAllot);
				Assert.Equal("Mana Potion", Text(win, "960002/Lbl_ItemName"));
				Assert.Equal("Deputy chief", Text(win, "10002/Lbl_Target (1)"));
				Assert.Equal("Member", Text(win, "10003/Lbl_Target (1)"));
				Click(win, "960002");
				Click(win, "10003");
				Assert.Empty(SentIds(() => Click(win, "m_BtnOK")));
				Assert.True(Shown("Only the chief can hand out the rewards"));
				Deliver(new ResMemberInfoChangedMessage { memberInfo = new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 1 } });
				ReqCrossGuildDeliverAwardsMessage sent = Sent<ReqCrossGuildDeliverAwardsMessage>(117005, () => Click(win, "m_BtnOK"));
				Assert.Equal(960002, sent.rewardId);
				Assert.Equal(10003, sent.playerId);
			}
			finally
			{
				UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
				Leave(EM_WinType.WinGuildAlliancefightAwardAllot);
			}
		}

		// The study window lists the shipped skills (q_banner_tec); Vitality, learned at level 1
		// (730373, the answer to the window's 730119), shows its next level and its study button asks for it (730120 with type 1); the
		// Guard tab shows Guard, not learned, whose study button asks to learn it (type 2).
		[Fact]
		public void TheStudyWindowsTabsShowTheirSkillsAndStudyTheShownOne()
		{
			Officer();
			ResGuildTecNewMessage tecs = new ResGuildTecNewMessage();
			tecs.infos.Add(new GuildTecInfo { skillId = 101, attributeMin = 100, attributeMax = 100 });
			BaseWindow study = Open<BaseWindow>(EM_WinType.WinGuildStudy);
			try
			{
				Deliver(tecs);
				Assert.Equal("Vitality1 level", Text(study, "m_SkillName"));
				Assert.Equal(1, Sent<ReqStudyGuildTecMessage>(730120, () => Click(study, "m_StudyBtn")).guildSkillType);
				Click(study, "m_StudyTecList/Defense");
				Assert.Equal("Guard1 level", Text(study, "m_SkillName"));
				Assert.Equal(2, Sent<ReqStudyGuildTecMessage>(730120, () => Click(study, "m_StudyBtn")).guildSkillType);
			}
			finally
			{
				Leave(EM_WinType.WinGuildStudy);
			}
		}

		// The study window's other five tabs show their shipped skills (q_banner_tec types
		// 3-7) with their texts, Might's study asks for type 3; for a level-12 player Elemental Ward
		// (player level 30) reads its level (design_Guild_LearnLevel) and its study is refused (101110).
		[Fact]
		public void TheStudyWindowsOtherTabsShowTheirSkillsAndRefuseOneAboveThePlayersLevel()
		{
			Officer();
			Deliver(new ResPlayerLevelUpMessage { personId = 10001, currentLevel = 12 });
			BaseWindow study = Open<BaseWindow>(EM_WinType.WinGuildStudy);
			try
			{
				Click(study, "m_StudyTecList/Attack");
				Assert.Equal("Might1 level", Text(study, "m_SkillName"));
				Assert.Equal("[e2be6e]Current base attack [-][fffffe]0-0[-]", Text(study, "m_BaseInfo"));
				Assert.Equal(3, Sent<ReqStudyGuildTecMessage>(730120, () => Click(study, "m_StudyBtn")).guildSkillType);
				Click(study, "m_StudyTecList/Dodge");
				Assert.Equal("Agility1 level", Text(study, "m_SkillName"));
				Click(study, "m_StudyTecList/Hit");
				Assert.Equal("Precision1 level", Text(study, "m_SkillName"));
				Click(study, "m_StudyTecList/ElemAttack");
				Assert.Equal("Elemental Fury1 level", Text(study, "m_SkillName"));
				Click(study, "m_StudyTecList/ElemDefense");
				Assert.Equal("Elemental Ward1 level", Text(study, "m_SkillName"));
				Assert.Equal("Learn at level 30", Text(study, "m_LastAdd_Next"));
				Assert.Empty(SentIds(() => Click(study, "m_StudyBtn")));
				Assert.True(Shown("Your level is too low to learn this skill"));
			}
			finally
			{
				UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
				Leave(EM_WinType.WinGuildStudy);
			}
		}

		// For a level-12 player the unlearned Vitality (q_banner_tec 101: player level 10; its next level,
		// 102, asks for 20) is learned from its own row: its study asks for it (730120 with type 1), no level text.
		[Fact]
		public void AnUnlearnedSkillIsLearnedAtItsOwnRowsPlayerLevel()
		{
			Officer();
			Deliver(new ResPlayerLevelUpMessage { personId = 10001, currentLevel = 12 });
			BaseWindow study = Open<BaseWindow>(EM_WinType.WinGuildStudy);
			try
			{
				Assert.Equal("Vitality1 level", Text(study, "m_SkillName"));
				Assert.NotEqual("Learn at level 10", Text(study, "m_LastAdd_Next"));
				Assert.Equal(1, Sent<ReqStudyGuildTecMessage>(730120, () => Click(study, "m_StudyBtn")).guildSkillType);
			}
			finally
			{
				UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
				Leave(EM_WinType.WinGuildStudy);
			}
		}

		// A member's talk button chooses him (the mail window's private page selects him), and
		// the chat window's private line goes to his id (111201); once the guild chat button has
		// cleared that choice (its name emptied, his id kept) the private channel sends nothing.
		[Fact]
		public void ThePrivateChannelSendsToTheMemberTalkedToUntilTheChoiceIsCleared()
		{
			Officer();
			MU.UI.Chat.ChatManager.GetInstance().V_ChatModel.m_ChatPrivateName = string.Empty;
			BaseWindow win = Open<BaseWindow>(EM_WinType.Guild);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Info/TabBtn");
				GuildMemberItem ann = null;
				Until(() => (ann = Array.Find(win.GetComponentsInChildren<GuildMemberItem>(), r => Text(r, "m_MemberName") == "Ann")) != null);
				UICamera.Notify(ann.gameObject, "OnClick", null);
				Click(win, "m_TabBtnList/m_AllTabBtn/Info/TabPanelObj/m_OperateView/m_TalkBtn");
				BaseWindow mail = WaitFor<BaseWindow>(EM_WinType.WinMail);
				Until(() => Text(mail, "m_TabBtnList/m_AllTabBtn/Relation/TabPanelObj/m_ChatTitle") == "Talking with Ann");
				Assert.Equal("Talking with Ann", Text(mail, "m_TabBtnList/m_AllTabBtn/Relation/TabPanelObj/m_ChatTitle"));
				Close(EM_WinType.WinMail, EM_WinType.Guild);

				BaseWindow chat = Open<BaseWindow>(EM_WinType.WinChat);
				Click(chat, "m_ChatPanel/m_PrivateBtn");
				chat.transform.Find("m_ChatPanel/m_Input").GetComponent<UIInput>().value = "hello Ann";
				Assert.Equal(10002, Sent<ChatRequestMessage>(111201, () => Click(chat, "m_ChatPanel/m_SendBtn")).targetPlayerId);
				Close(EM_WinType.WinChat);

				win = Open<BaseWindow>(EM_WinType.Guild);
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Info/TabPanelObj/m_BtnGuildChat");
				chat = WaitFor<BaseWindow>(EM_WinType.WinChat);
				Click(chat, "m_ChatPanel/m_PrivateBtn");
				chat.transform.Find("m_ChatPanel/m_Input").GetComponent<UIInput>().value = "anyone there";
				Assert.Empty(SentIds(() => Click(chat, "m_ChatPanel/m_SendBtn")));
			}
			finally
			{
				MU.UI.Chat.ChatManager.GetInstance().V_ChatModel.m_ChatPrivateName = string.Empty;
				Leave(EM_WinType.WinChat, EM_WinType.WinMail, EM_WinType.Guild);
			}
		}

		// The apply list copies its row template for each applicant (730348), shows each copy and
		// gives it the list's scroll view (the row carries a UIDragScrollView): one row an applicant.
		[Fact]
		public void TheApplyListShowsARowForEachApplicant()
		{
			Officer();
			ResApproveApplyMessage list = new ResApproveApplyMessage();
			list.applyList.Add(new ApplyInfo { applyId = 1, playerId = 10077, playerName = "s1.Cora", playerLevel = 33 });
			list.applyList.Add(new ApplyInfo { applyId = 2, playerId = 10078, playerName = "s1.Dax", playerLevel = 41 });
			Deliver(list);
			BaseWindow win = Open<BaseWindow>(EM_WinType.GuildApply);
			try
			{
				Assert.Equal("Cora", Text(win, "m_Grid/Item0/m_ApplyName"));
				Assert.Equal("41", Text(win, "m_Grid/Item1/m_ApplyLevel"));
				Assert.Equal(2, win.transform.Find("m_Grid").childCount);
			}
			finally
			{
				Leave(EM_WinType.GuildApply);
			}
		}
	}
}
