// Buttons whose first-commit handler only a line of Assets/prefabs.txt wires (the editor's
// click, press and release, change and tween-end wiring), each touched on the window the program opens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Task;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class WiredButtonsTests
	{
		/// <summary>The page a paged list (its grid with its UICenterOnChild) has in the middle.</summary>
		static string Page(Component pWin, string pGrid)
		{
			GameObject centered = pWin.transform.Find(pGrid).GetComponent<UICenterOnChild>().centeredObject;
			return centered == null ? null : centered.name;
		}

		/// <summary>
		/// The pages a paged list of two pages shows after each touch, as numbers from the page it starts on
		/// (0): the list is centred on a page before the first touch.
		/// </summary>
		static string[] Turns(Component pWin, string pGrid, params string[] pButtons)
		{
			string start = Page(pWin, pGrid);
			Assert.NotNull(start);
			return pButtons.Select(b => { Click(pWin, b); return Page(pWin, pGrid) == start ? "0" : "1"; }).ToArray();
		}

		/// <summary>What the game logs (Application.OpenURL writes the address it opens) while pAct runs.</summary>
		static string Logged(Action pAct)
		{
			TextWriter console = Console.Out;
			StringWriter log = new StringWriter();
			Console.SetOut(log);
			try
			{
				pAct();
			}
			finally
			{
				Console.SetOut(console);
			}
			return log.ToString();
		}

		/// <summary>The user's view with no map loaded: a run to a task on a map asks the server to take the user there.</summary>
		static void OffMap()
		{
			SceneMgr.GetInstance().F_ClearCurrentMapInfo();
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
		}

		// The main UI: the tracker's shoe on the daily wolf hunt (q_task_daily 50001, on map 100001) runs the task, which
		// asks to be taken to its map (ReqTaskTrans 131212); the guild king button asks for the guild stage home (752102),
		// whose answer opens WinGuildKing; the titans war's kill-rank tip closes with its close button; the worship
		// panel's bullet-comment toggle hides the comments and shows them again.
		[Fact]
		public void MainUIShoeGuildKingRankTipCloseAndBulletToggle()
		{
			LoadShipped("q_task_daily", "q_npc", "q_global", "q_item", "q_systemmessage", "q_titans_strength", "q_titans_broadcast");
			DBMgr.GetInstance().V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_TitansWarDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TitansWarDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10304);
			TaskMgr.GetInstance().v_model.F_Clear();
			ResTaskListMessage list = new ResTaskListMessage { ring = 2, currIndexInRing = 3, dailyTaskAcceptedCount = 3 };
			list.dailyTask.Add(new DailyTaskInfo { type = MU.Scence.Battle.Logic.TaskNetLogic.DailyType, taskModelId = 50001 });
			Deliver(list);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				OffMap();
				Transform grid = main.transform.Find("m_LeftCenterAnchor/TaskLead/m_Grid");
				Transform row = Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i))
					.First(r => r.gameObject.activeSelf && Text(r, "m_TaskTarget").StartsWith("Hunt the wolves"));
				Assert.Equal(100001, Sent<ReqTaskTransMessage>(() => Click(row, "m_FastTransfer")).param);

				Sent<ReqGuildStageHomePanelMessage>(() => Click(main, "m_PanelActivityIcon/m_btnGuildKing"));
				Deliver(new ResGuildStageHomePanelMessage { guildId = 77, guildname = "Lions", continuousWin = 5, presidentInfo = new OtherPlayerInfo { name = "Ann", otherGuildInfo = new OtherGuildInfo() } });
				BaseWindow king = WaitFor<BaseWindow>(EM_WinType.WinGuildKing);
				Assert.Equal("Lions", Text(king, "panel/m_GuildNameLabel"));
				Assert.Equal("Ann", Text(king, "panel/m_PresidentLabel"));
				Close(EM_WinType.WinGuildKing);

				ResMobaSimpleInfoMessage camps = new ResMobaSimpleInfoMessage();
				camps.playerSimpleInfos.Add(new PlayerSimpleInfo { pid = 10304, playerName = "s1.hero", job = 101, camp = 1 });
				camps.playerSimpleInfos.Add(new PlayerSimpleInfo { pid = 30001, playerName = "s3.Orm", job = 101, camp = 2 });
				Deliver(camps);
				Frames(2);
				Transform tip = main.transform.Find("m_TitansWarPanel/m_RankTip");
				Click(main, "m_TitansWarPanel/m_ShowRankBtn");
				Assert.True(tip.gameObject.activeSelf);
				Click(main, "m_TitansWarPanel/m_RankTip/m_BtnClose");
				Assert.False(tip.gameObject.activeSelf);

				Deliver(new ResWorshipStatusChange { isInArea = true });
				Frames(2);
				Transform bullets = main.transform.Find("m_WorshipBtn/m_DanmuPanel");
				Assert.True(bullets.gameObject.activeSelf);
				Click(main, "m_WorshipBtn/m_Tog");
				Assert.False(bullets.gameObject.activeSelf);
				Click(main, "m_WorshipBtn/m_Tog");
				Assert.True(bullets.gameObject.activeSelf);
			}
			finally
			{
				Deliver(new ResWorshipStatusChange { isInArea = false });
				Close(EM_WinType.WinGuildKing, EM_WinType.MainUIView);
				TaskMgr.GetInstance().v_model.F_Clear();
			}
		}

		// The task window's shoes on the main task (The First Steps) and on the branch task's row (A Lost Letter), each
		// handed in at its NPC on map 100001, run the task, which asks to be taken to the NPC's map (ReqTaskTrans 131212).
		[Fact]
		public void TaskWindowShoesTakeThePlayerToTheTasksNpc()
		{
			LoadShipped("q_task_main", "q_task_daily", "q_npc", "q_global");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10305);
			TaskMgr.GetInstance().v_model.F_Clear();
			ResTaskListMessage list = new ResTaskListMessage { ring = 1, currIndexInRing = 1 };
			list.mainTask.Add(new MainTaskInfo { modelId = 10001, isFinshAction = 1 });
			list.mainTask.Add(new MainTaskInfo { modelId = 20001, isFinshAction = 1 });
			Deliver(list);
			Close(EM_WinType.WinTask);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinTask, true, w => w.F_ShowIndexTab((int)EM_WinTaskTab.TaskLead));
			BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinTask);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Frames(2);
				OffMap();
				Assert.Equal(100001, Sent<ReqTaskTransMessage>(() => Click(win, "m_TabBtnList/m_AllTabBtn/TaskLead/TabPanelObj/m_MainTaskItem/m_Shoe")).param);
				Assert.Equal(100001, Sent<ReqTaskTransMessage>(() => Click(win, "m_TabBtnList/m_AllTabBtn/TaskLead/TabPanelObj/m_Grid/m_taskItem(Clone)/m_Shoe")).param);
			}
			finally
			{
				Close(EM_WinType.WinTask);
				TaskMgr.GetInstance().v_model.F_Clear();
			}
		}

		/// <summary>The dragon window on the owned Azure Dragon (the shipped dragons), its panel filled.</summary>
		static MU.UI.Ring.PanelDragonView Dragons(long pPlayerId)
		{
			LoadShipped("q_dragon_grade", "q_dragon_skill", "q_item");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_EragonGradeDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_EragonSkillDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(pPlayerId);
			Close(EM_WinType.WinDragon);
			ResGetGragonInfoMessage info = new ResGetGragonInfoMessage { level = 1, dragonGradeExp = 300, showDragonId = 1 };
			PlayerDragonInfo azure = new PlayerDragonInfo { dragonId = 1, grade = 1 };
			azure.skillId.Add(9001);
			info.list.Add(azure);
			Deliver(info);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinDragon);
			BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinDragon);
			MU.UI.Ring.PanelDragonView panel = null;
			Until(() => (panel = win.GetComponentInChildren<MU.UI.Ring.PanelDragonView>()) != null && !string.IsNullOrEmpty(Text(panel, "m_DragonExp")));
			Assert.NotNull(panel);
			return panel;
		}

		// The dragon window: on the locked Ember Dragon the preview switch flips the page from its unlock conditions to
		// its top-stage attributes and back; a skill icon's tip (WinEragonSkillTips) blurs the window behind it, and the
		// tip's close button closes it and takes the blur away (the window's plain close keeps it).
		[Fact]
		public void DragonPreviewSwitchFlipsThePageAndTheSkillTipsCloseClearsTheBlur()
		{
			MU.UI.Ring.PanelDragonView panel = Dragons(10306);
			try
			{
				Click(panel, "m_DragonTypeItemList/dragon_1");
				Frames(2);
				Assert.True(panel.transform.Find("m_AttributeLockGO").gameObject.activeSelf);
				Click(panel, "m_AttrPreviewGO");
				Assert.False(panel.transform.Find("m_AttributeLockGO").gameObject.activeSelf);
				Assert.True(panel.transform.Find("m_AttributeUnlockGO").gameObject.activeSelf);
				Click(panel, "m_AttrPreviewGO");
				Assert.True(panel.transform.Find("m_AttributeLockGO").gameObject.activeSelf);

				Transform icon = panel.transform.Find("m_SkillGrid").GetComponentsInChildren<MU.UI.Skillbook.EragonSkillItemIcon>().First().transform;
				UICamera.Notify(icon.gameObject, "OnClick", null);
				BaseWindow tips = WaitFor<BaseWindow>(EM_WinType.WinEragonSkillTips);
				Assert.True(panel.transform.Find("m_BlurTex").gameObject.activeSelf);
				Click(tips, "m_CloseBtn");
				Frames(2);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinEragonSkillTips));
				Assert.False(panel.transform.Find("m_BlurTex").gameObject.activeSelf);
			}
			finally
			{
				Close(EM_WinType.WinEragonSkillTips, EM_WinType.WinDragon);
			}
		}

		// The got-title window (from the title float's look button): its light button lights the title (529206 with
		// title 101) and opens the title window on it, closing itself.
		[Fact]
		public void GotTitleLightLightsTheTitleAndOpensTheTitleWindow()
		{
			Scene();
			LoadShipped("q_title", "q_global", "q_item");
			DBMgr.GetInstance().V_TitleConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TitleConfigDB.F_InitConfigInfo();
			Deliver(new ResTitleInfoMessage());
			try
			{
				Deliver(new ResGetTitleMessage { info = new TitleInfo { id = 101, forever = 1 } });
				Transform look = null;
				Until(() => (look = GameObject.Find("GameEnter/AllUIViewRoot/FloatRoot/GetTitleTip(Clone)")?.transform) != null);
				Click(look, "m_BtnLook");
				BaseWindow got = WaitFor<BaseWindow>(EM_WinType.WinGetTitle);
				Assert.Equal(101, Sent<ReqLightTitleMessage>(() => Click(got, "m_BtnLight")).titleId);
				WaitFor<BaseWindow>(EM_WinType.WinRoleTitle);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinGetTitle));
			}
			finally
			{
				UIManager.GetInstance().F_CloseFloatingPanel(EM_FloatGroupType.GetTitleTip);
				Close(EM_WinType.WinGetTitle, EM_WinType.WinRoleTitle);
				Deliver(new ResTitleInfoMessage());
			}
		}

		// The rune lottery's result: the end of the window's opening tween (StartAni) lets the reveal run, which shows each
		// drawn rune's frame as it scales the rune in (a draw again hides the frames first; after the opening the reveal
		// follows at once).
		[Fact]
		public void RuneLotteryResultsOpeningTweenRevealsTheRunes()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_rune", "q_systemmessage", "q_equip_compose", "q_active");
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_RuneConfigDB.F_UnLoadNoUseConfigInfo();
			MU.Common.UtilItem.InitUtilItemData();
			GrowthActivityJobTests.EnterAs(10307);
			Deliver(new ResAllRuneInfoMessage { enabledHoles = 3, runeExp = 150 });
			MU.UI.rune.WinRune runes = Open<MU.UI.rune.WinRune>(EM_WinType.WinRune);
			try
			{
				GrowthWindowTests.RuneTab(runes, "Lottery");
				ResRuneLotteryMessage drawn = new ResRuneLotteryMessage { lottery = true, runeExp = 300, runeFragmentNum = 110, crystal = 40 };
				drawn.runeModelIds.Add(1003);
				Deliver(drawn);
				BaseWindow result = WaitFor<BaseWindow>(EM_WinType.WinRuneLotteryResult);
				Transform rune = result.transform.Find("m_Grid/m_LotteryResultItem(Clone)");
				// A result drawn again hides the rune's frame (alpha 0.01) until the reveal shows it: the frame shows only
				// once the opening tween has ended, however long the frames took.
				UIWidget frame = rune.Find("m_Frame").GetComponent<UIWidget>();
				UITweener opening = result.transform.Find("StartAni").GetComponent<UITweener>();
				Deliver(drawn);
				Until(() => frame.alpha == 1f);
				Assert.Equal(1f, frame.alpha);
				Assert.False(opening.enabled);
			}
			finally
			{
				GrowthWindowTests.RuneTab(runes, "Embed");
				Close(EM_WinType.WinRuneLotteryResult, EM_WinType.WinRune);
			}
		}

		// The charge window's VIP page: it shows the picked level's privileges (q_vip's q_title names a title: its pane,
		// title text and this and the next level's texts); renew opens WinRenew with its offers (VIP4,
		// VIP2, VIP1 of q_vip), each with its renew text and card; charge shows the window's charge page.
		[Fact]
		public void VipPageRenewOpensTheRenewWindowAndChargeShowsTheChargePage()
		{
			Scene();
			LoadShipped("q_vip", "q_global", "q_title", "q_item");
			DBMgr.GetInstance().V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_TitleConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TitleConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo { level = 3, realLevel = 3, open = true, exp = 120 } });
			const string VIP = "m_TabBtnList/m_AllTabBtn/Vip/TabPanelObj/m_PanelVipList/";
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinChargeActivity);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Vip/TabBtn");
				Frames(2);
				Assert.True(win.transform.Find(VIP + "m_DescObj").gameObject.activeSelf);
				Assert.Equal("Title: Gold Patron|VIP3: more daily tasks|VIP4: more daily tasks", Text(win, VIP + "m_Title") + "|" + Text(win, VIP + "m_Desc") + "|" + Text(win, VIP + "m_RightDesc"));
				Click(win, VIP + "m_BtnRenew");
				BaseWindow renew = WaitFor<BaseWindow>(EM_WinType.WinRenew);
				Assert.Equal("VIP4", Text(renew, "m_Grid/VipRenewItem0/m_Name"));
				Assert.Equal("Renew VIP 4 for 30 days with a VIP 4 Card", Text(renew, "m_Grid/VipRenewItem0/m_Desc"));
				Assert.Equal("VIP 4 Card", Text(renew, "m_Grid/VipRenewItem0/m_Item/m_NameLabel"));
				Close(EM_WinType.WinRenew);
				win = WaitFor<BaseWindow>(EM_WinType.WinChargeActivity);
				Click(win, VIP + "m_BtnCharge");
				Frames(2);
				Assert.True(win.transform.Find("m_TabBtnList/m_AllTabBtn/Charge/TabPanelObj").gameObject.activeInHierarchy);
			}
			finally
			{
				Close(EM_WinType.WinRenew, EM_WinType.WinChargeActivity);
				Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo() });
			}
		}

		// Held rewards show their tips until let go: a puppet score reward's (its name, `50 bound diamonds` for the
		// 200-point one) and a daily hub gift's (q_active_reward's Bronze Chest).
		[Fact]
		public void HeldScoreRewardsAndHubGiftsShowTheirTips()
		{
			LoadShipped("q_score_event", "q_score_reward", "q_item", "q_active_reward");
			DBMgr.GetInstance().V_PuppetConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_PuppetConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ActivityConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10308);
			try
			{
				BaseWindow scores = Open<BaseWindow>(EM_WinType.WinPuppetScoreReward);
				MU.UI.Puppet.ScoreRewardItem reward = scores.GetComponentsInChildren<MU.UI.Puppet.ScoreRewardItem>()[1];
				Transform tip = reward.transform.Find("m_Tips");
				Assert.False(tip.gameObject.activeSelf);
				UICamera.Notify(reward.gameObject, "OnPress", true);
				Assert.True(tip.gameObject.activeSelf);
				Assert.Equal(string.Format(Localization.Get("design_puppet_score_desc7"), 50), Text(tip, "m_DescLabel"));
				UICamera.Notify(reward.gameObject, "OnPress", false);
				Assert.False(tip.gameObject.activeSelf);

				BaseWindow hub = Open<BaseWindow>(EM_WinType.WinActivity);
				Transform gift = hub.transform.Find("m_GiftSubWin/m_Grid/0");
				Transform giftTip = gift.Find("m_Tips");
				Assert.False(giftTip.gameObject.activeSelf);
				UICamera.Notify(gift.gameObject, "OnPress", true);
				Assert.True(giftTip.gameObject.activeSelf);
				Assert.Equal("Bronze Chest", Text(giftTip, "m_Namelabel"));
				UICamera.Notify(gift.gameObject, "OnPress", false);
				Assert.False(giftTip.gameObject.activeSelf);
			}
			finally
			{
				Close(EM_WinType.WinPuppetScoreReward, EM_WinType.WinActivity);
			}
		}

		// The special activities' picture opens the address q_global 811 gives the player's platform (pid 0); an address
		// for another platform alone opens nothing.
		[Fact]
		public void SpecialActivityPictureOpensThePlatformsAddress()
		{
			foreach (string[] url in new[] { new[] { "0|http://127.0.0.1:9101/special.html", "http://127.0.0.1:9101/special.html" }, new[] { "3|http://127.0.0.1:9101/other.html", null } })
			{
				LoadTables(Shipped("q_global").Select(l => l.StartsWith("811\t") ? "811\t0\t" + url[0] : l).ToArray());
				DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
				Scene();
				BaseWindow win = Open<BaseWindow>(EM_WinType.WinSpecialActivity);
				try
				{
					string log = Logged(() => Click(win, "m_ActivityIcon"));
					if (url[1] != null)
					{
						Assert.Contains("Application.OpenURL: " + url[1], log);
					}
					else
					{
						Assert.DoesNotContain("Application.OpenURL", log);
					}
				}
				finally
				{
					Close(EM_WinType.WinSpecialActivity);
				}
			}
			LoadShipped("q_global");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
		}

		// The QQ VIP window (no run opens it: the main UI's button goes to the SDK page whenever the build type setting is
		// 0): get opens q_global 795's address; exchange sends the typed code (125206, type 1) and refuses one shorter
		// than eight characters (173002), sending nothing.
		[Fact]
		public void QQVipGetOpensItsAddressAndExchangeSendsTheCode()
		{
			LoadTables(Shipped("q_global").Append("795\t0\thttp://127.0.0.1:9101/qqvip.html").ToArray(), Shipped("q_systemmessage"));
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			Scene();
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinQQVip);
			try
			{
				Assert.Contains("Application.OpenURL: http://127.0.0.1:9101/qqvip.html", Logged(() => Click(win, "m_BtnGet")));
				UIInput input = win.transform.Find("m_Input").GetComponent<UIInput>();
				input.value = "GIFT2024";
				ReqGetGiftPackageMessage sent = Sent<ReqGetGiftPackageMessage>(() => Click(win, "m_BtnExchange"));
				Assert.Equal("GIFT2024", sent.code);
				Assert.Equal(1, sent.type);
				input.value = "GIFT";
				Assert.DoesNotContain(125206, SentIds(() => Click(win, "m_BtnExchange")));
			}
			finally
			{
				Close(EM_WinType.WinQQVip);
				LoadShipped("q_global");
				DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			}
		}

		// The dungeon result (WinMagicHollowDone): after the magic hollow's first floor (8101, rated within 120 s) its exit
		// enters the next floor (135001 with 8102, q_miracleisland_base's next row); after the Gate of Mordor, which has no
		// next floor, it leaves the dungeon (700022), as it does after a lost floor.
		[Fact]
		public void DungeonResultExitGoesOnToTheNextFloorOrLeaves()
		{
			LoadShipped("q_dungeon_base", "q_miracleisland_base", "q_item");
			DBMgr.GetInstance().V_DungeonConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10309);
			try
			{
				Deliver(new ResDungeonSuccessMessage { dungeonId = 8101, time = 95, exp = 45000 });
				BaseWindow done = WaitFor<BaseWindow>(EM_WinType.WinMagicHollowDone);
				Assert.Equal(8102, Sent<ReqEnterCrossDungeonMessage>(() => Click(done, "m_SuccessObj/m_BtnExit")).dungeonId);
				Frames(2);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinMagicHollowDone));

				// The best rating (within 60 s) goes on too.
				Deliver(new ResDungeonSuccessMessage { dungeonId = 8101, time = 45, exp = 45000 });
				done = WaitFor<BaseWindow>(EM_WinType.WinMagicHollowDone);
				Assert.Equal(8102, Sent<ReqEnterCrossDungeonMessage>(() => Click(done, "m_SuccessObj/m_BtnExit")).dungeonId);
				Frames(2);

				Deliver(new ResDungeonSuccessMessage { dungeonId = 8001, time = 95, exp = 45000 });
				done = WaitFor<BaseWindow>(EM_WinType.WinMagicHollowDone);
				Assert.NotNull(Sent<ReqQuitDungeonMessage>(() => Click(done, "m_SuccessObj/m_BtnExit")));
				Frames(2);

				// A lost floor's result leaves the dungeon from its failure part.
				Deliver(new ResDungeonFailedMessage { dungeonId = 8101 });
				done = WaitFor<BaseWindow>(EM_WinType.WinMagicHollowDone);
				Assert.NotNull(Sent<ReqQuitDungeonMessage>(() => Click(done, "m_FailObj/m_BtnExit")));
			}
			finally
			{
				Close(EM_WinType.WinMagicHollowDone);
			}
		}

		// The shadow battlefield: the national-day row of q_nationalday 3 (q_open_ui 224) opens WinNargul for activity event
		// 12; with attempts left its team and quick entries ask to enter dungeon 8201 with a team (720211, type 1); with none
		// left they send nothing.
		[Fact]
		public void NargulEntriesAskToEnterWithATeamWhileAttemptsAreLeft()
		{
			LoadShipped("q_nationalday", "q_dungeon_base", "q_active_event", "q_systemmessage", "q_item");
			DBMgr.GetInstance().V_HaiDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ActivityConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10310);
			Deliver(new ResAllOpenFunctionMessage { functionIds = new List<int> { (int)EM_QFunction.NationalDayHai } });
			BaseWindow day = Open<BaseWindow>(EM_WinType.WinNationalDay);
			try
			{
				const string ROW = "m_TabBtnList/m_AllTabBtn/Hai/TabPanelObj/m_ScrollItemList/m_Grid/00000/m_ItemObj(Clone)/";
				Until(() => day.GetComponentInChildren<MU.UI.activity.PanelNationalDayHai>() != null);
				Frames(2);
				ResActivityNationalHaiPointMessage points = new ResActivityNationalHaiPointMessage { activityId = 10304, totalPoint = 20, remain = 60,
					itemsShow = "[{\"id\":1,\"needPoint\":50,\"actId\":3,\"rewardItems\":[{\"ItemId\":2,\"bind\":0,\"num\":1,\"job\":0}]}]" };
				points.pointList.Add(new NationalHaiPointInfo { id = 3, point = 10 });
				Deliver(points);
				Frames(3);
				Assert.Equal("Shadow Battlefield(0/10)", Text(day, ROW + "m_activityNameL"));
				foreach (int left in new[] { 2, 0 })
				{
					ResLoadPlayerDungoenMessage records = new ResLoadPlayerDungoenMessage();
					records.beans.Add(new RecordBean { q_group = 8201, count = left });
					Deliver(records);
					Close(EM_WinType.WinNargul);
					Click(day, ROW + "m_gotoBtn");
					BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinNargul);
					foreach (string button in new[] { "BtnEnterTeam", "BtnAutoEnter" })
					{
						if (left > 0)
						{
							ReqEnterDungeonMessage enter = Sent<ReqEnterDungeonMessage>(() => Click(win, button));
							Assert.Equal(8201, enter.dungeonId);
							Assert.Equal(1, enter.type);
						}
						else
						{
							Assert.DoesNotContain(720211, SentIds(() => Click(win, button)));
						}
					}
				}
			}
			finally
			{
				Close(EM_WinType.WinNargul, EM_WinType.WinNationalDay);
				Deliver(new ResLoadPlayerDungoenMessage());
			}
		}

		// The plot window (no placed plot carries a chat or a movie: their lines are arrays of the plot prefab's events):
		// a chat of two lines, as the plot's border chat shows it, goes to its second line with a touch and closes with the
		// next; a movie line with no timer closes with a touch.
		[Fact]
		public void PlotChatAndMovieGoOnWithATouch()
		{
			Scene();
			BaseWindow plot = Open<BaseWindow>(EM_WinType.PlotMainUI);
			// The plot window its plot opened (PlotManager, as a plot starts), to which the plot's events go.
			MU.Scence.Plot.PlotManager.GetInstance().V_PlotUI = (MU.Scence.Plot.PlotMainUI)plot;
			try
			{
				MU.Effect.PlotFunction.F_BlackBorder(false, 0, null, new[] { true, false }, new[] { "Elder", "Hero" }, new[] { "The gate has fallen.", "Then we ride." },
					new[] { "", "" }, new[] { false, false }, new[] { "", "" }, new[] { "", "" });
				Transform chat = plot.transform.Find("m_PlotChat");
				Assert.True(chat.gameObject.activeSelf);
				Click(plot, "m_PlotChat");
				Assert.True(chat.gameObject.activeSelf);
				Until(() => Text(chat, "m_ChatText_R") == "Then we ride.");
				Assert.Equal("Then we ride.", Text(chat, "m_ChatText_R"));
				Click(plot, "m_PlotChat");
				Assert.False(chat.gameObject.activeSelf);

				MU.Effect.PlotFunction.F_BlackMovie(false, 0, null, new[] { 0f }, new[] { "Years later..." }, new[] { "" }, new[] { "" }, new[] { "" });
				Transform movie = plot.transform.Find("m_PlotMovie");
				Assert.True(movie.gameObject.activeSelf);
				Click(plot, "m_PlotMovie");
				Assert.False(movie.gameObject.activeSelf);
			}
			finally
			{
				MU.Scence.Plot.PlotManager.GetInstance().V_PlotUI = null;
				Close(EM_WinType.PlotMainUI);
			}
		}

		// The wardrobe's activate window (no run opens it: FashionMgr.GotoWindow, the way in, has no caller), on the bag's
		// Crimson Robe as the outfit page leaves it: activate asks to activate the outfit (731502, fashion 101); wear asks
		// to wear it (731504) and closes the window.
		[Fact]
		public void WardrobeActivateAndWearAskForTheOutfit()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_fashion_attribute", "q_fashion_wardrobe", "q_systemmessage");
			MU.Common.UtilItem.InitUtilItemData();
			DBMgr.GetInstance().V_FashionAttributeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FashionAttributeDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_FashionWardrobeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FashionWardrobeDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10311);
			Deliver(new ResFashionDataMessage());    // no outfit activated yet
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 900301, itemModelId = 8101, num = 1, gridId = 1 });
			Deliver(bag);
			MU.Scence.Battle.FashionMgr.GetInstance().Model.CacheActiveItem = new MU.Property.CPackItem(bag.items[0]);
			BaseWindow win = Open<BaseWindow>(EM_WinType.FashionActivate);
			try
			{
				Assert.Equal(101, Sent<ReqActiveFashionMessage>(() => Click(win, "_btnActive")).id);
				Assert.Equal(101, Sent<ReqEquipFashionMessage>(() => Click(win, "_btnWear")).id);
				Frames(2);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.FashionActivate));
			}
			finally
			{
				Close(EM_WinType.FashionActivate);
				MU.Scence.Battle.FashionMgr.GetInstance().Model.CacheActiveItem = null;
				Deliver(new ResItemInfosMessage { cellNum = 25 });
			}
		}

		// The ring window on the Hunter's Ring (q_ring 40's potential skill 9201, Keen Hunt of q_innate_skill): its level-up
		// asks to learn the potential's next level (107202, type 1, skill 9201) at level 12; at level 5, below its level
		// 10, it sends nothing.
		[Fact]
		public void RingPotentialLevelUpAsksToLearnTheNextLevel()
		{
			LoadShipped("q_ring", "q_ringmastery", "q_systemmessage", "q_innate_skill", "q_skill_model");
			DBMgr.GetInstance().V_RingConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			foreach (int level in new[] { 12, 5 })
			{
				Scene();
				Deliver(new ResMyPlayerInfoMessage { personId = 10312, name = "hero", level = level, job = 101 });
				ResRingDataMessage rings = new ResRingDataMessage();
				rings.enabledRings.AddRange(new[] { 0, 0, 0, 0, 0 });
				rings.ownedRings.Add(40);
				Deliver(rings);
				Deliver(new ResDrogonRingInfoMessage());
				UIManager.GetInstance().F_ShowWin(EM_WinType.WinRing, false, view => ((MU.UI.Ring.WinRingView)view).F_ShowRingBase(40));
				BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinRing);
				try
				{
					Assert.True(win.transform.Find("m_PotentialAdd").gameObject.activeSelf);
					if (level >= 10)
					{
						ReqStudySkillMessage learn = Sent<ReqStudySkillMessage>(107202, () => Click(win, "m_PotentialAdd/m_UpButton"));
						Assert.Equal(1, learn.type);
						Assert.Equal(9201, learn.skillModelId);
					}
					else
					{
						Assert.DoesNotContain(107202, SentIds(() => Click(win, "m_PotentialAdd/m_UpButton")));
					}
				}
				finally
				{
					Close(EM_WinType.WinRing);
				}
			}
		}

		// The shield skills' arrows turn the pages of the skill grid (six skills a page): seven skills make two
		// pages; next goes to the second and, past the last, round to the first; front goes back.
		[Fact]
		public void ShieldSkillArrowsTurnTheSkillPages()
		{
			List<string> shield = Shipped("q_shield_skill").ToList();
			for (int id = 3; id <= 7; id++)
			{
				shield.Add(id + "_1\t" + id + "\tSkill " + id + "\t9\t1\t1\t1\t0\tA shield skill.\t\t8000\tshield_skill_1\t8001_1");
			}
			LoadTables(shield.ToArray(), Shipped("q_shield"), Shipped("q_shield_advanced"));
			DBMgr.GetInstance().V_ShieldConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ShieldConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10301);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinShieldSkill);
			try
			{
				Assert.Equal(new[] { "1", "0", "1" }, Turns(win, "m_ScrollView/m_Grid", "m_BtnNext", "m_BtnNext", "m_BtnFront"));
			}
			finally
			{
				Close(EM_WinType.WinShieldSkill);
				DBMgr.GetInstance().V_ShieldConfigDB.F_UnLoadNoUseConfigInfo();
			}
		}

		/// <summary>The shipped skills and pCount more like Twisting Slash (1003) from pFirst on, of trigger type pTrigger.</summary>
		static string[] SkillRows(int pFirst, int pCount, int pTrigger)
		{
			List<string> skills = Shipped("q_skill_model").ToList();
			string[] like = skills.First(l => l.StartsWith("1003_1\t")).Split('\t');
			for (int id = pFirst; id < pFirst + pCount; id++)
			{
				like[0] = id + "_1";
				like[1] = id.ToString();
				like[9] = pTrigger.ToString();
				skills.Add(string.Join("\t", like));
			}
			return skills.ToArray();
		}

		/// <summary>The skill book on the tab pTab of the warrior (job 101), as the main UI's skill button opens it.</summary>
		static BaseWindow SkillBook(string pTab)
		{
			DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 10302, name = "hero", level = 120, job = 101 });
			Deliver(new SkillInfosMessage { defaultSkill = 1001 });
			BaseWindow book = Open<BaseWindow>(EM_WinType.WinSkillbook);
			Until(() => book.V_IsEffectFinish);
			Click(book, "m_TabBtnList/m_AllTabBtn/" + pTab + "/TabBtn");
			Frames(3);
			return book;
		}

		// The skill book's active page: with nine warrior skills (eight a page) its arrows turn the two pages;
		// a chosen skill's source button opens WinSkillSource with the skill's q_source (Slash: `Known from the
		// start`, Cyclone: `Taught by the class trainer`), whose row closes it; Twisting Slash has none, and before
		// a skill is chosen nothing is either, so nothing opens.
		[Fact]
		public void SkillBookActiveArrowsTurnThePagesAndTheSourceButtonOpensTheSkillsSources()
		{
			const string ACTIVE = "m_TabBtnList/m_AllTabBtn/Active/TabPanelObj/";
			LoadTables(SkillRows(6001, 6, 0));
			BaseWindow book = SkillBook("Active");
			try
			{
				Assert.Equal(new[] { "1", "0", "1" }, Turns(book, ACTIVE + "m_ScrollView/m_Grid", ACTIVE + "m_BtnNext", ACTIVE + "m_BtnNext", ACTIVE + "m_BtnFront"));

				foreach (string[] skill in new[] { new[] { "Slash", "Known from the start" }, new[] { "Cyclone", "Taught by the class trainer" } })
				{
					MU.UI.Skillbook.SkillbookItemView row = book.GetComponentsInChildren<MU.UI.Skillbook.SkillbookItemView>()
						.First(r => r.name == "m_ItemPrefab(Clone)" && Text(r, "m_NameLabel") == skill[0]);
					UICamera.Notify(row.gameObject, "OnClick", null);
					Click(book, ACTIVE + "m_SelectInfoView/m_SourceBtn");
					BaseWindow source = WaitFor<BaseWindow>(EM_WinType.WinSkillSource);
					Assert.Equal(skill[1], Text(source, "m_Grid/m_ItemPrefab(Clone)/m_DescLabel"));
					Click(source, "m_Grid/m_ItemPrefab(Clone)");
					Frames(2);
					Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSkillSource));
				}

				MU.UI.Skillbook.SkillbookItemView none = book.GetComponentsInChildren<MU.UI.Skillbook.SkillbookItemView>()
					.First(r => r.name == "m_ItemPrefab(Clone)" && Text(r, "m_NameLabel") == "Twisting Slash");
				UICamera.Notify(none.gameObject, "OnClick", null);
				Click(book, ACTIVE + "m_SelectInfoView/m_SourceBtn");
				Frames(10);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSkillSource));
			}
			finally
			{
				Close(EM_WinType.WinSkillSource, EM_WinType.WinSkillbook);
				LoadShipped("q_skill_model");
				DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			}
		}

		// The skill book's passive page: thirteen warrior passives (twelve a page) make two pages, which its arrows turn.
		[Fact]
		public void SkillBookPassiveArrowsTurnThePages()
		{
			const string PASSIVE = "m_TabBtnList/m_AllTabBtn/Passive/TabPanelObj/";
			LoadTables(SkillRows(7001, 13, 1));
			BaseWindow book = SkillBook("Passive");
			try
			{
				Assert.Equal(new[] { "1", "0", "1" }, Turns(book, PASSIVE + "m_ScrollView/m_Grid", PASSIVE + "m_BtnNext", PASSIVE + "m_BtnNext", PASSIVE + "m_BtnFront"));
			}
			finally
			{
				Close(EM_WinType.WinSkillbook);
				LoadShipped("q_skill_model");
				DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			}
		}

		// The mount skills' arrows: seven skill groups (six a page) make two pages, which next and front turn.
		[Fact]
		public void MountSkillArrowsTurnTheSkillPages()
		{
			List<string> horseSkills = Shipped("q_horse_skill").ToList();
			for (int group = 3; group <= 7; group++)
			{
				horseSkills.Add(group + "01\tSkill " + group + "\t2\t1\t10000\tA mount skill\ths_2\t3003_1\t1_1\t\t" + group);
			}
			LoadTables(Shipped("q_horse"), horseSkills.ToArray());
			DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_HorseSkillConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HorseSkillConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10303);
			MU.Skill.SkillMgr.GetInstance().V_SkillModel.ClearHorseSkillDataCache();
			ResHorseInfoMessage horse = new ResHorseInfoMessage { playerId = 10303, displayLayer = 1 };
			horse.horseRecords.Add(new HorseInfo { layer = 1, level = 3 });
			Deliver(horse);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinHorseSkill);
			try
			{
				Assert.Equal(new[] { "1", "0", "1" }, Turns(win, "m_skillPanel/m_ScrollView/m_Grid", "m_skillPanel/m_BtnNext", "m_skillPanel/m_BtnNext", "m_skillPanel/m_BtnFront"));
			}
			finally
			{
				Close(EM_WinType.WinHorseSkill);
				LoadShipped("q_horse_skill");
				DBMgr.GetInstance().V_HorseSkillConfigDB.F_UnLoadNoUseConfigInfo();
				DBMgr.GetInstance().V_HorseSkillConfigDB.F_InitConfigInfo();
			}
		}
	}
}
