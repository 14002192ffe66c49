// Actions of shown activity, boss and dungeon windows that the prefab binds: the boss list's buttons, the
// challenge window's drop list, find treasure's draw again, the hero-spirit and Mordor entries, the titans page's
// buttons, the welfare hall's claims, the special activities' browsing, the seven-day claim and the data the pages read.
using System;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using MU.UI;
using MU.UI.activity;
using MU.UI.Boss;
using MU.UI.FindTreasure;
using MU.UI.reward;
using MU.UI.TitansWar;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class ActivityWindowTests
	{
		private static void Init(params string[] pTables)
		{
			GrowthGuildSlipTests.LoadShippedTables(pTables);
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
		}

		private static void Records(params RecordBean[] pBeans)
		{
			ResLoadPlayerDungoenMessage msg = new ResLoadPlayerDungoenMessage { fristRecord = "" };
			msg.beans.AddRange(pBeans);
			Deliver(msg);
		}

		internal static T Page<T>(Component pWin) where T : Component
		{
			T page = null;
			// A full-screen window's page opens once the window has slid in (GameEnter ticks the timers).
			for (int i = 0; i < 200 && page == null; i++)
			{
				Frames(1);
				Core.Timer.TimerHeap.Tick();
				System.Threading.Thread.Sleep(10);
				page = pWin.GetComponentInChildren<T>();
			}
			Frames(4);
			return Assert.IsAssignableFrom<T>(page);
		}

		// The boss list: the follow toggle asks to follow the selected boss (144206, type 1); the drop list shows and
		// hides; the info button opens the boss's tip and asks for its kill log (144211); the kill-info button opens
		// WinBossKillInfor3. (Go to the boss first checks the user's entity on the map, so its VIP 4 refusal, 250001,
		// is seen from the host: activity-bosslist.)
		[Fact]
		public void BossListButtonsFollowShowDropsAndOpenTheBossInfo()
		{
			Init("q_global", "q_map", "q_monster", "q_monster_boss", "q_dungeon_base", "q_item", "q_systemmessage");
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9531);
			WinMonsterBoss win = Open<WinMonsterBoss>(EM_WinType.WinMonsterBoss);
			win.F_ShowIndexTab((int)EM_WinMonsterBossPage.OutdoorBoss);
			try
			{
				PanelPrivateBoss panel = Page<PanelPrivateBoss>(win);
				// Earlier follows and dungeon records change the default boss and its follow mark: the Red Dragon is
				// touched, and followed by nobody.
				Deliver(new ResBossInfoMessage());
				UICamera.Notify(panel.transform.Find("m_Grid/2002").gameObject, "OnClick", null);
				Frames(2);
				ReqBossAttentionMessage follow = Sent<ReqBossAttentionMessage>(144206, () => Click(panel, "m_AttentionTog"));
				Assert.Equal(2002, follow.bossId);
				Assert.Equal(1, follow.type);

				Click(panel, "DropItemInfoShowBtn");
				Assert.True(panel.transform.Find("m_DropInfos").gameObject.activeSelf);
				Click(panel, "m_DropInfos/DropItemInfoHideBtn");
				Assert.False(panel.transform.Find("m_DropInfos").gameObject.activeSelf);

				Assert.Equal(2002, Sent<ReqBossKillLogMessage>(144211, () =>
				{
					Click(panel, "Container/BossInfoBtn");
					Until(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.BossInfoTip) != null);
				}).bossId);
				Click(panel, "Container/BossKillInforBtn");
				WaitFor<WinBossKillInfor3>(EM_WinType.WinBossKillInfor3);
			}
			finally
			{
				UIManager.GetInstance().F_CloseAlertType(EM_AlertType.BossInfoTip);
				Close(EM_WinType.WinBossKillInfor3, EM_WinType.WinMonsterBoss);
			}
		}

		// The boss list's go at VIP 4 (btu_005; go first asks the user's entity on the map whether it is dead) opens
		// WinPrivateBossItem on the selected boss (PanelPrivateBoss.OnGotoBtnDown): the Red Dragon's lair (dungeon 9202,
		// q_need_item: 1 Lair Key, q_item 201036) costs a key, none in the bag; the missing one costs the gold of q_shop
		// 220001.
		[Fact]
		public void PrivateBossEntryShowsTheItemItCosts()
		{
			Init("q_global", "q_map", "q_monster", "q_monster_boss", "q_dungeon_base", "q_item", "q_shop", "q_systemmessage");
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ShopConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9537);
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo { level = 4, realLevel = 4, open = true, remain = 2000000000 } });
			Close(EM_WinType.WinPrivateBossItem);
			WinMonsterBoss list = Open<WinMonsterBoss>(EM_WinType.WinMonsterBoss);
			list.F_ShowIndexTab((int)EM_WinMonsterBossPage.OutdoorBoss);
			System.IO.TextWriter console = Console.Error;
			try
			{
				PanelPrivateBoss panel = Page<PanelPrivateBoss>(list);
				Deliver(new ResBossInfoMessage());
				UICamera.Notify(panel.transform.Find("m_Grid/2002").gameObject, "OnClick", null);
				Frames(2);
				Click(panel, "Container/btu_005");
				WinPrivateBossItem win = WaitFor<WinPrivateBossItem>(EM_WinType.WinPrivateBossItem);
				Assert.Equal("Entering costs Lair Key", Text(win, "m_Desc"));
				Assert.Equal("Lair Key", Text(win, "m_Icon/m_NameLabel"));
				Assert.Equal("[ff0000]0[-]/1", Text(win, "m_CostItemCount"));
				// The bag's item-changed event reaches the window with the item id it reads: a whole bag list
				// names each of its items (the count of the list's 2 Lair Keys, and of none once a list drops
				// them), and the removal of an id the bag doesn't hold names that id; neither logs a handler error.
				System.IO.StringWriter log = new System.IO.StringWriter();
				Console.SetError(log);
				ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
				bag.items.Add(new ItemInfo { itemId = 940601, itemModelId = 201036, num = 2, gridId = 1 });
				Deliver(bag);
				Assert.Equal("2/1", Text(win, "m_CostItemCount"));
				Deliver(new ResItemRemoveMessage { itemId = 999999 });
				Console.SetError(console);
				Assert.DoesNotContain("handler error", log.ToString());
				Assert.Equal("2/1", Text(win, "m_CostItemCount"));
				Deliver(new ResItemInfosMessage { cellNum = 25 });
				Assert.Equal("[ff0000]0[-]/1", Text(win, "m_CostItemCount"));
				Assert.True(win.transform.Find("m_CostTip").gameObject.activeSelf);
				Assert.Equal("50 gold makes up what is missing", Text(win, "m_CostTip"));
				// The key's icon (OnLookItem) opens its tip.
				Click(win, "m_Icon/m_Icon");
				Assert.Equal("Lair Key", Text(WaitFor<BaseWindow>(EM_WinType.WinEquipItemTip), "m_Head/m_nameLabel"));
			}
			finally
			{
				Console.SetError(console);
				Close(EM_WinType.WinEquipItemTip, EM_WinType.WinPrivateBossItem, EM_WinType.WinMonsterBoss);
				Deliver(new ResItemInfosMessage { cellNum = 25 });
				Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo() });
				BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
				Frames(1);
			}
		}

		// The endless challenge's drop button opens WinChallengeDrop for the next floor: its description and one icon
		// per item of its q_reward_show.
		[Fact]
		public void ChallengeDropButtonShowsTheNextFloorsDrops()
		{
			Init("q_item", "q_dungeon_base", "q_global", "q_systemmessage");
			GrowthActivityJobTests.EnterAs(9532);
			WinChallenge win = Open<WinChallenge>(EM_WinType.WinChallenge);
			try
			{
				PanelChallenge page = Page<PanelChallenge>(win);
				Deliver(new ResEndlessChallengePanelMessage { maxId = 30001 });
				Frames(1);
				Click(page, "m_DropBtn");
				WinChallengeDrop drop = WaitFor<WinChallengeDrop>(EM_WinType.WinChallengeDrop);
				Assert.Equal("Clear the floor to win its drops", Text(drop, "des"));
				Assert.Equal(new[] { "Mana Potion", "Short Sword" }, Array.ConvertAll(drop.GetComponentsInChildren<ItemIconBase>(), i => i.transform.Find("m_NameLabel").GetComponent<UILabel>().text));
			}
			finally
			{
				Close(EM_WinType.WinChallengeDrop, EM_WinType.WinChallenge);
			}
		}

		// A draw's result window: once its opening tween has run and the items are revealed, draw again asks for
		// one draw (type 0) and ten (type 1).
		[Fact]
		public void FindTreasureResultDrawsAgainOnceTheRevealHasRun()
		{
			Init("q_global", "q_item", "q_systemmessage");
			GrowthActivityJobTests.EnterAs(9533);
			BaseWindow find = Open<BaseWindow>(EM_WinType.WinFindTreasure);
			try
			{
				ResFindTreasureMessage draw = new ResFindTreasureMessage { score = 10 };
				draw.storageItems.Add(new ItemInfo { itemModelId = 1, num = 1 });
				foreach (string button in new[] { "OneBtn", "TenBtn" })
				{
					Sent<ReqFindTreasureMessage>(() => Click(find, "m_TabBtnList/PanelFindTreasure/m_BtnFindOne"));
					Deliver(draw);
					WinFindTreasureResult result = WaitFor<WinFindTreasureResult>(EM_WinType.WinFindTreasureResult);
					Until(() => false);
					Assert.Equal(button == "OneBtn" ? 0 : 1, Sent<ReqFindTreasureMessage>(() => Click(result, button)).type);
					Deliver(draw);
					Close(EM_WinType.WinFindTreasureResult);
				}
			}
			finally
			{
				Close(EM_WinType.WinFindTreasureResult, EM_WinType.WinFindTreasure);
			}
		}

		// Entries: the hero-spirit window's enter asks for its vault alone (720211, type 0); Mordor's team and auto
		// entries ask for the gate with a team (type 1) while the activity is open.
		[Fact]
		public void HeroSpiritAndMordorEntriesAskForTheirDungeon()
		{
			Init("q_dungeon_base", "q_active_event", "q_global", "q_item", "q_systemmessage");
			DBMgr.GetInstance().V_ActivityConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9534);
			Records(new RecordBean { q_group = 9101, count = 2 }, new RecordBean { q_group = 8001, count = 2 });
			WinEudemonDungeon hero = Open<WinEudemonDungeon>(EM_WinType.WinEudemonDungeon);
			try
			{
				ReqEnterDungeonMessage req = Sent<ReqEnterDungeonMessage>(720211, () => Click(hero, "m_EnterBtn"));
				Assert.Equal(9101, req.dungeonId);
				Assert.Equal(0, req.type);
			}
			finally
			{
				Close(EM_WinType.WinEudemonDungeon);
			}
			Deliver(new ResActivityOpenMessage { activityId = 10012, isOpen = true });
			WinMordor mordor = Open<WinMordor>(EM_WinType.WinMordor);
			try
			{
				mordor.F_Refresh(8001, DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(10012));
				foreach (string button in new[] { "BtnEnterTeam", "BtnAutoEnter" })
				{
					ReqEnterDungeonMessage req = Sent<ReqEnterDungeonMessage>(720211, () => Click(mordor, button));
					Assert.Equal(8001, req.dungeonId);
					Assert.Equal(1, req.type);
				}
			}
			finally
			{
				Close(EM_WinType.WinMordor);
				Deliver(new ResActivityOpenMessage { activityId = 10012, isOpen = false });
				Records();
			}
		}

		// The hero-spirit window's enter with no attempts left (the record's count 0) offers more: without VIP it opens
		// WinVipTip on the first VIP level whose q_magicruins buys some, `VIP1` with `1` a day.
		[Fact]
		public void HeroSpiritEnterWithNoAttemptsLeftNamesTheVipThatBuysMore()
		{
			Init("q_dungeon_base", "q_global", "q_item", "q_systemmessage", "q_vip");
			DBMgr.GetInstance().V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9536);
			Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo() });
			Records(new RecordBean { q_group = 9101, count = 0 });
			WinEudemonDungeon hero = Open<WinEudemonDungeon>(EM_WinType.WinEudemonDungeon);
			try
			{
				Click(hero, "m_EnterBtn");
				WinVipTip tip = WaitFor<WinVipTip>(EM_WinType.WinVipTip);
				Assert.Equal("VIP1", Text(tip, "m_VipLevelLabel"));
				Assert.Equal("1", Text(tip, "m_CountLabel"));
			}
			finally
			{
				Close(EM_WinType.WinVipTip, EM_WinType.WinEudemonDungeon);
				Records();
			}
		}

		// At VIP 4 the boss list's go opens WinPrivateBossItem on the Red Dragon (with the gold for its missing key); with
		// the player dead by then (103101: HP 0) its OK is refused with q_systemmessage 134005 and asks to enter nothing
		// (no 720211).
		[Fact]
		public void PrivateBossEntryRefusesADeadPlayer()
		{
			Init("q_global", "q_map", "q_monster", "q_monster_boss", "q_dungeon_base", "q_item", "q_shop", "q_systemmessage");
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ShopConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9566);
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			Deliver(new ResGoldChangeMessage { gold = 100 });
			Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo { level = 4, realLevel = 4, open = true, remain = 2000000000 } });
			WinMonsterBoss win = Open<WinMonsterBoss>(EM_WinType.WinMonsterBoss);
			win.F_ShowIndexTab((int)EM_WinMonsterBossPage.OutdoorBoss);
			try
			{
				PanelPrivateBoss panel = Page<PanelPrivateBoss>(win);
				UICamera.Notify(panel.transform.Find("m_Grid/2002").gameObject, "OnClick", null);
				Frames(2);
				Click(panel, "Container/btu_005");
				WinPrivateBossItem item = WaitFor<WinPrivateBossItem>(EM_WinType.WinPrivateBossItem);
				Deliver(new ResHpChangeMessage { personId = 9566, currentHp = 0 });
				Assert.DoesNotContain(720211, SentIds(() => Click(item, "m_BtnOk")));
				Assert.True(Shown("You cannot do that while dead"));
			}
			finally
			{
				Close(EM_WinType.WinPrivateBossItem, EM_WinType.WinMonsterBoss);
				Deliver(new ResHpChangeMessage { personId = 9566, currentHp = 1000 });
				Deliver(new ResGoldChangeMessage { gold = 0 });
				Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo() });
				BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
			}
		}

		// The titans page: the task chest asks for the tasks (800050), whose answer opens WinCrossServerTask (the task's
		// text of q_titans_task); the
		// rules open WinCrossServerTips with their title; the rank opens WinRank on the titans ranking; the team match
		// asks for the cross dungeon of q_crossworld_global 88 (135001: 9501, type 1).
		[Fact]
		public void TitansPageButtonsOpenTasksRulesRankAndAskForTheTeamMatch()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_crossworld_global", "q_titans_task");
			DBMgr.GetInstance().V_CrossServerConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_TitansWarDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TitansWarDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9535);
			WinTitans win = Open<WinTitans>(EM_WinType.WinTitans);
			try
			{
				PanelTitansWar page = Page<PanelTitansWar>(win);
				Sent<ReqLoadMobaTaskMessage>(800050, () => Click(page, "m_BtnTask"));
				ResLoadMobaTaskMessage tasks = new ResLoadMobaTaskMessage { point = 30 };
				tasks.tasks.Add(new MobaTask { qid = 1, progress = 2, totality = 5 });
				Deliver(tasks);
				WinCrossServerTask taskWin = WaitFor<WinCrossServerTask>(EM_WinType.WinCrossServerTask);
				Assert.Equal("Take part in 5 titans wars", Text(taskWin, "m_RowGrid/00/des"));
				Assert.Equal("2/5", Text(taskWin, "m_RowGrid/00/progress"));

				Click(page, "m_BtnTips");
				BaseWindow tips = WaitFor<BaseWindow>(EM_WinType.WinCrossServerTips);
				Assert.Equal("Titans war rules", Text(tips, "frame/Panel/Lbl_Title2"));

				Click(page, "m_BtnRank");
				Assert.Equal(9, WaitFor<WinRank>(EM_WinType.WinRank).V_RankType);

				ReqEnterCrossDungeonMessage match = Sent<ReqEnterCrossDungeonMessage>(135001, () => Click(page, "m_BtnTeamMatch"));
				Assert.Equal(9501, match.dungeonId);
				Assert.Equal(1, match.type);
			}
			finally
			{
				Close(EM_WinType.WinRank, EM_WinType.WinCrossServerTips, EM_WinType.WinCrossServerTask, EM_WinType.WinTitans);
			}
		}

		// The titans page with the server's panel (139201: season 1, score 120) shows the grade of q_titans_rank the score
		// falls in (Silver) and that grade's season reward of q_titans_season_awards: its ring's level and items; the ring
		// button opens WinRingTips with the ring (q_ring 101) and its q_titans_ring title and stats.
		[Fact]
		public void TitansPageShowsTheGradesSeasonRingAndItsTip()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_ring", "q_titans_rank", "q_titans_season_awards", "q_titans_ring");
			DBMgr.GetInstance().V_RingConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_TitansWarDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TitansWarDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9563);
			Deliver(new ResMobaMainPanelMessage { season = 1, score = 120 });
			WinTitans win = Open<WinTitans>(EM_WinType.WinTitans);
			try
			{
				PanelTitansWar page = Page<PanelTitansWar>(win);
				Assert.Equal("Silver", Text(page, "m_Grade"));
				Assert.Equal("Lv.1", Text(page, "m_ringLvL"));
				Assert.Equal("Apple", Text(page, "m_RewardItems/0/m_NameLabel"));
				Assert.Equal("Mana Potion", Text(page, "m_RewardItems/1/m_NameLabel"));
				Click(page, "m_Ring");
				BaseWindow tip = WaitFor<BaseWindow>(EM_WinType.WinRingTips);
				Assert.Equal("Ring of Valor", Text(tip, "m_ringNameL"));
				Assert.Equal("Titan of Season 1", Text(tip, "m_titleL"));
				Assert.Equal("Max. life +500\nAttack +50", Text(tip, "m_attrL"));
			}
			finally
			{
				Close(EM_WinType.WinRingTips, EM_WinType.WinTitans);
				TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo = null;
			}
		}

		// A score past the last grade's (139201: 5000) shows the top grade of q_titans_rank, Gold, with its season ring;
		// more wars this season (11) than q_crossworld_global 94's count (10) show design_titans_desc20.
		[Fact]
		public void TitansPageShowsTheTopGradeAndTheSeasonsWarsCounted()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_ring", "q_titans_rank", "q_titans_season_awards", "q_titans_ring", "q_crossworld_global");
			DBMgr.GetInstance().V_RingConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_TitansWarDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TitansWarDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9567);
			Deliver(new ResMobaMainPanelMessage { season = 1, score = 5000, curSeasonJoinCount = 11 });
			WinTitans win = Open<WinTitans>(EM_WinType.WinTitans);
			try
			{
				PanelTitansWar page = Page<PanelTitansWar>(win);
				Assert.Equal("Grade: Gold", Text(page, "m_GradeDesc"));
				Assert.Equal("Lv.1", Text(page, "m_ringLvL"));
				Assert.Equal("Titans wars this season: all counted", Text(page, "m_GradeDesc2"));
			}
			finally
			{
				Close(EM_WinType.WinTitans);
				TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo = null;
			}
		}

		// WinTitans' score-reward tab (PanelTitansScoreReward) lists q_titans_point's rows of the panel's season with the
		// season points (139201: 120): the 100-point row's claim asks for it (139002: id 1), and the answer (139202) marks it taken.
		[Fact]
		public void TitansScoreRewardTabListsThePointRowsAndClaimsOne()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_titans_rank", "q_titans_season_awards", "q_titans_point");
			DBMgr.GetInstance().V_TitansWarDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TitansWarDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9564);
			Deliver(new ResMobaMainPanelMessage { season = 1, score = 120, point = 120 });
			WinTitans win = Open<WinTitans>(EM_WinType.WinTitans);
			try
			{
				Page<PanelTitansWar>(win);
				Click(win, "m_TabBtnList/m_AllTabBtn/ScoreReward/TabBtn");
				PanelTitansScoreReward page = Page<PanelTitansScoreReward>(win);
				Until(() => page.transform.Find("m_ScrollItemList/m_Grid/00001/m_ItemObj(Clone)") != null);
				Assert.Equal("120", Text(page, "m_pointL"));
				Assert.Equal("100", Text(page, "m_ScrollItemList/m_Grid/00000/m_ItemObj(Clone)/m_PointLabel"));
				Assert.Equal("300", Text(page, "m_ScrollItemList/m_Grid/00001/m_ItemObj(Clone)/m_PointLabel"));
				Transform claim = page.transform.Find("m_ScrollItemList/m_Grid/00000/m_ItemObj(Clone)/m_GetBtn");
				Assert.Equal(1, Sent<ReqMobaPointRewardMessage>(139002, () => UICamera.Notify(claim.gameObject, "OnClick", null)).id);
				ResMobaPointRewardMessage taken = new ResMobaPointRewardMessage();
				taken.receivedAwards.Add(1);
				Deliver(taken);
				Frames(2);
				Assert.True(page.transform.Find("m_ScrollItemList/m_Grid/00000/m_ItemObj(Clone)/m_HasGetMark").gameObject.activeSelf);
			}
			finally
			{
				// The window reopens on the tab shown last: back to the war tab for the other titans tests.
				win.F_ShowIndexTab(0);
				Close(EM_WinType.WinTitans);
				TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo = null;
				TitansWarMgr.GetInstance().V_Model.V_HasReceivePointRewardList = new System.Collections.Generic.List<int>();
			}
		}

		// The main UI's titans war panel (MainUIView.m_TitansWarPanel) shows once the match server sends both camps (139244);
		// the player's honour (139240) fills its honour tip from q_titans_strength (`Recruit`, `30/100`) and a kill broadcast
		// (139245) shows its banner with q_titans_broadcast's text over the killed player's name.
		[Fact]
		public void TitansCampsShowTheWarPanelWithHonourAndBroadcasts()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_titans_strength", "q_titans_broadcast");
			DBMgr.GetInstance().V_TitansWarDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TitansWarDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9565);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Transform panel = main.transform.Find("m_TitansWarPanel");
				Assert.False(panel.gameObject.activeSelf);
				ResMobaSimpleInfoMessage camps = new ResMobaSimpleInfoMessage();
				camps.playerSimpleInfos.Add(new PlayerSimpleInfo { pid = 9565, playerName = "s1.hero", job = 101, camp = 1 });
				camps.playerSimpleInfos.Add(new PlayerSimpleInfo { pid = 30001, playerName = "s3.Orm", job = 101, camp = 2 });
				Deliver(camps);
				Frames(2);
				Assert.True(panel.gameObject.activeSelf);

				Deliver(new ResPlayerHonourMessage { honourDto = new HonourDto { playerId = 9565, id = 1, exp = 30 } });
				Assert.Equal("Recruit", Text(panel, "m_HonorTipObj/m_HonorTipTitle"));
				Assert.Equal("30/100", Text(panel, "m_HonorTipObj/m_HonorTipValue"));

				Deliver(new ResBroadCastMessage { killId = 9565, broadCastId = 1, deadId = 30001 });
				Until(() => panel.Find("m_BroadTipObj").gameObject.activeSelf);
				Assert.Equal("First blood!", Text(panel, "m_BroadTipObj/m_CenterText"));
				Assert.Equal("s3.Orm", Text(panel, "m_BroadTipObj/m_RightHeadObj/m_RightPlayerName"));
			}
			finally
			{
				main.F_ShowHideTitansWarPanel(false);
				Close(EM_WinType.MainUIView);
			}
		}

		// The activity calendar (WinActivityDate) lists q_active_calendar a row a time, each day's activity in its column;
		// a day's activity opens its tip, without rewards (Mordor Patrol); the tip shown then for one with rewards (10050)
		// shows the reward block again.
		[Fact]
		public void ActivityCalendarListsTheRowsAndADayOpensItsActivitysTip()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_active_event", "q_active_calendar");
			DBMgr.GetInstance().V_ActivityConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9564);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinActivityDate);
			try
			{
				Transform grid = win.transform.Find("m_Grid");
				Assert.Equal("Every day", Text(grid, "m_RowItem_1(Clone)/m_TimeLabel"));
				Transform patrol = grid.Find("m_RowItem_2(Clone)/m_Pos");
				Assert.Equal(7, patrol.childCount);
				Assert.Equal("Mordor Patrol", Text(patrol, "m_DateItemPrefab(Clone)/m_NameLabel"));
				UICamera.Notify(patrol.GetChild(2).gameObject, "OnClick", null);
				WinActivityTips tips = WaitFor<WinActivityTips>(EM_WinType.WinActivityTips);
				Assert.True(Shown("Clear the gate of Mordor"));
				Assert.False(tips.transform.Find("m_RewardObj").gameObject.activeSelf);
				tips.F_Refresh(10050);
				Assert.True(tips.transform.Find("m_RewardObj").gameObject.activeSelf);
			}
			finally
			{
				Close(EM_WinType.WinActivityTips, EM_WinType.WinActivityDate);
			}
		}

		// The welfare hall: the premium claim (on by default) short of bound diamonds asks first with 117076; the
		// normal switch makes the claim the normal one (140001, type 1).
		[Fact]
		public void WelfareHallPremiumClaimAsksFirstAndTheNormalSwitchClaimsNormally()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_welfarehall", "q_welfarehall_reward");
			DBMgr.GetInstance().V_WelfareHallDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9536);
			ResWelfareHallInfoMessage info = new ResWelfareHallInfoMessage();
			info.infos.Add(new WelfareHallBean { type = 1, activate = 1, state = 1 });
			Deliver(info);
			WinWelfareHall win = Open<WinWelfareHall>(EM_WinType.WinWelfareHall);
			try
			{
				Transform row = win.transform.Find("m_UITable").GetChild(0);
				Click(row, "m_GainBtn");
				Until(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert) != null);
				Assert.True(Shown("Not enough bound diamonds: use diamonds for the rest?"));
				UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemTwoAlert);
				Frames(2);

				Click(win, "normal");
				Assert.False(win.F_IsSeniorGainReward());
				ReqWelfareHallRewardMessage claim = Sent<ReqWelfareHallRewardMessage>(() => Click(row, "m_GainBtn"));
				Assert.Equal(1, claim.id);
				Assert.Equal(1, claim.type);
			}
			finally
			{
				UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemTwoAlert);
				Close(EM_WinType.WinWelfareHall);
				WelfareHallMgr.GetInstance().V_Model.F_SetToggleType(true);
				WelfareHallMgr.GetInstance().V_Model.F_Release();
			}
		}

		// Special activities (700115): the first tab shows selected; next selects the second, a touched tab selects
		// itself and previous wraps round to the last.
		[Fact]
		public void SpecialActivitiesBrowseWithNextPreviousAndTheirTabs()
		{
			Init("q_global", "q_item", "q_systemmessage");
			GrowthActivityJobTests.EnterAs(9537);
			ResOperateActivityMessage list = new ResOperateActivityMessage();
			list.list.Add(new OperateActivityInfo { title = "Summer Sale", url = "" });
			list.list.Add(new OperateActivityInfo { title = "Lucky Draw", url = "" });
			Deliver(list);
			WinSpecialActivity win = Open<WinSpecialActivity>(EM_WinType.WinSpecialActivity);
			try
			{
				Transform grid = win.transform.Find("m_Grid");
				Func<string> selected = () =>
				{
					foreach (SpecialActivityItem item in grid.GetComponentsInChildren<SpecialActivityItem>())
					{
						if (item.transform.Find("m_TabObj/activate/Selected").gameObject.activeInHierarchy) return item.transform.Find("m_label_TabelName").GetComponent<UILabel>().text;
					}
					return null;
				};
				Assert.Equal("Summer Sale", selected());
				Click(win, "BtnNext");
				Assert.Equal("Lucky Draw", selected());
				Click(grid.GetChild(0), "m_TabObj");
				Assert.Equal("Summer Sale", selected());
				Click(win, "BtnPre");
				Assert.Equal("Lucky Draw", selected());
			}
			finally
			{
				Close(EM_WinType.WinSpecialActivity);
				Deliver(new ResOperateActivityMessage());
			}
		}

		// Seven days (738002: day 3, day 1 taken): day 2 is selected first, and the claim asks for it (738101).
		[Fact]
		public void SevenDaysClaimsTheFirstDayNotTaken()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_seven_reward");
			GrowthActivityJobTests.EnterAs(9538);
			ResSevenMessage state = new ResSevenMessage { day = 3 };
			state.rewards.Add(1);
			Deliver(state);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinSevenDaysReward);
			try
			{
				PanelSevenDays page = Page<PanelSevenDays>(win);
				Assert.Equal(2, Sent<ReqSevenRewardMessage>(() => Click(page, "m_GetBtn")).rewardId);
			}
			finally
			{
				Close(EM_WinType.WinSevenDaysReward);
				Deliver(new ResSevenMessage());
			}
		}

		// The reward list's level gifts: WinLevelReward's page lists the grades of q_grade_reward with the
		// server's states (125105: grade 10 claimable, 95 of its 100 left), and that grade's claim asks for it (125205).
		[Fact]
		public void LevelRewardListsTheGradesAndClaimsTheClaimableOne()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_grade_reward");
			GrowthActivityJobTests.EnterAs(9542);
			ResGradeRewardInfoMessage states = new ResGradeRewardInfoMessage();
			states.list.Add(new GradeRewardInfo { grade = 10, status = 1, avaliableCount = 95 });
			Deliver(states);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinLevelReward);
			try
			{
				const string ROW = "m_ScrollItemList/m_Grid/00001/m_ItemObj(Clone)/";
				// The sign-in tab is the first; the level gifts' tab is touched first.
				Until(() => win.V_IsEffectFinish);
				Frames(2);
				Click(win, "m_TabBtnList/m_AllTabBtn/LvGift/TabBtn");
				PanelLvGift page = Page<PanelLvGift>(win);
				Until(() => page.transform.Find(ROW + "m_LeftNumLabel") != null);
				Assert.Equal("10", Text(page, ROW + "m_LvLabel"));
				Assert.Equal("95/100", Text(page, ROW + "m_LeftNumLabel"));
				Assert.Equal(10, Sent<ReqGradeRewardMessage>(() => Click(page, ROW + "m_GetBtn")).grade);
			}
			finally
			{
				Close(EM_WinType.WinLevelReward);
				states.list[0].status = 0;
				Deliver(states);
			}
		}

		// The reward list's gift code page: a code of the wrong length shows 173002 and sends nothing; one of
		// 8 to 32 characters asks for its gift (125206 with the code).
		[Fact]
		public void GiftCodeOfTheWrongLengthIsRefusedAndARightOneAsked()
		{
			Init("q_global", "q_item", "q_systemmessage");
			GrowthActivityJobTests.EnterAs(9543);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinGiftExchange);
			try
			{
				PanelGiftExchange page = Page<PanelGiftExchange>(win);
				UIInput input = page.transform.Find("m_Input").GetComponent<UIInput>();
				input.value = "GIFT7";
				Assert.DoesNotContain(SentIds(() => Click(page, "ExchangeBtn")), id => id == 125206);
				Assert.True(Shown("A gift code has 8 to 32 characters"));
				input.value = "GIFT2025AB";
				Assert.Equal("GIFT2025AB", Sent<ReqGetGiftPackageMessage>(() => Click(page, "ExchangeBtn")).code);
			}
			finally
			{
				Close(EM_WinType.WinGiftExchange);
			}
		}

		// The reward list's collect page: WinColectReward's page asks for its panel (736011) and lists the
		// exchanges of q_collect_word; with 5 Apples and 3 Mana Potions in the bag the first (2 Apples and a Mana Potion
		// for a Short Sword) can be made, and its button asks for it (736008: exchange 1). Its answer with no use left
		// (736110) greys the button and swaps its enabled label for the disabled one.
		[Fact]
		public void CollectPageAsksForItsPanelAndMakesAnExchangeTheBagHolds()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_collect_word");
			DBMgr.GetInstance().V_CollectWordDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9544);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 900001, itemModelId = 1, num = 5, gridId = 1 });
			bag.items.Add(new ItemInfo { itemId = 900002, itemModelId = 2, num = 3, gridId = 2 });
			Deliver(bag);
			BaseWindow win = null;
			PanelCollect page = null;
			Sent<ReqGetCollectWordMessage>(() =>
			{
				win = Open<BaseWindow>(EM_WinType.WinColectReward);
				page = Page<PanelCollect>(win);
			});
			try
			{
				Transform first = page.transform.Find("m_grid").GetChild(1);
				Assert.Equal("Short Sword", Text(first, "m_reward/m_NameLabel"));
				Assert.True(first.Find("m_btn").GetComponent<UIButton>().isEnabled);
				Assert.Equal(1, Sent<ReqCollectWordExchangeMessage>(() => UICamera.Notify(first.Find("m_btn").gameObject, "OnClick", null)).exchangeId);
				Deliver(new ResCollectWordExchangeMessage { exchangeId = 1, canExchangeNum = 0 });
				Assert.False(first.Find("m_btn").GetComponent<UIButton>().isEnabled);
				Assert.False(first.Find("m_enableLabel").gameObject.activeSelf);
				Assert.True(first.Find("m_disableLabel").gameObject.activeSelf);
			}
			finally
			{
				Close(EM_WinType.WinColectReward);
				Deliver(new ResItemInfosMessage { cellNum = 25 });
				Deliver(new ResCollectWordMessage());
			}
		}

		// The server map: WinServermap's lost-world page has a tab for the dungeon of q_oblivion (60003), which
		// lists its boss of q_monster_boss, the Lost Titan, with its q_monster stats and the attempts left of the player's
		// record of a VIP 0 player's q_vip 3 (2/3), and the buff's countdown of the server's panel (142201); the island
		// loot log tab shows the server's log (144227). An answer with no buff time asks for the panel no more.
		[Fact]
		public void ServerMapShowsTheLostWorldsBossAndTheIslandLootLog()
		{
			Init("q_global", "q_map", "q_monster", "q_monster_boss", "q_dungeon_base", "q_oblivion", "q_vip", "q_item", "q_systemmessage");
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9545);
			Records(new RecordBean { q_group = 60003, count = 2 });
			WinServermap win = Open<WinServermap>(EM_WinType.WinServermap);
			try
			{
				PanelLostWorld page = Page<PanelLostWorld>(win);
				Until(() => Text(page, "m_HPLabel") == "800000");
				Assert.Equal("Lost Titan", Text(page, "m_Grid/2003/m_LblName"));
				Assert.Equal("800000", Text(page, "m_HPLabel"));
				Assert.Equal("2/3", Text(page, "m_RemainCount"));
				// An answer with no buff time starts no countdown, so it asks for the panel (142001) no more.
				Assert.DoesNotContain(142001, SentIds(() =>
				{
					Deliver(new ResOblivionInfoMessage());
					for (int i = 0; i < 3; i++)
					{
						Frames(1);
						Core.Timer.TimerHeap.Tick();
					}
				}));
				Deliver(new ResOblivionInfoMessage { buffEndTime = (BattleMgr.V_ServerTime + 90) * 1000L });
				Until(() => Text(page, "m_TimeLabel").StartsWith("Buff ends in 1m"));
				Assert.StartsWith("Buff ends in 1m", Text(page, "m_TimeLabel"));

				Click(win, "m_TabBtnList/m_AllTabBtn/DropLogs/TabBtn");
				Page<PanelBossDropLogs2>(win);
				ResIslandBossDropLogMessage island = new ResIslandBossDropLogMessage();
				BossDropLog log = new BossDropLog { top = 1, noticType = 9001 };
				log.player.Add(new PlayerInfoParam { playerId = 20001, playerName = "Ares" });
				log.values.Add("the Lost Titan");
				island.logs.Add(log);
				Deliver(island);
				Assert.True(Shown("Ares defeated the Lost Titan and won its treasure"));
			}
			finally
			{
				// The window opens next time on the tab shown last: back to the lost world.
				Click(win, "m_TabBtnList/m_AllTabBtn/LostWorld/TabBtn");
				Close(EM_WinType.WinServermap);
				Records();
			}
		}

		// The round dungeon's raid window offers as many rounds as the record has attempts left (2 here, which the
		// plus button doesn't pass), and its OK asks for the rounds chosen (700257: one, after the minus button).
		[Fact]
		public void RoundRaidOffersTheAttemptsLeftAndSendsTheRoundsChosen()
		{
			Init("q_dungeon_base", "q_global", "q_vip", "q_item", "q_systemmessage");
			GrowthActivityJobTests.EnterAs(9540);
			Records(new RecordBean { q_group = 9301, count = 2, isComplete = true });
			try
			{
				RaidCallBack.OnRaidButtonClick(EM_WinType.WinMopUpRound, 9301, true, null);
				WinMopUpRound raid = WaitFor<WinMopUpRound>(EM_WinType.WinMopUpRound);
				Assert.Equal("2", Text(raid, "m_CountLabel"));
				Click(raid, "m_PlusBtn");
				Assert.Equal("2", Text(raid, "m_CountLabel"));
				Click(raid, "m_MinusBtn");
				Assert.Equal(1, Sent<ReqDungeonRaidMessage>(700257, () => Click(raid, "m_OkBtn")).bossCount);
			}
			finally
			{
				Close(EM_WinType.WinMopUpRound);
				Records();
			}
		}

		// Tab pages: WinTencentActivity's charge page's button opens the charge window; WinMergeActivity's double-exp
		// page shows its q_activities text and asks for the event's times (700014: activity 10022).
		[Fact]
		public void TencentChargeAndMergeDoubleExpPagesShowAndAct()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_activities");
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9541);
			BaseWindow tencent = Open<BaseWindow>(EM_WinType.WinTencentActivity);
			try
			{
				Until(() => tencent.V_IsEffectFinish);
				Click(tencent, "m_TabBtnList/m_AllTabBtn/Activity2/TabBtn");
				PanelTencentActivity2 charge = Page<PanelTencentActivity2>(tencent);
				Click(charge, "m_ChargeBtn");
				WaitFor<WinChargeActivity>(EM_WinType.WinChargeActivity);
			}
			finally
			{
				Close(EM_WinType.WinChargeActivity, EM_WinType.WinTencentActivity);
			}
			BaseWindow merge = null;
			ReqActivityReceiveAwardMessage req = Sent<ReqActivityReceiveAwardMessage>(700014, () =>
			{
				// The window reopens on the tab shown last: its double-exp tab (0) is asked for.
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinMergeActivity);
				Frames(2);
				UIManager.GetInstance().F_ShowWin(EM_WinType.WinMergeActivity, true, w => w.F_ShowIndexTab(0));
				merge = WaitFor<BaseWindow>(EM_WinType.WinMergeActivity);
				Page<PanelMergeDoubleExp>(merge);
			});
			try
			{
				Assert.Equal(10022, req.activityId);
				Assert.Equal("Merged servers: monsters give double exp\nuntil the event ends", Text(merge.GetComponentInChildren<PanelMergeDoubleExp>(), "m_DescLab"));
			}
			finally
			{
				Close(EM_WinType.WinMergeActivity);
				// Other tests load their own q_activities into it.
				DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			}
		}

		// The holiday list's Mordor patrol row opens its tip with its refresh and description, and its go button opens
		// WinMordor (q_open_ui 134).
		[Fact]
		public void HolidayRowOpensItsTipAndItsGoButtonOpensWinMordor()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_active_event", "q_active_reward");
			DBMgr.GetInstance().V_ActivityConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityConfigDB.F_InitConfigInfo();
			// The holiday list keeps the rows it first read (ActivityConfigDB.m_Activelist), maybe another test's table.
			typeof(ActivityConfigDB).GetField("m_Activelist", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(DBMgr.GetInstance().V_ActivityConfigDB, null);
			GrowthActivityJobTests.EnterAs(9539);
			ResBriskInfoMessage brisk = new ResBriskInfoMessage { score = 30 };
			brisk.brisks.Add(new BriskInfo { id = 202, progress = 1, totality = 3, score = 10, isOpen = true });
			Deliver(brisk);
			WinActivity hub = Open<WinActivity>(EM_WinType.WinActivity);
			try
			{
				// The window opens on the tab it had open last; its tabs answer once it has slid in.
				Until(() => hub.V_IsEffectFinish);
				Click(hub, "m_TabBtnList/m_AllTabBtn/Holiday/TabBtn");
				Transform row = null;
				Until(() => (row = Array.Find(hub.GetComponentsInChildren<ActivityItemView>(), r => r.V_Cfg != null && r.V_Cfg.q_id == 202)?.transform) != null);
				UICamera.Notify(row.gameObject, "OnClick", null);
				WinActivityTips tips = WaitFor<WinActivityTips>(EM_WinType.WinActivityTips);
				Assert.True(Shown("Every day (resets daily)"));
				Assert.True(Shown("Clear the gate of Mordor"));
				Close(EM_WinType.WinActivityTips);
				Click(row, "m_GoBtn");
				WaitFor<WinMordor>(EM_WinType.WinMordor);
			}
			finally
			{
				Close(EM_WinType.WinMordor, EM_WinType.WinActivityTips, EM_WinType.WinActivity);
				Deliver(new ResBriskInfoMessage());
			}
		}

		// At VIP 0 the Qixi tree's add-shakes button opens WinVipTip for the first level whose q_vip q_tree_num buys
		// shakes: VIP 1, 1 a day.
		[Fact]
		public void QixiAddShakesAtVipZeroOpensTheVipTipOfTheFirstLevelThatBuysShakes()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_vip");
			DBMgr.GetInstance().V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9561);
			Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo() });
			WinQixiActivity win = Open<WinQixiActivity>(EM_WinType.WinQixiActivity);
			try
			{
				PanelShakeTree tree = Page<PanelShakeTree>(win);
				Click(tree, "m_BtnAddCount");
				WinVipTip tip = WaitFor<WinVipTip>(EM_WinType.WinVipTip);
				Assert.Equal("VIP1", Text(tip, "m_VipLevelLabel"));
				Assert.Equal("1", Text(tip, "m_CountLabel"));
			}
			finally
			{
				Close(EM_WinType.WinVipTip, EM_WinType.WinQixiActivity);
			}
		}

		// The VIP privilege window shows its level's q_vip_tips.
		[Fact]
		public void VipPrivilegeWindowShowsTheLevelsTips()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_vip");
			DBMgr.GetInstance().V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9562);
			Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo() });
			WinVipPrivilege vip = Open<WinVipPrivilege>(EM_WinType.WinVipPrivilege);
			try
			{
				Assert.Equal("VIP 0: no boss home", Text(vip, "m_VipDesc"));
			}
			finally
			{
				Close(EM_WinType.WinVipPrivilege);
			}
		}

		// The SVIP window asks for its activity's details at its Start (700014 for 10031), and
		// the answer (700098) shows the contact's name and QQ in the window's own labels, not in its reward
		// icon template's.
		[Fact]
		public void SvipWindowShowsTheContactItsStartAskedFor()
		{
			Init("q_global", "q_item");
			GrowthActivityJobTests.EnterAs(9563);
			WinSVIP svip = null;
			ReqActivityReceiveAwardMessage asked = Sent<ReqActivityReceiveAwardMessage>(700014, () => svip = Open<WinSVIP>(EM_WinType.WinSVIP));
			try
			{
				Assert.Equal(10031, asked.activityId);
				Deliver(new ResActivitySuperVipMessage { name = "Lia", contact = "QQ 800123", pictureUrl = "file://" + System.IO.Path.Combine(Application.dataPath, "Cdn", "ver_new.txt") });
				Assert.Equal("Lia", Text(svip, "m_NameLabel"));
				Assert.Equal("QQ 800123", Text(svip, "m_QQLabel"));
				Assert.Equal(string.Empty, Text(svip, "m_ItemPrefab/m_NameLabel"));
				// Its reward icons are q_global 87's items, the icon template hidden.
				Assert.Equal(new[] { "Mana Potion", "Ruby" }, Array.ConvertAll(svip.GetComponentsInChildren<ItemIconBase>(), i => Text(i, "m_NameLabel")));
			}
			finally
			{
				Close(EM_WinType.WinSVIP);
			}
		}

		// The ring hunt's step page lists the step's goals of q_ring_find_host: with a Knight Mail of one rare star worn
		// the one-star goal offers its claim (736060: rewardId 1001) and the five-star goal is not met; the server's
		// answer (736161, goal 1001 claimed) marks the goal gained. Beside each goal the list's row template stays hidden.
		[Fact]
		public void RingHuntStepPageListsTheGoalsAndClaimsTheMetOne()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_ring", "q_ring_find_host");
			DBMgr.GetInstance().V_RingConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_RingActivityConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9542);
			MU.Ring.RingMgr.GetInstance().v_ringactivity.F_Release();
			EquipInfo mail = new EquipInfo { itemId = 42, itemModelId = 6 };
			mail.itemAttributes.Add(new EquipAttribute { attributeType = 1, attributeValue = 10 });
			Deliver(new WearEquipItemMessage { equip = mail, posite = (int)EM_EquWearType.Armor });
			Deliver(new ResRingFindHostMessage { step = 1 });
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinRingActivity);
			try
			{
				MU.UI.Ring.PanelRingActivity page = Page<MU.UI.Ring.PanelRingActivity>(win);
				Frames(4);
				Transform met = page.transform.Find("m_ScrollItemList/m_Grid/00000/m_ItemObj(Clone)");
				Assert.False(page.transform.Find("m_ScrollItemList/m_Grid/00000/m_ItemObj").gameObject.activeSelf);
				Assert.Equal("Wear gear with 1 rare star", Text(met, "m_TagetDec"));
				Assert.Equal("[ff0000](1/5)[-]", Text(page.transform.Find("m_ScrollItemList/m_Grid/00001/m_ItemObj(Clone)"), "m_TargetNum"));
				ReqRingFindHostGetRewardMessage claim = Sent<ReqRingFindHostGetRewardMessage>(736060, () => Click(met, "m_gainbtn"));
				Assert.Equal(1001, claim.rewardId);
				ResRingFindHostMessage gained = new ResRingFindHostMessage { step = 1 };
				gained.rewardIds.Add(1001);
				Deliver(gained);
				Assert.True(met.Find("m_gained").gameObject.activeSelf);
				Assert.False(met.Find("m_gainbtn").gameObject.activeSelf);
			}
			finally
			{
				MU.Ring.RingMgr.GetInstance().v_ringactivity.F_Release();
				Close(EM_WinType.WinRingActivity);
			}
		}

		// The carnival page asks for its state (700014: activity 10300, type 16) and shows the server's answer (700224):
		// the tier and tickets, the tasks of q_carnival_task with unfinished ones first, the rewards of the tier; a
		// reward the tickets reach asks for it (700225: 1002, slot 2); the tips button opens the tip, whose OK closes it.
		[Fact]
		public void CarnivalPageShowsTheTierAndClaimsAReward()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_carnival_task", "q_carnival_reward");
			GrowthActivityJobTests.EnterAs(9543);
			BaseWindow win = null;
			ReqActivityReceiveAwardMessage ask = Sent<ReqActivityReceiveAwardMessage>(700014, () =>
			{
				win = Open<BaseWindow>(EM_WinType.WinCarvinalTask);
				Page<PanelCarnivalTask>(win);
			});
			try
			{
				Assert.Equal(PanelCarnivalTask.ACTIVITYID, ask.activityId);
				Assert.Equal(16, ask.type);
				ResActivityTreasureMessage state = new ResActivityTreasureMessage { worldLevel = 1, treasureKey = 40, treasureFloor = 1 };
				state.conditions.Add(new TreasureCondition { type = 101, times = 3 });
				state.rewards.Add(1001);
				Deliver(state);
				Frames(4);
				PanelCarnivalTask page = win.GetComponentInChildren<PanelCarnivalTask>();
				Assert.Equal("Carnival tier 1", Text(page, "m_CurrentCarnivalLevel"));
				Assert.Equal("Clear the gate of Mordor", Text(page, "m_CurrentLevelTasks/m_Grid/00000/m_ItemObj(Clone)/m_DescLabel"));
				Assert.Equal("[1eff00]3/3[-]", Text(page, "m_CurrentLevelTasks/m_Grid/00001/m_ItemObj(Clone)/m_ProgressLabel"));
				Assert.True(page.transform.Find("m_RewardItems/1/m_HasGetMark").gameObject.activeSelf);
				ReqActivityTreasureRewardMessage claim = Sent<ReqActivityTreasureRewardMessage>(700225, () => Click(page, "m_RewardItems/2/m_GetBtn"));
				Assert.Equal(1002, claim.rewardId);
				Assert.Equal(2, claim.index);

				Click(page, "TipsBtn");
				BaseWindow tips = WaitFor<BaseWindow>(EM_WinType.WinCarnivalTaskTips);
				Click(tips, "OkBtn");
				Frames(4);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinCarnivalTaskTips));
			}
			finally
			{
				Close(EM_WinType.WinCarnivalTaskTips, EM_WinType.WinCarvinalTask);
			}
		}

		// WinMergeActivity's login-gift page lists the gifts of q_activities 10028 with the states of the server's panel
		// (700015: the leader's taken, the member's not reached, the joined player's claimable); the joined player's
		// claim asks for its own award (700014: type Guild_Enter), the list row's index picking the award.
		[Fact]
		public void MergeLoginGiftPageShowsTheStatesAndClaimsTheRowsAward()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_activities");
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9544);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinMergeActivity);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/League/TabBtn");
				PanelMergeLeague page = Page<PanelMergeLeague>(win);
				Deliver(new ResActivityAwardPanelMessage { activityId = 10028, presidentAward = 2, memberAward = 0, enterAward = 1 });
				Frames(4);
				Transform rows = page.transform.Find("m_ScrollItemList/m_Grid");
				Assert.True(rows.Find("00000/m_ItemObj(Clone)/m_HasGetMark").gameObject.activeSelf);
				Assert.True(rows.Find("00001/m_ItemObj(Clone)/m_NotReachMark").gameObject.activeSelf);
				Assert.Equal("Short Sword", Text(rows, "00002/m_ItemObj(Clone)/m_Icons/1/m_NameLabel"));
				ReqActivityReceiveAwardMessage claim = Sent<ReqActivityReceiveAwardMessage>(700014, () => Click(rows, "00002/m_ItemObj(Clone)/m_GetBtn"));
				Assert.Equal(10028, claim.activityId);
				Assert.Equal((int)EM_KaiFuRewardType.Guild_Enter, claim.type);
			}
			finally
			{
				Close(EM_WinType.WinMergeActivity);
				// Other tests load their own q_activities into it.
				DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			}
		}

		// WinReturnActivity's recall pages, with the server's recall state (122204: activity 10030, code 77001): the
		// comrades page's list button opens WinRecallPlayerList, which lists the server's players (122208), and a row's
		// recall asks for that player (122205: roleId 501) with the 201014 tip; its code button opens
		// WinRecallCodeMessage with the user's code, whose copy shows 201015. The old-friends page's claim with no code
		// sends nothing and shows 201030; its code list (122210) pastes a code into its input, and its claim sends that
		// code (122206: sN 88001).
		[Fact]
		public void ReturnRecallPagesRecallAPlayerAndSendAPastedCode()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_activities");
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9545);
			Deliver(new ResActivityLoginCallBackPanelMessage { activityId = 10030, endTimestamp = 2000000000, hasCalledNum = 1, callBackSN = 77001, activeDays = 2, needActiveDays = 5, activeDayLimit = 60, worldLevel = 100 });
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinReturnActivity);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Comrades/TabBtn");
				PanelComradesRecall comrades = Page<PanelComradesRecall>(win);
				Assert.Equal("Players recalled: 1", Text(comrades, "m_RecallNumLabel"));
				Sent<ReqActivityLoginCanCallListMessage>(122207, () =>
				{
					Click(comrades, "RecallListBtn");
					WaitFor<WinRecallPlayerList>(EM_WinType.WinRecallPlayerList);
				});
				ResActivityLoginCanCallListMessage players = new ResActivityLoginCanCallListMessage();
				players.canCallList.Add(new PlayerInfoForLoginCall { playerId = 501, playerName = "s1.Arwen", playerLevel = 80, job = 1 });
				Deliver(players);
				Transform row = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRecallPlayerList).transform.Find("m_Grid/m_ItemPrefab(Clone)");
				Assert.Equal("Arwen", Text(row, "m_NameLabel"));
				ReqActivityLoginCallBackMessage recall = Sent<ReqActivityLoginCallBackMessage>(122205, () => Click(row, "m_Button"));
				Assert.Equal(10030, recall.activityId);
				Assert.Equal(501, recall.roleId);
				Assert.True(Shown("Recall sent"));
				UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
				Close(EM_WinType.WinRecallPlayerList);

				Click(comrades, "RecallCodeBtn");
				WinRecallCodeMessage code = WaitFor<WinRecallCodeMessage>(EM_WinType.WinRecallCodeMessage);
				Assert.Equal("77001", Text(code, "m_CodeLabel"));
				Click(code, "CopyBtn");
				Assert.True(Shown("Copied: send it to your friends"));
				Close(EM_WinType.WinRecallCodeMessage);

				Click(win, "m_TabBtnList/m_AllTabBtn/Thanks/TabBtn");
				PanelThanksOldFriends thanks = Page<PanelThanksOldFriends>(win);
				Assert.Empty(SentIds(() => Click(thanks, "m_AndriodObjs/m_GetBtn")));
				Assert.True(Shown("Enter a recall code first"));
				UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
				Click(thanks, "CodeListBtn");
				WaitFor<WinRecallCodeList>(EM_WinType.WinRecallCodeList);
				ResActivityLoginCalledListMessage called = new ResActivityLoginCalledListMessage();
				called.calledList.Add(new PlayerInfoForLoginCall { playerId = 502, playerName = "Boromir", playerLevel = 90, job = 2, SN = 88001 });
				Deliver(called);
				Click(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRecallCodeList), "m_Grid/m_ItemPrefab(Clone)/PasteBtn");
				Frames(4);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRecallCodeList));
				ReqActivityLoginCallBackInputSNMessage send = Sent<ReqActivityLoginCallBackInputSNMessage>(122206, () => Click(thanks, "m_AndriodObjs/m_GetBtn"));
				Assert.Equal(88001, send.sN);
			}
			finally
			{
				Close(EM_WinType.WinRecallCodeList, EM_WinType.WinRecallCodeMessage, EM_WinType.WinRecallPlayerList, EM_WinType.WinReturnActivity);
				// Other tests load their own q_activities into it.
				DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			}
		}

		// WinEragonActivity's gift-exchange page lists the exchanges of q_drop_activity for the server's activity (138205):
		// 2 Apples for a Mana Potion, one of three used, and 50 Apples for a Short Sword; with 5 Apples in the bag the
		// first one's exchange asks for it (700014: activity 10040, type 1).
		[Fact]
		public void EragonGiftExchangePageListsTheExchangesAndAsksForOne()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_drop_activity");
			DBMgr.GetInstance().V_CollectActivityDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9546);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 46, itemModelId = 1, num = 5, gridId = 1 });
			Deliver(bag);
			ResDropActivityPanel2Message panel = new ResDropActivityPanel2Message { activityId = 10040, remain = 90000 };
			panel.exchange.Add(new DropActivityBean { type = 1, personLimit = 1 });
			Deliver(panel);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinEragonActivity);
			try
			{
				PanelEragonAcitivityGiftExchange page = Page<PanelEragonAcitivityGiftExchange>(win);
				Transform rows = page.transform.Find("m_scrollItemList/m_Grid");
				Assert.Equal("Mana Potion", Text(rows, "00000/m_ItemObj(Clone)/m_group/1/m_NameLabel"));
				Assert.Equal("Exchanged [1eff00]1/3[-]", Text(rows, "00000/m_ItemObj(Clone)/m_limit"));
				Assert.Equal("Short Sword", Text(rows, "00001/m_ItemObj(Clone)/m_group/1/m_NameLabel"));
				ReqActivityReceiveAwardMessage ask = Sent<ReqActivityReceiveAwardMessage>(700014, () => Click(rows, "00000/m_ItemObj(Clone)/m_btn"));
				Assert.Equal(10040, ask.activityId);
				Assert.Equal(1, ask.type);
			}
			finally
			{
				Close(EM_WinType.WinEragonActivity);
			}
		}

		// WinEragonActivity's PVP page shows the server's ranking (138204: the top names, a robot's marker "!" as Robot, an
		// empty place as Vacant; the rewards) and the score (138201: 600 points select the 500-999 tier), and asks for
		// both activities when shown (700014, type 16).
		[Fact]
		public void EragonPvpPageShowsTheRankingAndTheScoreTier()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_drop_activity");
			DBMgr.GetInstance().V_CollectActivityDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9547);
			ResPVPScoreRankActivityPanelMessage rank = new ResPVPScoreRankActivityPanelMessage { activityId = 10041, remain = 90000 };
			rank.award.Add("1_5_1");
			rank.playerName.AddRange(new[] { "Aragorn", "!" });
			Deliver(rank);
			ResPVPScoreActivityPanelMessage score = new ResPVPScoreActivityPanelMessage { activityId = 10042, score = 600, remain = 90000 };
			score.showConfigList.Add(new ScoreActivityAwardShowConfig { lowerBound = 1000, upperBound = 9999, config = "3_1_1" });
			score.showConfigList.Add(new ScoreActivityAwardShowConfig { lowerBound = 500, upperBound = 999, config = "2_3_1" });
			Deliver(score);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinEragonActivity);
			try
			{
				Until(() => win.V_IsEffectFinish);
				ReqActivityReceiveAwardMessage ask = Sent<ReqActivityReceiveAwardMessage>(700014, () => Click(win, "m_TabBtnList/m_AllTabBtn/PVP/TabBtn"));
				Assert.Equal(16, ask.type);
				PanelEragonAcitivityPVP page = Page<PanelEragonAcitivityPVP>(win);
				Assert.Equal(new[] { "Aragorn", "Robot", "Vacant" }, new[] { Text(page, "m_txtNames/1"), Text(page, "m_txtNames/2"), Text(page, "m_txtNames/3") });
				Assert.Equal("Apple", Text(page, "m_Grid/m_chargeItem(Clone)/m_NameLabel"));
				Assert.Equal("600", Text(page, "m_TotalScoreLab"));
				Transform tiers = page.transform.Find("m_scrollItemList/m_Grid");
				Assert.Equal("500-999", Text(tiers, "00001/m_ItemObj(Clone)/m_ScoreLabel"));
				Assert.True(tiers.Find("00001/m_ItemObj(Clone)/m_SelectObj").gameObject.activeSelf);
				Assert.False(tiers.Find("00000/m_ItemObj(Clone)/m_SelectObj").gameObject.activeSelf);
				// The window opens next time on the tab shown last: back to the gift-exchange page.
				Click(win, "m_TabBtnList/m_AllTabBtn/GiftExchange/TabBtn");
			}
			finally
			{
				Close(EM_WinType.WinEragonActivity);
			}
		}

		// WinEragonActivity's rise-up page asks for its activity when the server's panel is there (700014: 10043, type 16)
		// and shows the time left (138200: 90000 s, counted down a second at once: 1d0h).
		[Fact]
		public void EragonRiseUpPageAsksForItsActivityAndShowsTheTimeLeft()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_drop_activity");
			DBMgr.GetInstance().V_CollectActivityDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9548);
			Deliver(new ResPlayerLevelActivityPanelMessage { activityId = 10043, awardConfig = "", remain = 90000 });
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinEragonActivity);
			try
			{
				Until(() => win.V_IsEffectFinish);
				ReqActivityReceiveAwardMessage ask = Sent<ReqActivityReceiveAwardMessage>(700014, () =>
				{
					Click(win, "m_TabBtnList/m_AllTabBtn/RiseUp/TabBtn");
					Frames(2);
				});
				Assert.Equal(10043, ask.activityId);
				Assert.Equal(16, ask.type);
				PanelEragonActivityRiseUp page = Page<PanelEragonActivityRiseUp>(win);
				Assert.Equal("1d0h", Text(page, "m_remainTime"));
				// The window opens next time on the tab shown last: back to the gift-exchange page.
				Click(win, "m_TabBtnList/m_AllTabBtn/GiftExchange/TabBtn");
			}
			finally
			{
				Close(EM_WinType.WinEragonActivity);
			}
		}

		// The rise-up page's other button opens the web page of q_global 1422 through the SDK's web view: with
		// the plugin at 3.30 (the least the web view takes, else it refuses with 215001) the SDK call gets the address.
		[Fact]
		public void EragonRiseUpOtherButtonOpensItsAddressInTheWebView()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_drop_activity");
			DBMgr.GetInstance().V_CollectActivityDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9549);
			Deliver(new ResPlayerLevelActivityPanelMessage { activityId = 10043, awardConfig = "", remain = 90000 });
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinEragonActivity);
			System.IO.TextWriter console = Console.Out;
			System.IO.StringWriter log = new System.IO.StringWriter();
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/RiseUp/TabBtn");
				PanelEragonActivityRiseUp page = Page<PanelEragonActivityRiseUp>(win);
				// The engine stand-in's Android bridge logs each call into the plugin (an SDK call).
				Console.SetOut(log);
				Click(page, "m_btnOther");
				Console.SetOut(console);
				Assert.Contains("Android plugin call: SDKOpenQQVip(http://127.0.0.1:9101/riseup.html)", log.ToString());
				Click(win, "m_TabBtnList/m_AllTabBtn/GiftExchange/TabBtn");
			}
			finally
			{
				Console.SetOut(console);
				Close(EM_WinType.WinEragonActivity);
			}
		}

		private const string KAIFU_TABS = "m_TabBtnList/m_AllTabBtn/";

		// WinKaiFuActivity's ranking pages (PanelKaiFuRewardBase): each tab asks for the activity its function type
		// names in q_active_event (700014, type 16: gem 20001, recharge 20002, guild 20004, level 20005, mount 20007)
		// and the help button's tip then reads that page (KaiFuTip_N); a look-rank button the page shows opens the ranking
		// list (not the guild race's, which has none, nor the ended gem ranking's). With the gem ranking ended (700015:
		// rank 2, the band's reward claimable, the value's taken) the gem page lists q_activities 20001's rows with their
		// marks, and the band's mark claims it (700014: 20001, type Rank). Opened again without q_activities' rows, the
		// power, gem and guild pages build none and still show the player's place (they built their rows
		// again and again until the stack ran out).
		[Fact]
		public void KaiFuRankingPagesAskForTheirActivityAndTheBandClaimsItsReward()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_activities", "q_active_event");
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9550);
			Deliver(new ResActivityAwardPanelMessage { activityId = 20001, myRank = 2, myRankValue = 30, endTimestamp = 0, rankAward = 1, normalAward = 2, guildName = "" });
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinKaiFuActivity);
			try
			{
				Until(() => win.V_IsEffectFinish);
				string[] tabs = { "Recharge", "Guild", "LvRank", "Horse", "Gem" };
				int[] ids = { 20002, 20004, 20005, 20007, 20001 };
				string[] tips = { "Recharge ranking", "Guild race", "Level ranking", "Mount ranking", "Gem ranking" };
				int lists = 0;
				for (int i = 0; i < tabs.Length; i++)
				{
					ReqActivityReceiveAwardMessage ask = Sent<ReqActivityReceiveAwardMessage>(700014, () =>
					{
						Click(win, KAIFU_TABS + tabs[i] + "/TabBtn");
						Frames(2);
					});
					Assert.Equal(ids[i], ask.activityId);
					Assert.Equal(16, ask.type);
					Click(win, "m_BtnTip");
					Assert.StartsWith(tips[i], Text(WaitFor<BaseWindow>(EM_WinType.WinKaiFuTip), "m_DescLabel"));
					Close(EM_WinType.WinKaiFuTip);
					// A look-rank button the page shows opens its ranking list. The guild page has none to open (no
					// OnLookRankList) and shows no such button; the ended gem ranking hides its own.
					Transform look = win.transform.Find(KAIFU_TABS + tabs[i] + "/TabPanelObj/m_GoLookRankBtn");
					if (look.gameObject.activeInHierarchy)
					{
						UICamera.Notify(look.gameObject, "OnClick", null);
						WaitFor<WinSingleRank>(EM_WinType.WinSingleRank);
						Close(EM_WinType.WinSingleRank);
						lists++;
					}
				}
				Assert.Equal(3, lists);
				Transform rows = Page<MU.UI.kaifu.PanelKaiFuGem>(win).transform.Find("m_Grid");
				Assert.Equal(3, rows.childCount);
				Assert.Equal("Rank 2-10", Text(rows.GetChild(1), "m_TitleLabel"));
				Assert.Equal("Mana Potion", Text(rows.GetChild(1), "m_Grid/m_ItemIconPrefab(Clone)/m_NameLabel"));
				Assert.True(rows.GetChild(0).Find("m_NotReachMark").gameObject.activeSelf);
				Assert.True(rows.GetChild(2).Find("m_HasGetMark").gameObject.activeSelf);
				ReqActivityReceiveAwardMessage claim = Sent<ReqActivityReceiveAwardMessage>(700014, () => Click(rows.GetChild(1), "m_CanGetMark"));
				Assert.Equal(20001, claim.activityId);
				Assert.Equal((byte)EM_KaiFuRewardType.Rank, claim.type);

				Click(win, KAIFU_TABS + "Fightpower/TabBtn");
				Close(EM_WinType.WinKaiFuActivity);
				DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
				Deliver(new ResActivityAwardPanelMessage { activityId = 20003, myRank = 3, myRankValue = 52000, endTimestamp = 0, guildName = "" });
				Deliver(new ResActivityAwardPanelMessage { activityId = 20004, myRankValue = 3, endTimestamp = 0, guildName = "s1.Knights" });
				win = Open<BaseWindow>(EM_WinType.WinKaiFuActivity);
				Until(() => win.V_IsEffectFinish);
				Assert.Equal("My rank: 3", Text(Page<MU.UI.kaifu.PanelKaiFuFightpower>(win), "m_MyRankLabel"));
				Click(win, KAIFU_TABS + "Gem/TabBtn");
				Assert.Equal("My rank: 2", Text(Page<MU.UI.kaifu.PanelKaiFuGem>(win), "m_GemRankLabel"));
				Click(win, KAIFU_TABS + "Guild/TabBtn");
				Assert.Equal("Knights", Text(Page<MU.UI.kaifu.PanelKaiFuGuild>(win), "m_MyGuildNameLabel"));
			}
			finally
			{
				// The window opens next time on the tab shown last: back to the power ranking.
				Click(win, KAIFU_TABS + "Fightpower/TabBtn");
				Close(EM_WinType.WinKaiFuTip, EM_WinType.WinKaiFuActivity);
				ActivityMgr.GetInstance().V_Model.V_KaiFuInfos.Remove(20003);
				ActivityMgr.GetInstance().V_Model.V_KaiFuInfos.Remove(20004);
				// Other tests load their own q_activities into it.
				DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			}
		}

		// What the guild race's page does differently: its rows are the leader's, the members' and the joined player's
		// rewards in that order, each with its own award of the panel (700015: the leader's taken, the members' not
		// reached, the joined player's claimable), and the page names the player's guild without its server.
		[Fact]
		public void KaiFuGuildRacePageShowsEachRowsAwardAndClaimsTheJoinedPlayers()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_activities", "q_active_event");
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9551);
			Deliver(new ResActivityAwardPanelMessage { activityId = 20004, myRankValue = 3, endTimestamp = 0, presidentAward = 2, memberAward = 0, enterAward = 1, guildName = "s1.Knights" });
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinKaiFuActivity);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, KAIFU_TABS + "Guild/TabBtn");
				MU.UI.kaifu.PanelKaiFuGuild page = Page<MU.UI.kaifu.PanelKaiFuGuild>(win);
				Assert.Equal("Knights", Text(page, "m_MyGuildNameLabel"));
				Transform rows = page.transform.Find("m_Grid");
				Assert.Equal("Guild leader", Text(rows.GetChild(0), "m_TitleLabel"));
				Assert.True(rows.GetChild(0).Find("m_HasGetMark").gameObject.activeSelf);
				Assert.True(rows.GetChild(1).Find("m_NotReachMark").gameObject.activeSelf);
				Assert.Equal("Every member who joined", Text(rows.GetChild(2), "m_TitleLabel"));
				ReqActivityReceiveAwardMessage claim = Sent<ReqActivityReceiveAwardMessage>(700014, () => Click(rows.GetChild(2), "m_CanGetMark"));
				Assert.Equal(20004, claim.activityId);
				Assert.Equal((byte)EM_KaiFuRewardType.Guild_Enter, claim.type);
			}
			finally
			{
				Click(win, KAIFU_TABS + "Fightpower/TabBtn");
				Close(EM_WinType.WinKaiFuActivity);
				// The power-ranking test checks that only its own activity's panel is kept.
				ActivityMgr.GetInstance().V_Model.V_KaiFuInfos.Remove(20004);
				DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			}
		}

		// A ranking page's look-rank button (OnLookRankList) opens WinSingleRank on the page's rank type: the recharge
		// page asks for type 100 (720301), and the answer (700101) lists its rows, medals for the first three, and the
		// player's own rank. The page's ways-to-earn row template stays hidden.
		[Fact]
		public void KaiFuLookRankButtonListsThePagesRanking()
		{
			Init("q_global", "q_item", "q_systemmessage", "q_activities", "q_active_event");
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9553);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinKaiFuActivity);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, KAIFU_TABS + "Recharge/TabBtn");
				MU.UI.kaifu.PanelKaiFuRecharge page = Page<MU.UI.kaifu.PanelKaiFuRecharge>(win);
				Assert.False(page.transform.Find("m_WayGetItemPrefab").gameObject.activeSelf);
				ReqRanksQueryMessage ask = Sent<ReqRanksQueryMessage>(720301, () =>
				{
					Click(page, "m_GoLookRankBtn");
					WaitFor<WinSingleRank>(EM_WinType.WinSingleRank);
				});
				Assert.Equal(100, ask.type);
				ResRanksQueryMessage res = new ResRanksQueryMessage { type = 100, end = 20, count = 4, selfRank = 3 };
				foreach (string n in new[] { "s1.Ares", "s2.Lia", "s1.Hero", "s1.Mira" })
					res.ranks.Add(new RankInfo { name = n, job = 101, value = 900 - 100 * res.ranks.Count });
				Deliver(res);
				BaseWindow rank = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSingleRank);
				Until(() => rank.GetComponentsInChildren<SingleRankItem>().Length == 4);
				SingleRankItem[] rows = rank.GetComponentsInChildren<SingleRankItem>();
				Assert.Equal("Lia", Text(rows[1], "m_nameLabel"));
				Assert.Equal("800", Text(rows[1], "m_valueLabel"));
				Assert.Equal("tongyong_0300", rows[1].transform.Find("m_medalSprite").GetComponent<UISprite>().spriteName);
				Assert.Equal("4", Text(rows[3], "m_rankLabel"));
				Assert.Equal("My rank: 3", Text(rank, "m_myselfRankLabel"));
				Assert.Equal("Recharge", Text(rank, "m_headLabel"));
			}
			finally
			{
				Click(win, KAIFU_TABS + "Fightpower/TabBtn");
				Close(EM_WinType.WinSingleRank, EM_WinType.WinKaiFuActivity);
				DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			}
		}

		// The launch shop page (PanelNewServerOpen) asks for shop list 307 (105206) and lists q_shop's launch-shop rows
		// (type 7) with the server's prices and what is left (105105); a row's touch opens its shop tip, whose buy asks
		// for that row (105201: 30701 at 10 gold); the Mana Potion, above the player's 500 gold, sends nothing. The server time lies
		// inside the activity (q_active_event 9106's 20006), whose end a row's buy checks; the page, shown before the
		// activity is known, shows its dates and time left once the answer comes.
		[Fact]
		public void KaiFuLaunchShopListsItsGoodsAndBuysARow()
		{
			// The window opens on the power ranking, whose rows q_activities gives (as the program loads it).
			Init("q_global", "q_item", "q_systemmessage", "q_active_event", "q_shop", "q_activities");
			DBMgr.GetInstance().V_ShopConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9552);
			int serverTime = BattleMgr.V_ServerTime;
			BattleMgr.V_ServerTime = 1765756800;
			Deliver(new ResItemInfosMessage { cellNum = 25 });
			Deliver(new ResGoldChangeMessage { gold = 500 });
			ActivityMgr.GetInstance().V_Model.V_KaiFuInfos.Remove(20006);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinKaiFuActivity);
			try
			{
				Until(() => win.V_IsEffectFinish);
				ReqShopListMessage ask = Sent<ReqShopListMessage>(105206, () =>
				{
					Click(win, KAIFU_TABS + "Shop/TabBtn");
					Frames(2);
				});
				Assert.Equal(307, ask.shopModelId);
				ResShopItemListMessage list = new ResShopItemListMessage { shopModelId = 307 };
				list.shopItemList.Add(new ShopItemInfo { sellId = 30701, modelId = 1, moneyType = "2", gold = 10, originalGold = 20, limit_count = 5, buy_count = 1, append = "", lostTime = "" });
				list.shopItemList.Add(new ShopItemInfo { sellId = 30702, modelId = 2, moneyType = "2", gold = 600, originalGold = 1200, limit_count = 2, append = "", lostTime = "" });
				Deliver(list);
				MU.UI.kaifu.PanelNewServerOpen page = Page<MU.UI.kaifu.PanelNewServerOpen>(win);
				Deliver(new ResActivityAwardPanelMessage { activityId = 20006, startTimestamp = 1765670400, endTimestamp = 2000000000, guildName = "" });
				Until(() => (Text(page, "m_TimeLabel") ?? "").Contains("left"));
				Assert.EndsWith(" left)", Text(page, "m_TimeLabel"));
				Transform rows = page.transform.Find("m_Grid");
				Assert.Equal(2, rows.childCount);
				Assert.Equal("10", Text(rows.GetChild(0), "m_PriceLabel"));
				Assert.Equal("4", Text(rows.GetChild(0), "m_NumLabel"));
				UICamera.Notify(rows.GetChild(0).gameObject, "OnClick", null);
				BaseWindow tip = WaitFor<BaseWindow>(EM_WinType.WinEquipItemTip);
				ReqBuyItemMessage buy = Sent<ReqBuyItemMessage>(105201, () => Click(tip, "m_BtnShopBuy"));
				Assert.Equal(30701, buy.sellId);
				Assert.Equal(10, buy.gold);
				UICamera.Notify(rows.GetChild(1).gameObject, "OnClick", null);
				tip = WaitFor<BaseWindow>(EM_WinType.WinEquipItemTip);
				Assert.DoesNotContain(105201, SentIds(() => Click(tip, "m_BtnShopBuy")));
			}
			finally
			{
				Click(win, KAIFU_TABS + "Fightpower/TabBtn");
				MU.UI.UtilTip.F_CloseAllTip();
				UIManager.GetInstance().F_CloseAllAlert();
				Close(EM_WinType.WinKaiFuActivity);
				BattleMgr.V_ServerTime = serverTime;
				DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
				ActivityMgr.GetInstance().V_Model.V_KaiFuInfos.Remove(20006);
			}
		}
	}
}
