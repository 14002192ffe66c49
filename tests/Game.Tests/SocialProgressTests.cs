using System;
using System.Collections.Generic;
using System.Threading;
using Core.Panel;
using Core.Timer;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.Task;
using MU.UI;
using MU.UI.Guild;
using MU.UI.Mail;
using MU.UI.Relation;
using MU.UI.Soul;
using MU.UI.activity;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Social and progression jobs, through the windows' placeholder prefabs: a joined
	/// guild's members, the function-open popup and the guide it leads to, the relation counts, a
	/// mail's attachment, the guild refusals' texts and the national day's way to the welfare hall.
	/// </summary>
	[Collection("socket")]
	public class SocialProgressTests
	{
		/// <summary>Runs frames until the window is open (its prefab loads over a few frames).</summary>
		private static BaseWindow Opened(EM_WinType pType)
		{
			BaseWindow win = null;
			for (int i = 0; i < 40 && win == null; i++)
			{
				Frames(1);
				win = UIManager.GetInstance().F_GetWindowByType(pType);
			}
			Assert.NotNull(win);
			Frames(3);
			return win;
		}


		private static string Label(Component pRoot, string pPath)
		{
			Transform t = pRoot.transform.Find(pPath);
			Assert.True(t != null, pPath);
			return t.GetComponent<UILabel>().text;
		}

		private static void Close(EM_WinType pType)
		{
			UIManager.GetInstance().F_CloseWin(pType);
			Frames(2);
		}

		// A player already in a guild (the guild info, no member list) opens the guild window: its
		// member page asks for the members (730103) and lists the server's answer (730303).
		[Fact]
		public void AJoinedGuildsMemberPageAsksForTheMembersAndListsThem()
		{
			GrowthActivityJobTests.EnterAs(10001);
			GuildModel model = GuildMgr.GetInstance().v_model;
			model.F_ClearUser();
			Deliver(new ResGuildInfoMessage { guildInfo = new GuildInfo { guildId = 77, guildName = "Lions", memberCount = 2, maxMember = 30 } });
			try
			{
				BaseWindow win = null;
				Support.Sent<ReqGetMemberListMessage>(730103, () =>
				{
					UIManager.GetInstance().F_ShowWin(EM_WinType.Guild, false, null);
					win = Opened(EM_WinType.Guild);
					Until(() => win.V_IsEffectFinish);
					Click(win, "m_TabBtnList/m_AllTabBtn/Info/TabBtn");
					Frames(2);
				});
				ResGetMemberListMessage members = new ResGetMemberListMessage();
				members.memberList.Add(new MemberInfo { playerId = 10002, playerName = "s1.Ann", playerLevel = 30, guildPowerLevel = 1 });
				members.memberList.Add(new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 4 });
				Deliver(members);
				Frames(2);

				GuildBaseView page = win.GetComponentInChildren<GuildBaseView>(true);
				Assert.Equal("2/30", Label(page, "m_GuildPeopleNum"));
				List<string> names = new List<string>();
				foreach (GuildMemberItem row in page.transform.Find("m_Grid").GetComponentsInChildren<GuildMemberItem>())
				{
					names.Add(row.transform.Find("m_MemberName").GetComponent<UILabel>().text);
				}
				Assert.Equal(2, names.Count);
				Assert.Contains("Ann", names);
				Assert.Equal("s1.Hero", model.V_UserInfo.V_Info.playerName);
			}
			finally
			{
				Close(EM_WinType.Guild);
				model.V_GuildId = 0;
				model.F_ClearUser();
			}
		}

		// The member list is asked for once it is needed: a member who joins before it came is not
		// kept on its own (the fetched list holds him), and leaving the guild forgets the list.
		[Fact]
		public void TheMemberListComesWholeAndIsForgottenOnLeaving()
		{
			GuildModel model = GuildMgr.GetInstance().v_model;
			model.F_ClearUser();
			Deliver(new ResMemberJoinMessage { memberInfo = new MemberInfo { playerId = 10002, playerName = "s1.Ann" } });
			Assert.Null(model.V_MemberList);

			ResGetMemberListMessage members = new ResGetMemberListMessage();
			members.memberList.Add(new MemberInfo { playerId = 10002, playerName = "s1.Ann" });
			Deliver(members);
			Deliver(new ResMemberJoinMessage { memberInfo = new MemberInfo { playerId = 10003, playerName = "s1.Bo" } });
			Assert.Equal(2, model.V_MemberList.Count);

			model.F_ClearUser();
			Assert.Null(model.V_MemberList);
		}

		private const string ACTIVE_HEADER = "q_id:int\tq_function:int\tq_name:str\tq_function_list:str\tq_icon:str\tq_type:int\tq_key:str\tq_visible:int\tq_is_show:int\tq_area:str\tq_delaytime:int";

		// Two functions open one after the other: the click on the first popup flies its icon, the
		// tween's end (OnMoveFinish, wired in the prefab) raises FunctionOpen, whose guide points at
		// the tower button (guide 23, as PanelActivityIcon marks it) unsaved, and closes the popup;
		// the next function then gets a popup of its own.
		[Fact]
		public void TheFunctionPopupClosesWhenItsIconHasFlownAndTheNextGetsItsOwn()
		{
			Support.LoadTables(Shipped("q_global"), Shipped("q_active_gesture"), new[] { "q_active", ACTIVE_HEADER,
				"3\t" + (int)EM_QFunction.RunTowner + "\tTower\t" + (int)EM_FunctionType.Btn_Tower + "\ticon_tower\t0\t\t0\t1\tm_BtnRune\t0",
				"2\t" + (int)EM_QFunction.GuildTask + "\tGuild Task\t0\ticon_guildtask\t0\t160\t0\t1\t\t0" });
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_GuideConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SettingConfigDB.F_SetServerSaveInfo(EM_ServerSaveType.GuideRecord, string.Empty);
			GuideMgr.GetInstance().V_Model.F_ClearAllGuide();
			GrowthActivityJobTests.EnterAs(10001);
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			GameObject main = new GameObject("FunctionOpenMain");
			main.AddComponent<FunctioOpenMainView>();
			GameObject tower = new GameObject("fore");
			tower.AddComponent<UIGuideView>().V_GuildId.Add(23);
			FunctionOpenModel model = FunctionOpenMgr.GetInstance().V_Model;
			model.F_RemoveOpenFunction(EM_QFunction.RunTowner, false);
			model.F_RemoveOpenFunction(EM_QFunction.GuildTask, false);
			try
			{
				Frames(1);
				Deliver(new ResOpenFunctionMessage { functionId = (int)EM_QFunction.RunTowner });
				Assert.True(model.F_IsFunctionOpen(EM_FunctionType.Btn_Tower));
				TimerHeap.Tick();
				WinFunctionOpen win = (WinFunctionOpen)Opened(EM_WinType.WinFunctionOpen);
				Assert.Equal("icon_tower", win.transform.Find("m_Icon").GetComponent<UISprite>().spriteName);

				UICamera.Notify(win.gameObject, "OnClick", null);
				// The icon flies for 1.5 s (the popup's own timers run until 1.8 s).
				DateTime end = DateTime.Now.AddSeconds(2.2);
				while (DateTime.Now < end)
				{
					Frames(1);
					TimerHeap.Tick();
					Thread.Sleep(10);
				}
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinFunctionOpen));
				Assert.NotNull(tower.GetComponentInChildren<UISignGuideView>());
				Assert.False(GuideMgr.GetInstance().F_IsGuideObsolete(EM_GuideType.Tower));

				Deliver(new ResOpenFunctionMessage { functionId = (int)EM_QFunction.GuildTask });
				TimerHeap.Tick();
				win = (WinFunctionOpen)Opened(EM_WinType.WinFunctionOpen);
				Assert.Equal("icon_guildtask", win.transform.Find("m_Icon").GetComponent<UISprite>().spriteName);
			}
			finally
			{
				Close(EM_WinType.WinFunctionOpen);
				UnityEngine.Object.Destroy(main);
				UnityEngine.Object.Destroy(tower);
				Frames(2);
			}
		}

		// A guide a task row hides (as TaskLeadItem does whenever its marker goes) is kept to be
		// shown; one the player finishes is saved (ReqSaveGuides 120217) and shows no more.
		[Fact]
		public void AGuideIsSavedOnlyWhenTheCallerSaysItIsFinished()
		{
			DBMgr.GetInstance().V_SettingConfigDB.F_SetServerSaveInfo(EM_ServerSaveType.GuideRecord, string.Empty);
			GuideMgr.GetInstance().V_Model.F_ClearAllGuide();
			GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.FirstTaskMonsterChange);
			Assert.False(GuideMgr.GetInstance().F_IsGuideObsolete(EM_GuideType.FirstTaskMonsterChange));

			ReqSaveGuidesMessage save = Support.Sent<ReqSaveGuidesMessage>(120217,
				() => GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.FirstTaskMonsterChange, true));
			Assert.Equal((int)EM_GuideType.FirstTaskMonsterChange, save.guide);
			Assert.True(GuideMgr.GetInstance().F_IsGuideObsolete(EM_GuideType.FirstTaskMonsterChange));

			DBMgr.GetInstance().V_SettingConfigDB.F_SetServerSaveInfo(EM_ServerSaveType.GuideRecord, string.Empty);
			GuideMgr.GetInstance().V_Model.F_ClearAllGuide();
		}

		private static RelationInfo Relation(int pType, long pId, string pName)
		{
			return new RelationInfo { type = (byte)pType, playerId = pId, playerName = pName, level = 30, onlineStatus = 1, serverName = "s1" };
		}

		// The relation page of the mail window (its tab 11, which GuildOperateView.F_Talk opens): each
		// list reads its own relation type, so the friend and enemy counts match their rows.
		[Fact]
		public void EachRelationListCountsItsOwnRows()
		{
			Support.Scene();
			ResRelationDataMessage data = new ResRelationDataMessage { updateTime = 1 };
			data.friend.Add(Relation(1, 10002, "s1.Ann"));
			data.enermy.Add(Relation(2, 10009, "s1.Brute"));
			data.enermy.Add(Relation(2, 10010, "s1.Crow"));
			Deliver(data);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinMail, true, view => view.F_ShowIndexTab(11));
			try
			{
				BaseWindow win = Opened(EM_WinType.WinMail);
				Until(() => win.V_IsEffectFinish);
				Frames(2);
				PanelRelation page = win.GetComponentInChildren<PanelRelation>();
				Assert.Equal("1/1", Label(page, "m_FriendList/m_ShowNum_Open"));
				Assert.Equal("2/2", Label(page, "m_EnermyList/m_ShowNum_Open"));
				Assert.Equal("0/0", Label(page, "m_Blacklist/m_ShowNum_Open"));
				Assert.Equal(2, page.transform.Find("m_EnermyList/m_Grid").childCount);
			}
			finally
			{
				Close(EM_WinType.WinMail);
			}
		}

		// A read mail's detail (124102) shows the items it carries below its text, on the mail page
		// (tab 13, which MailBtn opens).
		[Fact]
		public void AReadMailShowsItsAttachmentItems()
		{
			LoadShipped("q_item");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			Support.Scene();
			ResMailQueryListToClientMessage list = new ResMailQueryListToClientMessage();
			list.mailSummaryList.Add(new MailSummaryInfo { mailid = 902, szSenderName = "System", szTitle = "Gift", btAccessory = 1 });
			Deliver(list);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinMail, true, view => view.F_ShowIndexTab(13));
			try
			{
				BaseWindow win = Opened(EM_WinType.WinMail);
				Until(() => win.V_IsEffectFinish);
				Frames(2);
				PanelMail page = win.GetComponentInChildren<PanelMail>();
				page.F_SelectMail(902);
				ResMailQueryDetailToClientMessage read = new ResMailQueryDetailToClientMessage();
				read.mailDetail = new MailDetailInfo { mailid = 902, szSenderName = "System", szTitle = "Gift", szNotice = "For you" };
				read.mailDetail.itemlist.Add(new ItemInfo { itemId = 910001, itemModelId = 2, num = 3 });
				Deliver(read);
				Frames(1);

				Assert.Equal("Mana Potion", Label(page, "item0/m_NameLabel"));
				Assert.Equal("3", Label(page, "item0/m_NumLabel"));
			}
			finally
			{
				Close(EM_WinType.WinMail);
			}
		}

		// The guild refusals have their text: the guild search with an empty name (101042, names
		// take 2 to 12 characters by q_global 797), a guild shop buy beyond the player's
		// contribution (101030), which sends nothing.
		[Fact]
		public void TheGuildRefusalsShowTheirText()
		{
			LoadShipped("q_systemmessage", "q_global", "q_item");
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			GuildModel model = GuildMgr.GetInstance().v_model;
			model.V_GuildId = 0;
			model.F_ClearUser();
			UIManager.GetInstance().F_ShowWin(EM_WinType.Guild, false, null);
			try
			{
				BaseWindow win = Opened(EM_WinType.Guild);
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Join/TabBtn");
				Frames(2);
				GuildListView search = win.GetComponentInChildren<GuildListView>(true);
				search.F_FindGuild();
				Until(() => Array.Exists(Tips(), l => l.text == "A guild name needs 2 to 12 characters"));
				Assert.Contains(Tips(), l => l.text == "A guild name needs 2 to 12 characters");

				Deliver(new ResItemInfosMessage { cellNum = 25 });
				model.F_InitMemberList(new List<MemberInfo> { new MemberInfo { playerId = 10001, playerName = "s1.Hero", guildPowerLevel = 4 } });
				Deliver(new ResGuildContributionChangeMessage { playerId = 10001, currentContribution = 10 });
				BattleMgr.GetInstance().V_ShopNetLogic.F_ReqBuyItem(new ShopItemInfo { sellId = 30501, modelId = 2, moneyType = "5", contribution = 20 }, 1);
				Until(() => Array.Exists(Tips(), l => l.text == "Not enough guild contribution"));
				Assert.Contains(Tips(), l => l.text == "Not enough guild contribution");

			}
			finally
			{
				Close(EM_WinType.Guild);
				UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
				model.F_ClearUser();
				Frames(2);
			}
		}

		// The guild hall's refusals have their text and send nothing: the shop, the study (101046) and the
		// boss (101049) of a level-1 guild (q_guildbanner q_shop_open, q_tec_open, q_boss_open 0) and the guild task while it is not open: below its level (q_active's 160; 101041),
		// at it 101102. With the server's guild task the task button opens the guild task window, which shows it.
		// The hall's pay line shows q_day_time's seconds in whole minutes.
		[Fact]
		public void TheGuildHallRefusesItsClosedPagesAndItsTaskWithTheirTextAndOpensTheServersGuildTask()
		{
			LoadShipped("q_systemmessage", "q_guildbanner", "q_active", "q_task_daily", "q_npc");
			DBMgr.GetInstance().V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_GuildConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_UnLoadNoUseConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			MU.Task.TaskMgr.GetInstance().v_model.F_Clear();    // no guild task an earlier list left
			GuildModel model = GuildMgr.GetInstance().v_model;
			Deliver(new ResGuildInfoMessage { guildInfo = new GuildInfo { guildId = 88, guildName = "Wolves", guildLevel = 1 } });
			BaseWindow win = Open<BaseWindow>(EM_WinType.Guild);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Build/TabBtn");
				Frames(2);
				Assert.Equal("Daily pay: 10 contribution after 30 min online", Label(win, "m_TabBtnList/m_AllTabBtn/Build/TabPanelObj/m_PayText"));
				Assert.Empty(SentIds(() => Click(win, "m_TabBtnList/m_AllTabBtn/Build/TabPanelObj/m_BtnShop")));
				Assert.True(Shown("The guild shop is not open yet"));
				Assert.Empty(SentIds(() => Click(win, "m_TabBtnList/m_AllTabBtn/Build/TabPanelObj/m_BtnStudy")));
				Assert.True(Shown("The guild study is not open yet"));
				Assert.Empty(SentIds(() => Click(win, "m_TabBtnList/m_AllTabBtn/Build/TabPanelObj/m_BtnBoss")));
				Assert.True(Shown("The guild boss is not open yet"));
				Assert.Empty(SentIds(() => Click(win, "m_TabBtnList/m_AllTabBtn/Build/TabPanelObj/m_BtnTask")));
				Assert.True(Shown("Your level is too low for guild tasks"));
				Deliver(new ResPlayerLevelUpMessage { personId = 10001, currentLevel = 160 });
				Assert.Empty(SentIds(() => Click(win, "m_TabBtnList/m_AllTabBtn/Build/TabPanelObj/m_BtnTask")));
				Assert.True(Shown("The guild task is not open yet"));

				ResTaskListMessage tasks = new ResTaskListMessage { bannerRing = 1, bannerTaskAcceptedCount = 1 };
				tasks.dailyTask.Add(new DailyTaskInfo { type = MU.Scence.Battle.Logic.TaskNetLogic.GuildType, taskModelId = 60001 });
				Deliver(tasks);
				Click(win, "m_TabBtnList/m_AllTabBtn/Build/TabPanelObj/m_BtnTask");
				Assert.Equal("Guard the guild banner(0/5)", Label(Opened(EM_WinType.GuildTask), "m_DailyTaget"));
			}
			finally
			{
				Close(EM_WinType.GuildTask);
				Close(EM_WinType.Guild);
				model.V_GuildId = 0;
				model.F_ClearUser();
			}
		}

		private static UILabel[] Tips()
		{
			BaseTips tips = UIManager.GetInstance().F_GetTipsByType(EM_TipsType.SystemTips);
			return tips == null ? new UILabel[0] : tips.GetComponentsInChildren<UILabel>(true);
		}

		// The national day's points row whose way leads to the welfare hall (q_open_ui_welfarehall
		// "1_161": hall sweep 1, open in the server's hall info) opens the hall, which lists it.
		[Fact]
		public void TheNationalDayRowOfAnOpenHallSweepOpensTheWelfareHall()
		{
			LoadShipped("q_nationalday", "q_welfarehall", "q_welfarehall_reward", "q_item");
			DBMgr.GetInstance().V_HaiDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_WelfareHallDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			Deliver(new ResAllOpenFunctionMessage { functionIds = new List<int> { (int)EM_QFunction.NationalDayHai } });
			ResWelfareHallInfoMessage hall = new ResWelfareHallInfoMessage();
			hall.infos.Add(new WelfareHallBean { type = 1, activate = 1, state = 1 });
			Deliver(hall);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinNationalDay);
			try
			{
				BaseWindow win = Opened(EM_WinType.WinNationalDay);
				// Its points tab opens once the window's open effect has played.
				Until(() => win.GetComponentInChildren<PanelNationalDayHai>() != null);
				Frames(2);
				ResActivityNationalHaiPointMessage points = new ResActivityNationalHaiPointMessage { activityId = 10304, totalPoint = 20, remain = 60,
					itemsShow = "[{\"id\":1,\"needPoint\":50,\"actId\":1,\"rewardItems\":[{\"ItemId\":2,\"bind\":0,\"num\":1,\"job\":0}]}]" };
				points.rewardList.Add(new NationalHaiRewardInfo { id = 1 });
				points.pointList.Add(new NationalHaiPointInfo { id = 1, point = 10 });
				Deliver(points);
				Frames(3);
				NationalDayHaiItem row = null;
				foreach (NationalDayHaiItem item in UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinNationalDay).GetComponentsInChildren<NationalDayHaiItem>())
				{
					if (item.transform.Find("m_activityNameL").GetComponent<UILabel>().text.Length > 0)
					{
						row = item;
					}
				}
				Assert.NotNull(row);
				Assert.Equal("Daily dungeon sweep(0/10)", Label(row, "m_activityNameL"));

				UICamera.Notify(row.transform.Find("m_gotoBtn").gameObject, "OnClick", null);
				BaseWindow hallWin = Opened(EM_WinType.WinWelfareHall);
				Assert.Contains(hallWin.GetComponentsInChildren<UILabel>(), l => l.text == "Daily dungeon sweep");
			}
			finally
			{
				Close(EM_WinType.WinWelfareHall);
				Close(EM_WinType.WinNationalDay);
				WelfareHallMgr.GetInstance().V_Model.F_Release();
			}
		}

		// A failed guild boss challenge's end (700033) opens its result, which shows its failure's labels alone
		// (the countdown and the food back, 15), and its exit (WinGuildBossOverView.F_Exit) asks to leave the dungeon (700022) and closes the result.
		[Fact]
		public void TheGuildBossResultsExitLeavesTheDungeonAndClosesTheResult()
		{
			GrowthActivityJobTests.EnterAs(10001);
			Deliver(new ResGuildStatusMessage { status = 0, gFeed = 15 });
			try
			{
				BaseWindow over = WaitFor<BaseWindow>(EM_WinType.GuildBossOver);
				Assert.Equal(new[] { "m_ExitText_f", "m_BackText" }, Array.ConvertAll(over.GetComponentsInChildren<UILabel>(), l => l.name));
				Assert.StartsWith("Leaving automatically", Label(over, "m_FailUI/m_ExitText_f"));
				Assert.Equal("15", Label(over, "m_BackText"));
				Sent<ReqQuitDungeonMessage>(700022, () => Support.Click(over, "m_BtnExit"));
				Until(() => UIManager.GetInstance().F_GetWindowByType(EM_WinType.GuildBossOver) == null);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.GuildBossOver));
			}
			finally
			{
				Close(EM_WinType.GuildBossOver);
			}
		}

		// The guild boss's reward window, opened by the boss window's reward button, lists the q_drop_show
		// of q_banner_boss's row for the boss's world level, one icon a reward, its row template hidden.
		[Fact]
		public void TheGuildBossRewardsListTheDropsOfTheBossesWorldLevel()
		{
			LoadShipped("q_global", "q_item", "q_monster", "q_banner_boss");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_GuildConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			Deliver(new ResBannerBossInfoMessage { monsterModelId = 3001, worldLv = 1, bossName = "Wolf", feedStock = 50, maxWeekBossCount = 2, currentBossHp = 300 });
			try
			{
				Support.Click(Open<BaseWindow>(EM_WinType.GuildBoss), "m_BtnReward");
				BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinGuildBossReward);
				Assert.Equal(new[] { "Mana Potion", "Short Sword" }, Array.ConvertAll(win.GetComponentsInChildren<GuildGoodItem>(), i => Label(i, "m_NameLabel")));
			}
			finally
			{
				Support.Close(EM_WinType.WinGuildBossReward, EM_WinType.GuildBoss);
			}
		}
	}
}
