using System;
using System.Collections.Generic;
using System.Threading;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using MU.UI.activity;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Activities and PvP: mop-up, the daily hub, collect-fu, the arena result, the
	/// treasure warehouse and score shop, boss details, find your sister and truth or dare, through the
	/// project's own handlers and windows.
	/// </summary>
	[Collection("socket")]
	public class ActivityPvpTests
	{
		private const string DUNGEON_HEADER = "q_dungeonid:int\tq_name:str\tq_type:int\tq_group:int\tq_map_id:int\tq_level_min:int\tq_level_max:int\tq_addit_condition:str\tq_alive_time:int\tq_complete:str\tq_complete_describe:str\tq_complete_target:str\tq_desc:str\tq_encourage:int\tq_encourage_num:str\tq_evaluate:str\tq_evaluate_desc:str\tq_finish_countdown:int\tq_manual_num:int\tq_need_item:str\tq_open_time:str\tq_raid_condition:str\tq_raid_level:int\tq_reward_show:str\tq_start_countdown:int\tq_team_type:int\tq_vip:int";
		private const string MESSAGE_HEADER = "q_id:int\tq_system_message:str\tq_min_level:int\tq_max_level:int\tq_screentype:int\tq_site:str";

		private static void Frames(int n)
		{
			for (int i = 0; i < n; i++)
			{
				EnterFrameManager.GetInstance().F_Update();
				UnityEngine.EngineLoop.RunFrame();
				// GameEnter's Update drives the timers.
				Core.Timer.TimerHeap.Tick();
				Thread.Sleep(5);
			}
		}

		private static T Open<T>(EM_WinType type) where T : BaseWindow
		{
			BaseWindow opened = null;
			UIManager.GetInstance().F_ShowWin(type, false, w => opened = w, false);
			for (int i = 0; i < 30 && opened == null; i++) Frames(1);
			Frames(2);
			return Assert.IsType<T>(opened);
		}

		private static T WaitFor<T>(EM_WinType type) where T : BaseWindow
		{
			BaseWindow win = null;
			for (int i = 0; i < 30 && win == null; i++)
			{
				Frames(1);
				win = UIManager.GetInstance().F_GetWindowByType(type);
			}
			Frames(2);
			return Assert.IsType<T>(win);
		}

		private static void Close(params EM_WinType[] types)
		{
			foreach (EM_WinType t in types)
			{
				UIManager.GetInstance().F_CloseWin(t);
			}
			Frames(2);
		}

		private static object Field(object owner, string name)
		{
			for (Type t = owner.GetType(); t != null; t = t.BaseType)
			{
				System.Reflection.FieldInfo f = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly);
				if (f != null) return f.GetValue(owner);
			}
			throw new ArgumentException(name);
		}

		private static void Click(object owner, string button)
		{
			UnityEngine.Component c = (UnityEngine.Component)Field(owner, button);
			UICamera.Notify(c.gameObject, "OnClick", null);
		}

		private static void Records(params RecordBean[] beans)
		{
			ResLoadPlayerDungoenMessage msg = new ResLoadPlayerDungoenMessage { fristRecord = "" };
			msg.beans.AddRange(beans);
			Deliver(msg);
		}

		/// <summary>The hero-spirit vault 9101 (raid from level 10, needing grade 1 there) and the raid refusals.</summary>
		private static void VaultTables()
		{
			LoadTables(
				new[] { "q_dungeon_base", DUNGEON_HEADER, "9101\tHero Spirit Vault\t16\t9101\t0\t10\t999\t\t600000\t\t\t\tSpirits guard relics.\t0\t\t\t\t10000\t3\t\t\t1_9101\t10\t\t0\t0\t0" },
				new[] { "q_systemmessage", MESSAGE_HEADER, "117075\tA raid needs grade [#s1] in [#s3] first\t0\t999\t0\t" });
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
		}

		private const string EVENT_HEADER = "q_id:int\tq_value:int\tq_name:str\tq_type:int\tq_type_addition:str\tq_refresh:int\tq_desc:str\tq_group:int\tq_dungeon_id:int\tq_activity_id:int\tq_index:int\tq_score_type:int\tq_score:int\tq_totle_score:int\tq_function_id:int\tq_level:int\tq_max_level:int\tq_pre_txt:str\tq_open_time:str\tq_end_time:str\tq_icon:str\tq_reward_show:str\tq_open_ui:str\tq_close_ui:int\tq_recommand:int\tq_new_active:int\tq_red_id:int\tq_new_open:str\tq_new_end:str\tq_can_help:int\tq_help_score:int\tq_task_id:int\tq_trailer_des:str\tq_activity_id_server:int\tq_activity_id_client:str\tq_interserver:int";
		private const string REWARD_HEADER = "q_id:int\tq_rewardname:str\tq_value_min:int\tq_icon:str\tq_quality:int\tq_effcet:int\tq_box_icon:str\tq_item:str\tq_desc:str";

		/// <summary>The daily hub's chests (20 and 60 points) and one holiday event (201, up to 20 points).</summary>
		private static void HubTables()
		{
			LoadTables(
				new[] { "q_active_reward", REWARD_HEADER, "1\tBronze\t20\t\t1\t0\t\t\t", "2\tSilver\t60\t\t1\t0\t\t\t" },
				new[] { "q_active_event", EVENT_HEADER, "201\t0\tOrc Hunt\t2\t\t0\tSlay orcs\t0\t0\t0\t1\t0\t5\t20" });
		}

		private static ActivityGiftSubWin GiftStrip(WinActivity win)
		{
			return (ActivityGiftSubWin)Field(win, "m_GiftSubWin");
		}

		private static bool MarkShown(ActivityGiftSubWin strip, int row, string mark)
		{
			return strip.transform.Find("m_Grid/" + row + "/" + mark).gameObject.activeSelf;
		}

		// Daily hub: opening WinActivity asks for the day's activity info (731001); the server's answer (732101)
		// shows its activity points in the points strip, the claimed chest as claimed and the event's progress.
		[Fact]
		public void DailyHubAsksForTheActivityInfoAndShowsTheServersPoints()
		{
			HubTables();
			EnterAs(9611);
			WinActivity win = null;
			Assert.Equal(new List<int> { 731001 }, SentIds(() => win = Open<WinActivity>(EM_WinType.WinActivity)));
			try
			{
				ResBriskInfoMessage info = new ResBriskInfoMessage { score = 45 };
				info.brisks.Add(new BriskInfo { id = 201, progress = 3, totality = 5, score = 15, isOpen = true });
				info.rewards.Add(1);
				Deliver(info);
				Frames(2);
				ActivityGiftSubWin strip = GiftStrip(win);
				Assert.Equal("45", ((UILabel)Field(strip, "m_CurActiveValLabel")).text);
				Assert.True(MarkShown(strip, 0, "m_HasGetMark"));
				Assert.False(MarkShown(strip, 1, "m_CanGetMark"));
				MU.Scence.Battle.Model.CActivityData data = ActivityMgr.GetInstance().V_Model.F_GetActivityData(201);
				Assert.Equal(3, data.V_Progress);
				Assert.Equal(20, data.V_totalActiveVal);
			}
			finally
			{
				Close(EM_WinType.WinActivity);
				Deliver(new ResBriskInfoMessage());
			}
		}

		// A chest becomes claimable when the points reach its threshold exactly (one event's update, 732102, carries
		// the new points), and only a claimable chest's click asks for it (731002).
		[Fact]
		public void AChestIsClaimableFromItsThresholdAndOnlyThenAskedFor()
		{
			HubTables();
			EnterAs(9612);
			Deliver(new ResBriskInfoMessage { score = 10 });
			WinActivity win = Open<WinActivity>(EM_WinType.WinActivity);
			try
			{
				ActivityGiftSubWin strip = GiftStrip(win);
				Assert.False(MarkShown(strip, 0, "m_CanGetMark"));
				Deliver(new ResBriskInfoOneMessage { brisk = new BriskInfo { id = 201, progress = 4, totality = 5, score = 20, isOpen = true }, score = 20 });
				Frames(2);
				Assert.Equal("20", ((UILabel)Field(strip, "m_CurActiveValLabel")).text);
				Assert.True(MarkShown(strip, 0, "m_CanGetMark"));
				Assert.False(MarkShown(strip, 1, "m_CanGetMark"));
				ReqBriskRewardMessage req = Sent<ReqBriskRewardMessage>(731002, () =>
				{
					UICamera.Notify(strip.transform.Find("m_Grid/1").gameObject, "OnClick", null);
					UICamera.Notify(strip.transform.Find("m_Grid/0").gameObject, "OnClick", null);
				});
				Assert.Equal(1, req.rewardId);
			}
			finally
			{
				Close(EM_WinType.WinActivity);
				Deliver(new ResBriskInfoMessage());
			}
		}

		/// <summary>The project's shipped tables of these names (Assets/Config), loaded as the start-up does.</summary>
		private static void AssetTables(params string[] pNames)
		{
			System.Collections.Generic.List<string[]> tables = new System.Collections.Generic.List<string[]>();
			foreach (string name in pNames)
			{
				System.Collections.Generic.List<string> table = new System.Collections.Generic.List<string> { name };
				table.AddRange(System.IO.File.ReadAllLines(System.IO.Path.Combine(UnityEngine.Application.dataPath, "Config", name + ".txt")));
				tables.Add(table.ToArray());
			}
			LoadTables(tables.ToArray());
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_InitConfigInfo();
		}

		private static ResFlopDataMessage FlopData()
		{
			ResFlopDataMessage msg = new ResFlopDataMessage { activeTimeString = "2020-01-01 00:00:00|2030-12-31 23:59:59", count = 0, cost = 20 };
			msg.fu_awardsInfo.Add(new AwardsInfo { rewards = "1_2_1" });
			msg.fu_awardsInfo.Add(new AwardsInfo { rewards = "2_2_1" });
			for (int i = 1; i <= 3; i++)
			{
				msg.flopInfos.Add(new MU.Data.Net.CardInfo { index = i, awardsInfo = new AwardsInfo { rewards = "" } });
			}
			return msg;
		}

		// Collect-fu: the flop panel (129201, asked for by the main UI's button) shows its price and cards; a
		// face-down card's click flops it at that price (129002), and the answer (129202) opens the card with its
		// award and the next price.
		[Fact]
		public void CollectFuFlopsACardAtItsPriceAndTheAnswerOpensIt()
		{
			AssetTables("q_global", "q_activities", "q_item");
			EnterAs(9621);
			Deliver(new ResItemInfosMessage { cellNum = 25 });
			Deliver(new ResGoldChangeMessage { gold = 500 });
			Deliver(FlopData());
			WinCollectFu win = Open<WinCollectFu>(EM_WinType.WinCollectFu);
			try
			{
				Deliver(FlopData());
				Frames(2);
				PanelCollectFu panel = win.GetComponentInChildren<PanelCollectFu>();
				Assert.Equal("20", ((UILabel)Field(panel, "m_Price")).text);
				ActivityMgr.GetInstance().V_Model.F_SetWinCollectFuAlertShow(false);
				UnityEngine.Transform cards = ((UnityEngine.GameObject)Field(panel, "m_CardGrid")).transform;
				Assert.Equal(3, cards.childCount);
				ReqDoFlopMessage req = Sent<ReqDoFlopMessage>(129002, () => UICamera.Notify(cards.GetChild(1).gameObject, "OnClick", null));
				Assert.Equal(2, req.index);
				Assert.Equal(20, req.cost);
				Deliver(new ResDoFlopMessage { successIndex = 2, cost = 30, cardInfo = new MU.Data.Net.CardInfo { index = 2, state = 2, awardsInfo = new AwardsInfo { rewards = "1_5_1" } } });
				Frames(2);
				Assert.Equal("30", ((UILabel)Field(panel, "m_Price")).text);
				Assert.Equal(2, ActivityMgr.GetInstance().V_Model.F_GetCollectFuInfo().Card[1].State);
				Assert.Equal("5", cards.GetChild(1).Find("m_Item/m_NumLabel").GetComponent<UILabel>().text);
			}
			finally
			{
				Close(EM_WinType.WinCollectFu);
				ActivityMgr.GetInstance().V_Model.F_SetCollectFuInfo(null);
				Deliver(new ResItemInfosMessage());
			}
		}

		// Arena result: the fight's result (700008) opens WinArenaDone with the exp, the score and the bonus of the
		// win streak (global 417: 3 wins give 5%).
		[Fact]
		public void ArenaResultOpensTheResultWindowWithTheStreakBonus()
		{
			AssetTables("q_global", "q_dungeon_base");
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			EnterAs(9631);
			Deliver(new ResFightImageResultMessage { success = true, continuous = 3, exp = 800, extraExp = 200, score = 25, extraScore = 5 });
			WinArenaDone done = WaitFor<WinArenaDone>(EM_WinType.WinArenaDone);
			try
			{
				Assert.True(((UnityEngine.GameObject)Field(done, "m_goSuccess")).activeSelf);
				Assert.False(((UnityEngine.GameObject)Field(done, "m_goFail")).activeSelf);
				Assert.Equal(string.Format(Localization.Get("design_Arena_SeriesWinTitle"), 3, 5), ((UILabel)Field(done, "m_LblAwardDetail")).text);
				Assert.Contains("(+200)", ((UILabel)Field(done, "m_LblExp")).text);
			}
			finally
			{
				Close(EM_WinType.WinArenaDone);
			}
		}

		// With no attempts left the arena's enter button takes no touch (its collider off) and is greyed.
		[Fact]
		public void ArenaWithoutAttemptsLeftTurnsItsEnterButtonOff()
		{
			AssetTables("q_global", "q_dungeon_base", "q_active_event");
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			EnterAs(9632);
			WinArena win = Open<WinArena>(EM_WinType.WinArena);
			try
			{
				win.F_Refresh(new ResFightImagePanelMessage { leftTimes = 0, open = true, openToday = true });
				UIButton enter = (UIButton)Field(win, "m_BtnEnter");
				Assert.False(enter.GetComponent<UnityEngine.Collider>().enabled);
				Assert.Equal("tongyong_0001", enter.GetComponentInChildren<UISprite>(true).spriteName);
			}
			finally
			{
				Close(EM_WinType.WinArena);
			}
		}

		// Kaifu: once the power ranking has ended, only the player's rank band shows its reward as claimable; its mark
		// claims it (700014 with the rank reward type) and the server's claimed state (700015) shows it claimed.
		[Fact]
		public void KaiFuRewardOfTheEndedRankingIsClaimedFromItsMark()
		{
			AssetTables("q_global", "q_activities", "q_active_event", "q_item");
			EnterAs(9633);
			ResActivityAwardPanelMessage ended = new ResActivityAwardPanelMessage { activityId = 20003, myRank = 3, myRankValue = 52000, endTimestamp = 0, rankAward = 1, guildName = "" };
			Deliver(ended);
			MU.UI.kaifu.WinKaiFuActivity win = Open<MU.UI.kaifu.WinKaiFuActivity>(EM_WinType.WinKaiFuActivity);
			try
			{
				MU.UI.kaifu.PanelKaiFuFightpower panel = null;
				for (int i = 0; i < 200 && panel == null; i++)
				{
					Frames(1);
					panel = win.GetComponentInChildren<MU.UI.kaifu.PanelKaiFuFightpower>();
				}
				Frames(2);
				UnityEngine.Transform rows = ((UIGrid)Field(panel, "m_Grid")).transform;
				Assert.Equal(3, rows.childCount);
				UnityEngine.Transform band = rows.GetChild(1);
				// The page shows those rows only (the row template it copies is not one), each with its reward icons
				// filled: Rank 2-10's 3 Mana Potions.
				Assert.Equal(3, panel.GetComponentsInChildren<MU.UI.kaifu.KaiFuFightpowerItemView>().Length);
				Assert.Equal("Mana Potion", band.Find("m_Grid/m_ItemIconPrefab(Clone)/m_NameLabel").GetComponent<UILabel>().text);
				Assert.True(band.Find("m_CanGetMark").gameObject.activeSelf);
				Assert.False(band.Find("m_HasGetMark").gameObject.activeSelf);
				Assert.True(rows.GetChild(0).Find("m_NotReachMark").gameObject.activeSelf);
				Assert.False(rows.GetChild(0).Find("m_CanGetMark").gameObject.activeSelf);
				ReqActivityReceiveAwardMessage req = Sent<ReqActivityReceiveAwardMessage>(700014, () => UICamera.Notify(band.Find("m_CanGetMark").gameObject, "OnClick", null));
				Assert.Equal(20003, req.activityId);
				Assert.Equal((byte)EM_KaiFuRewardType.Rank, req.type);
				Deliver(new ResActivityAwardPanelMessage { activityId = 20003, myRank = 3, myRankValue = 52000, endTimestamp = 0, rankAward = 2, guildName = "" });
				Frames(2);
				Assert.True(band.Find("m_HasGetMark").gameObject.activeSelf);
				Assert.False(band.Find("m_CanGetMark").gameObject.activeSelf);
			}
			finally
			{
				Close(EM_WinType.WinKaiFuActivity);
			}
		}

		// Limited-time offers: picking an offer in the list shows it; buying one with none left is refused with
		// q_systemmessage 110009 (and nothing goes to the payment).
		[Fact]
		public void ASoldOutOfferPickedFromTheListIsRefusedWithItsText()
		{
			AssetTables("q_global", "q_systemmessage", "q_item");
			EnterAs(9634);
			WinLimitTimeActivity win = Open<WinLimitTimeActivity>(EM_WinType.WinLimitTimeActivity);
			try
			{
				ResRmbShopPanelMessage panel = new ResRmbShopPanelMessage { duration = 7200 };
				panel.limitIds.Add(30102);
				panel.limitLefts.Add(0);
				panel.items.Add(new RmbShopItemInfo { q_sell = 1, q_pay = "6", q_first_charge = 30101, q_name = "Starter Pack", q_reward_exhibition = "1_5_1_0", q_product_ID = "" });
				panel.items.Add(new RmbShopItemInfo { q_sell = 2, q_pay = "30", q_first_charge = 30102, q_name = "Hero Pack", q_reward_exhibition = "1_20_1_0", q_product_ID = "" });
				win.F_RefreshRemainTime(panel);
				Frames(1);
				UICamera.Notify(((UIGrid)Field(win, "m_LeftGrid")).transform.GetChild(1).gameObject, "OnClick", null);
				Assert.Equal("Hero Pack", ((UILabel)Field(win, "m_TitleLab")).text);
				win.OnClickBuy();
				Assert.True(Shown("This offer is sold out"));
			}
			finally
			{
				Close(EM_WinType.WinLimitTimeActivity);
			}
		}

		// Truth or dare: a question (737101) fills the four answers from q_truthwords; picking one sends it
		// (737001, operation 0), and the answer (737104) marks the right one.
		[Fact]
		public void TruthOrDareQuestionShowsItsAnswersAndThePickedOneIsSent()
		{
			AssetTables("q_global", "q_systemmessage", "q_truthwords");
			DBMgr.GetInstance().V_SincereWordsConfigDB.F_InitConfigInfo();
			EnterAs(9635);
			Deliver(new MU.Data.Net.ResTruthAdventurePanelMessage { total = 10, score = 35, countdown = 20 });
			WinSincereWords win = WaitFor<WinSincereWords>(EM_WinType.WinSincereWords);
			try
			{
				Deliver(new MU.Data.Net.ResTruthAdventureStartMessage { total = 10, index = 1, countdown = 15, question = 1 });
				UnityEngine.Transform second = win.transform.Find("m_Answers/A2");
				Assert.Equal("The horse", second.Find("m_LblAnswer").GetComponent<UILabel>().text);
				Assert.Equal("What would you save first from a burning castle?", ((UILabel)Field(win, "m_LblQuestion")).text);
				ReqTruthAdventureOperationMessage req = Sent<ReqTruthAdventureOperationMessage>(737001, () => UICamera.Notify(second.Find("m_BtnAnswerSelect").gameObject, "OnClick", null));
				Assert.Equal(0, req.type);
				Assert.Equal(2, req.param2);
				Deliver(new MU.Data.Net.ResTruthAdventureAnswerMessage { answer = 2, chosen = 2 });
				Assert.True(second.Find("m_RightSign").gameObject.activeSelf);
				Assert.False(win.transform.Find("m_Answers/A1/m_RightSign").gameObject.activeSelf);
			}
			finally
			{
				Close(EM_WinType.WinSincereWords);
			}
		}

		// Find your sister: a stage (736101) shows the bank's targets from q_hawkeye_*; the ready page's touch starts
		// the search (736007), which lays out the bank's items; touching one asks about it (736002), and the next state
		// shows the target found.
		[Fact]
		public void FindYourSisterSearchLaysOutTheBankAndATouchedItemIsAskedAbout()
		{
			AssetTables("q_global", "q_hawkeye_answer", "q_hawkeye_source", "q_hawkeye_bank");
			DBMgr.GetInstance().V_HawkeyeConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HawkeyeConfigDB.F_InitConfigInfo();
			EnterAs(9636);
			ResFindYourSisterMainUIMessage stage = new ResFindYourSisterMainUIMessage { bank = 1, currStage = 1, total = 3, countDown = 3, endCountdown = 60 };
			stage.condition.Add(1);
			stage.progress.Add(0);
			Deliver(stage);
			WinHawkeye win = WaitFor<WinHawkeye>(EM_WinType.WinHawkeye);
			try
			{
				Assert.True(Shown("Golden Sister"));
				Assert.Equal(new List<int> { 736007 }, SentIds(() => UICamera.Notify(win.transform.Find("m_PanelReady/m_Trigger").gameObject, "OnClick", null)));
				Assert.Equal(3, win.V_IconCount);
				PanelIconHawkeye gold = null;
				foreach (PanelIconHawkeye icon in win.GetComponentsInChildren<PanelIconHawkeye>())
				{
					if (((UISprite)Field(icon, "m_SpIcon")).spriteName == "sister_gold") gold = icon;
				}
				ReqFindYourSisterClickMessage req = Sent<ReqFindYourSisterClickMessage>(736002, () => UICamera.Notify(gold.gameObject, "OnClick", null));
				Assert.Equal(1, req.targetId);
				ResFindYourSisterMainUIMessage found = new ResFindYourSisterMainUIMessage { bank = 1, currStage = 1, total = 3, endCountdown = 55 };
				found.condition.Add(1);
				found.progress.Add(1);
				Deliver(found);
				Assert.Equal("Golden Sister 1", ((UILabel)Field(win, "m_LblProgress")).text);
			}
			finally
			{
				Close(EM_WinType.WinHawkeye);
			}
		}

		// The main UI's activity tips: an activity opened twice before its tip is made (the arena's tip and its window
		// both ask 700009, each answered with the opening, 700005) does not hold up the next activity's tip, and the
		// next one's tip shows beside the first's (a ShowNew tip leaves the open ones); neither shows the boss-home button.
		// The titans war's camps (139244, TitansWarModel's F_CloseAllTips) close both, not only the latest.
		[Fact]
		public void ActivityTipQueueSkipsARepeatAndShowsTheNext()
		{
			AssetTables("q_global", "q_activities", "q_map");
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			EnterAs(9639);
			SceneMgr.GetInstance().F_SetCurrentMapId(100001);
			UIManager.GetInstance().F_CloseTips(EM_TipsType.MainUIShortCutTips);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Deliver(new ResActivityOpenMessage { activityId = 10008, isOpen = true });
				Deliver(new ResActivityOpenMessage { activityId = 10008, isOpen = true });
				Deliver(new ResActivityOpenMessage { activityId = 10010, isOpen = true });
				MainUIShortCutTips tip = null;
				Until(() => (tip = UIManager.GetInstance().F_GetTipsByType(EM_TipsType.MainUIShortCutTips) as MainUIShortCutTips) != null
					&& Text(tip, "m_LblTitle") == "Titans War");
				Frames(1);
				List<string> shown = new List<string>();
				foreach (MainUIShortCutTips t in UnityEngine.Object.FindObjectsOfType(typeof(MainUIShortCutTips)))
				{
					if (t.gameObject.activeInHierarchy)
					{
						shown.Add(Text(t, "m_LblTitle"));
						Assert.False(t.transform.Find("m_BtnBossHome").gameObject.activeSelf);
					}
				}
				Assert.Contains("Truth or Dare", shown);
				Assert.Contains("Titans War", shown);

				ResMobaSimpleInfoMessage camps = new ResMobaSimpleInfoMessage();
				camps.playerSimpleInfos.Add(new PlayerSimpleInfo { pid = 9639, playerName = "s1.hero", job = 101, camp = 1 });
				Deliver(camps);
				Frames(2);
				foreach (MainUIShortCutTips t in UnityEngine.Object.FindObjectsOfType(typeof(MainUIShortCutTips)))
				{
					Assert.False(t.gameObject.activeInHierarchy, Text(t, "m_LblTitle"));
				}
				Assert.Null(UIManager.GetInstance().F_GetTipsByType(EM_TipsType.MainUIShortCutTips));
			}
			finally
			{
				main.F_ShowHideTitansWarPanel(false);
				Deliver(new ResActivityOpenMessage { activityId = 10008, isOpen = false });
				Deliver(new ResActivityOpenMessage { activityId = 10010, isOpen = false });
				Close(EM_WinType.MainUIView);
			}
		}

		// Boss home without VIP: the boss-home tip's button does not ask to enter; WinHomeBossAlert says the boss
		// home is for VIP players only.
		[Fact]
		public void BossHomeWithoutVipIsRefusedWithTheVipAlert()
		{
			AssetTables("q_global", "q_map", "q_monster", "q_monster_boss");
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_InitConfigInfo();
			EnterAs(9637);
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			MU.Manager.SceneMgr.GetInstance().F_SetCurrentMapId(100001);
			Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo { level = 0, realLevel = 0 } });
			UnityEngine.GameObject holder = new UnityEngine.GameObject("PanelMainUITip");
			holder.SetActive(false);
			holder.AddComponent<PanelMainUITip>().F_ShowHomeBoss(2002);
			MainUIShortCutTips tip = null;
			try
			{
				for (int i = 0; i < 30 && tip == null; i++)
				{
					Frames(1);
					foreach (MainUIShortCutTips t in UnityEngine.Object.FindObjectsOfType(typeof(MainUIShortCutTips)))
					{
						if (t.gameObject.activeInHierarchy && t.transform.Find("m_BtnBossHome").gameObject.activeSelf) tip = t;
					}
				}
				Frames(1);
				UICamera.Notify(tip.transform.Find("m_BtnBossHome").gameObject, "OnClick", null);
				WinHomeBossAlert alert = WaitFor<WinHomeBossAlert>(EM_WinType.WinHomeBossAlert);
				Assert.Equal(Localization.Get("design_bosshome_vip1"), ((UILabel)Field(alert, "m_DescLabel")).text);
				Assert.False(((UIButton)Field(alert, "m_OkBtn")).gameObject.activeSelf);
			}
			finally
			{
				Close(EM_WinType.WinHomeBossAlert);
				if (tip != null) UnityEngine.Object.Destroy(tip.gameObject);
				UnityEngine.Object.Destroy(holder);
				MU.Manager.SceneMgr.GetInstance().F_ClearCurrentMapInfo();
				BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
				Frames(1);
			}
		}

		// Boss home's transfer below the next floor's VIP: in 50001, WinHomeBossTransfer's enter for 50002 (q_vip 1)
		// at VIP 0 opens WinHomeBossAlert with the floor's text and asks for no entry (ReqEnterDungeonMessage).
		[Fact]
		public void BossHomeTransferBelowTheFloorsVipShowsTheAlertText()
		{
			LoadTables(new[] { "q_dungeon_base", DUNGEON_HEADER, "50002\tBoss Home 2F\t0\t50002\t200030\t1\t999\t\t0\t\t\t\t\t0\t\t\t\t0\t0\t\t\t\t0\t\t0\t0\t1" });
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			EnterAs(9638);
			Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo { level = 0, realLevel = 0 } });
			DungeonMgr.GetInstance().V_Model.V_CurDungeonModuleId = 50001;
			UnityEngine.GameObject go = new UnityEngine.GameObject("WinHomeBossTransfer");
			go.SetActive(false);
			WinHomeBossTransfer transfer = go.AddComponent<WinHomeBossTransfer>();
			UnityEngine.GameObject enter = new UnityEngine.GameObject("m_BtnSingleEnter");
			enter.transform.SetParent(go.transform);
			typeof(WinHomeBossTransfer).GetField("m_BtnSingleEnter", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(transfer, enter.AddComponent<UIButton>());
			go.SetActive(true);
			try
			{
				Frames(1);
				List<int> ids = SentIds(() => UICamera.Notify(enter, "OnClick", null));
				WinHomeBossAlert alert = WaitFor<WinHomeBossAlert>(EM_WinType.WinHomeBossAlert);
				Assert.Equal(Localization.Get("script_WinHomeBossTransfer_desc1"), ((UILabel)Field(alert, "m_DescLabel")).text);
				Assert.DoesNotContain(new ReqEnterDungeonMessage().getId(), ids);
			}
			finally
			{
				Close(EM_WinType.WinHomeBossAlert);
				DungeonMgr.GetInstance().V_Model.V_CurDungeonModuleId = 0;
				UnityEngine.Object.Destroy(go);
				Frames(1);
			}
		}

		// Find treasure: the draw page's warehouse entry asks for the storage (528203) and opens the warehouse, which
		// shows the server's stored items (528211).
		[Fact]
		public void TreasureWarehouseEntryAsksForTheStorageAndShowsTheStoredItems()
		{
			AssetTables("q_global", "q_item");
			EnterAs(9641);
			MU.UI.FindTreasure.PanelFindTreasure page = new UnityEngine.GameObject("PanelFindTreasure").AddComponent<MU.UI.FindTreasure.PanelFindTreasure>();
			try
			{
				Assert.Equal(new List<int> { 528203 }, SentIds(page.OnClickWarehouse));
				ResStorageInfoMessage storage = new ResStorageInfoMessage();
				storage.grids.Add(new FindTreasureGrid { idx = 0, itemInfo = new ItemInfo { itemId = 910001, itemModelId = 1, num = 2 } });
				Deliver(storage);
				MU.UI.FindTreasure.WinTreasureWarehouse win = WaitFor<MU.UI.FindTreasure.WinTreasureWarehouse>(EM_WinType.WinTreasureWarehouse);
				Frames(2);
				Assert.True(Shown("Apple"));
				Assert.Single(MU.UI.FindTreasure.FindTreasureMgr.GetInstance().v_model.V_WarehouseItemList);
			}
			finally
			{
				Close(EM_WinType.WinTreasureWarehouse);
				UnityEngine.Object.Destroy(page.gameObject);
				Deliver(new ResStorageInfoMessage());
			}
		}

		// Score shop: goods cost their q_fraction score; with too little score the exchange is refused with its text;
		// with enough it asks for the goods (528205), and the answer's score (528213) is shown.
		[Fact]
		public void ScoreShopExchangesOnlyWhatTheScoreCovers()
		{
			AssetTables("q_global", "q_item", "q_fraction");
			DBMgr.GetInstance().V_CLotteryShowConfigDb.F_InitConfigInfo();
			EnterAs(9642);
			Deliver(new ResScoreMessage { score = 120 });
			MU.UI.FindTreasure.WinScoreShop win = Open<MU.UI.FindTreasure.WinScoreShop>(EM_WinType.WinScoreShop);
			try
			{
				UnityEngine.Transform goods = ((UIGrid)Field(win, "m_grid")).transform;
				Assert.Equal("120", ((UILabel)Field(win, "m_scoreLabel")).text);
				UICamera.Notify(goods.Find("2/m_btnChange").gameObject, "OnClick", null);
				Assert.True(Shown(Localization.Get("monsterbook_score")));
				ReqExchangeMessage req = Sent<ReqExchangeMessage>(528205, () => UICamera.Notify(goods.Find("1/m_btnChange").gameObject, "OnClick", null));
				Assert.Equal(1, req.itemId);
				Deliver(new ResExchangeMessage { score = 70, itemModelId = 2 });
				Assert.Equal("70", ((UILabel)Field(win, "m_scoreLabel")).text);
			}
			finally
			{
				Close(EM_WinType.WinScoreShop);
				Deliver(new ResScoreMessage());
			}
		}

		// Boss details: the boss list picks by default the boss whose dungeon (q_monster_boss q_dungeon_id) has the
		// highest entry level the player has reached, and shows its name, HP and drops; touching another head centres
		// it in the list, which selects that boss.
		[Fact]
		public void BossListSelectsByDungeonLevelAndATouchedHeadShowsItsDetails()
		{
			AssetTables("q_global", "q_map", "q_monster", "q_monster_boss", "q_dungeon_base", "q_item");
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			// The boss pages are kept from an earlier opening of the window until they are unloaded.
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			EnterAs(9643);
			MU.UI.Boss.WinMonsterBoss win = Open<MU.UI.Boss.WinMonsterBoss>(EM_WinType.WinMonsterBoss);
			// The window opens on the tab it had open last; the boss list is the outdoor tab's page.
			win.F_ShowIndexTab((int)EM_WinMonsterBossPage.OutdoorBoss);
			try
			{
				MU.UI.Boss.PanelPrivateBoss panel = null;
				for (int i = 0; i < 200 && panel == null; i++)
				{
					Frames(1);
					panel = win.GetComponentInChildren<MU.UI.Boss.PanelPrivateBoss>();
				}
				Frames(5);
				UILabel name = (UILabel)Field(panel, "m_NameLabel");
				Assert.StartsWith("Red Dragon", name.text);
				Assert.Equal("300000", ((UILabel)Field(panel, "m_HPLabel")).text);
				UnityEngine.Transform heads = ((UIGrid)Field(panel, "m_Grid")).transform;
				Assert.True(heads.Find("2002/m_Selected").gameObject.activeSelf);
				UICamera.Notify(heads.Find("2001").gameObject, "OnClick", null);
				Frames(2);
				Assert.StartsWith("Golden Dragon", name.text);
				Assert.Equal("500000", ((UILabel)Field(panel, "m_HPLabel")).text);
				Assert.False(heads.Find("2002/m_Selected").gameObject.activeSelf);
			}
			finally
			{
				Close(EM_WinType.WinMonsterBoss);
			}
		}

		// Qixi tree: a close time far ahead (beyond int seconds from now) still counts down its days; once the close
		// time has passed, a shake is refused with q_systemmessage 277008.
		[Fact]
		public void QixiTreeCountsDownAFarCloseTimeAndRefusesAShakeOnceClosed()
		{
			AssetTables("q_global", "q_systemmessage", "q_item");
			EnterAs(9644);
			int serverTime = BattleMgr.V_ServerTime;
			BattleMgr.V_ServerTime = 1700000000;
			Deliver(new ResQixiShakingPanelMessage { shakeCloseTime = 4102444800, leftTimes = 3, maxTimes = 5, worldRange = "1" });
			WinQixiActivity win = Open<WinQixiActivity>(EM_WinType.WinQixiActivity);
			try
			{
				PanelShakeTree tree = null;
				for (int i = 0; i < 200 && tree == null; i++)
				{
					Frames(1);
					tree = win.GetComponentInChildren<PanelShakeTree>();
				}
				Frames(2);
				Assert.StartsWith((2402444800L / 86400).ToString(), ((UILabel)Field(tree, "m_RemainTimeTxt")).text);
				Deliver(new ResQixiShakingPanelMessage { shakeCloseTime = 1000000000, leftTimes = 3, maxTimes = 5, worldRange = "1" });
				UICamera.Notify(tree.transform.Find("m_BtnShaking").gameObject, "OnClick", null);
				Assert.True(Shown("The shaking tree is not open now"));
			}
			finally
			{
				Close(EM_WinType.WinQixiActivity);
				BattleMgr.V_ServerTime = serverTime;
			}
		}

		// Qixi tree at VIP 2, which buys 2 shakes a day at 20 gold (q_vip q_tree_num 2|20): the add-shakes button offers
		// the buy in CheckWinVipBuy (20, 0/2) with its button captioned design_vip_desc26, the text its buy compares;
		// with no gold the buy opens the recharge alert.
		[Fact]
		public void QixiAddShakesAtVip2OffersABuyAndAsksForGold()
		{
			AssetTables("q_global", "q_systemmessage", "q_item", "q_vip");
			DBMgr.GetInstance().V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_InitConfigInfo();
			EnterAs(9645);
			Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo { level = 2, realLevel = 2, open = true, remain = 2000000000 } });
			Deliver(new ResQixiShakingPanelMessage { shakeCloseTime = BattleMgr.V_ServerTime + 3600, leftTimes = 3, maxTimes = 5, worldRange = "1" });
			WinQixiActivity win = Open<WinQixiActivity>(EM_WinType.WinQixiActivity);
			try
			{
				PanelShakeTree tree = ActivityWindowTests.Page<PanelShakeTree>(win);
				Click(tree, "m_BtnAddCount");
				CheckWinVipBuy buy = WaitFor<CheckWinVipBuy>(EM_WinType.CheckWinVipBuy);
				Assert.Equal("20", Text(buy, "m_CostLabel"));
				Assert.Equal("0/2", Text(buy, "m_CountLabel"));
				Assert.Equal("Buy", Text(buy, "m_BtnLabel"));
				Click(buy, "m_BuyBtn");
				Assert.True(Shown("Not enough gold. Recharge now?"));
			}
			finally
			{
				UIManager.GetInstance().F_CloseAllAlert();
				Close(EM_WinType.CheckWinVipBuy, EM_WinType.WinQixiActivity);
				Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo() });
			}
		}

		// Mop-up: with the grade the raid condition asks for (700198), the hero-spirit window's raid button opens
		// the raid window, whose OK asks for the raid (700257); the server's raid result (700197) opens the result
		// window with the exp and the items.
		[Fact]
		public void RaidFromTheHeroSpiritWindowSendsTheRaidAndTheResultWindowShowsIt()
		{
			VaultTables();
			EnterAs(9601);
			Records(new RecordBean { q_group = 9101, count = 2, isComplete = true });
			ResDungeonAppraiseMessage grades = new ResDungeonAppraiseMessage();
			grades.appraiseInfo.Add(new RaidAppraiseBean { dungeonId = 9101, appraise = 1 });
			grades.firstCompletes.Add(9101);
			Deliver(grades);
			Assert.Equal(new[] { 9101 }, DungeonMgr.GetInstance().V_Model.V_FirstCompletes);
			WinEudemonDungeon win = Open<WinEudemonDungeon>(EM_WinType.WinEudemonDungeon);
			try
			{
				Click(win, "m_BtnMopUpDungeon");
				WinMopUp mopUp = WaitFor<WinMopUp>(EM_WinType.WinMopUp);
				ReqDungeonRaidMessage req = Sent<ReqDungeonRaidMessage>(700257, () => Click(mopUp, "m_OkBtn"));
				Assert.Equal(9101, req.dungeonId);
				ResDungeonRaidMessage result = new ResDungeonRaidMessage { exp = 36000, soul = 120 };
				result.itemsModelId.Add(1);
				result.itemsNum.Add(5);
				Deliver(result);
				WinMopUpResult done = WaitFor<WinMopUpResult>(EM_WinType.WinMopUpResult);
				Assert.Equal(MU.Common.Util.F_Num2String(36000), ((UILabel)Field(done, "m_ExpLabel")).text);
				Assert.Equal(1, ((UIGrid)Field(done, "m_Grid")).transform.childCount);
			}
			finally
			{
				Close(EM_WinType.WinMopUpResult, EM_WinType.WinMopUp, EM_WinType.WinEudemonDungeon);
				Deliver(new ResDungeonAppraiseMessage());
				Records();
			}
		}

		// The raid's grade condition: with no grade in the list the server sent, the raid window stays shut and the
		// refusal names the grade and the dungeon.
		[Fact]
		public void RaidWithoutTheGradeItsConditionNeedsIsRefusedWithItsText()
		{
			VaultTables();
			EnterAs(9602);
			Records(new RecordBean { q_group = 9101, count = 2, isComplete = true });
			Deliver(new ResDungeonAppraiseMessage());
			RaidCallBack.OnRaidButtonClick(EM_WinType.WinMopUp, 9101);
			Assert.True(Shown("A raid needs grade S in Hero Spirit Vault first"));
			Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinMopUp));
			Records();
		}

		// Grades count 1 for S down to 5 for D: a grade C (4) there is worse than the S the condition needs, so the raid
		// is refused as well.
		[Fact]
		public void RaidWithAWorseGradeThanItsConditionNeedsIsRefused()
		{
			VaultTables();
			EnterAs(9607);
			Records(new RecordBean { q_group = 9101, count = 2, isComplete = true });
			ResDungeonAppraiseMessage grades = new ResDungeonAppraiseMessage();
			grades.appraiseInfo.Add(new RaidAppraiseBean { dungeonId = 9101, appraise = 4 });
			Deliver(grades);
			try
			{
				RaidCallBack.OnRaidButtonClick(EM_WinType.WinMopUp, 9101);
				Assert.True(Shown("A raid needs grade S in Hero Spirit Vault first"));
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinMopUp));
			}
			finally
			{
				Close(EM_WinType.WinMopUp);
				Deliver(new ResDungeonAppraiseMessage());
				Records();
			}
		}

		/// <summary>WinTitans opened on its war page with the server's panel (season 1), its tab toggle pTab then touched.</summary>
		private static MU.UI.TitansWar.WinTitans TitansTab(long pPlayer, int pJoined, string pTab)
		{
			DBMgr.GetInstance().V_CrossServerConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_TitansWarDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TitansWarDB.F_InitConfigInfo();
			EnterAs(pPlayer);
			Deliver(new ResMobaMainPanelMessage { season = 1, score = 120, curSeasonJoinCount = pJoined, seasonEndTime = 1798761600000 });
			MU.UI.TitansWar.WinTitans win = Support.Open<MU.UI.TitansWar.WinTitans>(EM_WinType.WinTitans);
			ActivityWindowTests.Page<MU.UI.TitansWar.PanelTitansWar>(win);
			Support.Click(win, "m_TabBtnList/m_AllTabBtn/" + pTab + "/TabBtn");
			return win;
		}

		private static void CloseTitans(MU.UI.TitansWar.WinTitans pWin)
		{
			// The window reopens on the tab shown last: back to the war tab for the other titans tests.
			pWin.F_ShowIndexTab(0);
			Support.Close(EM_WinType.WinTitans);
			TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo = null;
		}

		// WinTitans' rank tab (PanelTitansRank) asks the rank service of q_crossworld_global 98 for the seasons,
		// picks the panel's season (1, not the list's last), asks for its score (139003: season 1) and its first ten ranks
		// for the player (the file of that exact query), and shows the rows, the player's own rank and the score (139203).
		[Fact]
		public void TitansRankTabShowsTheSeasonsRanksAndTheOwnRank()
		{
			string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "titans-" + Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dir, "getInfo"));
			System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "seasonListInfo"), "{\"code\":0,\"data\":[{\"sessionId\":1,\"sessionEndTime\":1798761600000},{\"sessionId\":2,\"sessionEndTime\":1830297600000}]}");
			System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "getInfo", "seasonRankListInfo?seasonId=1&startIndex=0&endIndex=10&roleid=9651"), "{\"code\":0,\"ranknum\":4,\"data\":[{\"personId\":30002,\"name\":\"s3.Orm\",\"rank\":3,\"ladderPoint\":360},{\"personId\":9651,\"name\":\"hero\",\"rank\":4,\"ladderPoint\":150}]}");
			LoadTables(Shipped("q_global"), Shipped("q_item"), Shipped("q_systemmessage"), new[] { "q_crossworld_global", "q_id:int\tq_int_value:int\tq_string_value:str", "98\t0\tfile://" + dir });
			MU.UI.TitansWar.WinTitans win = null;
			try
			{
				MU.UI.TitansWar.PanelTitansRank page = null;
				ReqSeasonMobaScoreMessage asked = Sent<ReqSeasonMobaScoreMessage>(139003, () =>
				{
					win = TitansTab(9651, 4, "Rank");
					page = ActivityWindowTests.Page<MU.UI.TitansWar.PanelTitansRank>(win);
					Until(() => Text(page, "m_S") == "1");
					Assert.Equal("1", Text(page, "m_S"));
				});
				Assert.Equal(1, asked.season);
				Until(() => page.transform.Find("m_scrollList/m_Grid/00001/m_ItemObj(Clone)") != null);
				Assert.Equal("Season 1", Text(page, "m_TogSeason/Label"));
				Assert.Equal("2027-01-01 00:00", Text(page, "m_endtime"));
				Assert.Equal("4", Text(page, "m_myrank"));
				Assert.Equal("s3.Orm", Text(page, "m_scrollList/m_Grid/00000/m_ItemObj(Clone)/m_NameLabel"));
				Assert.Equal("150", Text(page, "m_scrollList/m_Grid/00001/m_ItemObj(Clone)/m_ScoreLabel"));
				Assert.True(page.transform.Find("m_scrollList/m_Grid/00001/m_ItemObj(Clone)/m_SelfMark").gameObject.activeSelf);
				Deliver(new ResSeasonMobaScoreMessage { season = 1, score = 150 });
				Assert.Equal("150", Text(page, "m_score"));
			}
			finally
			{
				if (win != null) CloseTitans(win);
				TitansWarMgr.GetInstance().V_Model.V_SessionList = new List<MU.Scence.Battle.Model.SessionInfo>();
				System.IO.Directory.Delete(dir, true);
			}
		}

		// The rank page's season drop-down: its toggle lists the seasons, and a touch on another season asks
		// for that season's score (139003: season 2) and shows its end.
		[Fact]
		public void TitansRankSeasonDropDownPicksAnotherSeason()
		{
			string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "titans-" + Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(dir);
			System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "seasonListInfo"), "{\"code\":0,\"data\":[{\"sessionId\":1,\"sessionEndTime\":1798761600000},{\"sessionId\":2,\"sessionEndTime\":1830297600000}]}");
			LoadTables(Shipped("q_global"), Shipped("q_item"), Shipped("q_systemmessage"), new[] { "q_crossworld_global", "q_id:int\tq_int_value:int\tq_string_value:str", "98\t0\tfile://" + dir });
			MU.UI.TitansWar.WinTitans win = TitansTab(9653, 4, "Rank");
			try
			{
				MU.UI.TitansWar.PanelTitansRank page = ActivityWindowTests.Page<MU.UI.TitansWar.PanelTitansRank>(win);
				Until(() => Text(page, "m_S") == "1");
				Assert.Equal("1", Text(page, "m_S"));
				Click(page, "m_TogSeason");
				Assert.Equal("Season 2", Text(page, "SeasonList/2/Label"));
				ReqSeasonMobaScoreMessage asked = Sent<ReqSeasonMobaScoreMessage>(139003, () => Support.Click(page, "SeasonList/2"));
				Assert.Equal(2, asked.season);
				Assert.Equal("2028-01-01 00:00", Text(page, "m_endtime"));
			}
			finally
			{
				CloseTitans(win);
				TitansWarMgr.GetInstance().V_Model.V_SessionList = new List<MU.Scence.Battle.Model.SessionInfo>();
				System.IO.Directory.Delete(dir, true);
			}
		}

		// The season-reward tab (PanelTitansSeasonReward) lists q_titans_season_awards' rows of the panel's season
		// with their rewards, and counts the season's wars (4) against q_crossworld_global 94 (10).
		[Fact]
		public void TitansSeasonRewardTabListsTheSeasonsRewardsAndTheWarsCounted()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_systemmessage", "q_crossworld_global", "q_titans_rank", "q_titans_season_awards");
			MU.UI.TitansWar.WinTitans win = TitansTab(9652, 4, "SeasonReward");
			try
			{
				MU.UI.TitansWar.PanelTitansSeasonReward page = ActivityWindowTests.Page<MU.UI.TitansWar.PanelTitansSeasonReward>(win);
				Until(() => page.transform.Find("m_ScrollItemList/m_Grid/00000/m_ItemObj(Clone)") != null);
				Assert.Equal("Season 1 grade reward", Text(page, "m_ScrollItemList/m_Grid/00000/m_ItemObj(Clone)/m_NameLabel"));
				Assert.Equal("Apple", Text(page, "m_ScrollItemList/m_Grid/00000/m_ItemObj(Clone)/m_RewardGrid/m_RewardTemplate(Clone)/m_NameLabel"));
				Assert.Equal("Season reward after 10 titans wars: 4/10", Text(page, "m_tipL"));
			}
			finally
			{
				CloseTitans(win);
			}
		}

		/// <summary>The addresses the SDK's web view got (the Android stand-in logs each plugin call) while pAct ran.</summary>
		private static string WebViews(Action pAct)
		{
			System.IO.TextWriter console = Console.Out;
			System.IO.StringWriter log = new System.IO.StringWriter();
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

		// With the guess platform's function (q_active: 6126) closed, WinTitans' guess toggle opens the web page of
		// q_crossworld_global 118 filled with the account's pid, gid, uid and token and the player's server, id and name,
		// and the war page stays shown.
		[Fact]
		public void TitansGuessToggleWithThePlatformClosedOpensItsWebPage()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_systemmessage", "q_crossworld_global", "q_active");
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_UnLoadNoUseConfigInfo();
			FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(MU.Define.EM_QFunction.TitansGuessPlatform, false);
			MU.Scence.GameLogin.Model.AccoutModle account = MU.Scence.GameLogin.LoginMgr.GetInstance().V_AccoutInfo;
			int pid = account.V_Pid;
			string uid = account.V_Uid, token = account.V_Token;
			account.InitHwPlatData(7, account.V_WebLoginType, "u77", "t77", account.V_UserName, account.V_Lang);
			MU.UI.TitansWar.WinTitans win = null;
			try
			{
				string log = WebViews(() => win = TitansTab(9653, 4, "Guess"));
				int server = BattleMgr.GetInstance().V_UserModel.V_ServerId;
				Assert.Contains("SDKOpenQQVip(http://127.0.0.1:9101/titans/platform.html?pid=7&gid=" + account.V_Gid + "&uid=u77&server=" + server + "&role=9653&name=hero&token=t77)", log);
				Frames(2);
				Assert.True(win.transform.Find("m_TabBtnList/m_AllTabBtn/War/TabPanelObj").gameObject.activeSelf);
				Assert.False(win.transform.Find("m_TabBtnList/m_AllTabBtn/Guess/TabPanelObj").gameObject.activeSelf);
			}
			finally
			{
				account.InitHwPlatData(pid, account.V_WebLoginType, uid, token, account.V_UserName, account.V_Lang);
				if (win != null) CloseTitans(win);
			}
		}

		// With the guess platform's function open, the guess tab shows PanelTitansGuess, whose guess button opens
		// q_crossworld_global 116 filled as 118 is and whose live button opens 117.
		[Fact]
		public void TitansGuessTabWithThePlatformOpenShowsItsPageAndItsPages()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_systemmessage", "q_crossworld_global", "q_active");
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_UnLoadNoUseConfigInfo();
			FunctionOpenMgr.GetInstance().V_Model.F_AddOpenFunction(MU.Define.EM_QFunction.TitansGuessPlatform, false);
			MU.UI.TitansWar.WinTitans win = null;
			try
			{
				string opened = WebViews(() => win = TitansTab(9654, 4, "Guess"));
				Assert.DoesNotContain("SDKOpenQQVip", opened);
				MU.UI.TitansWar.PanelTitansGuess page = ActivityWindowTests.Page<MU.UI.TitansWar.PanelTitansGuess>(win);
				MU.Scence.GameLogin.Model.AccoutModle account = MU.Scence.GameLogin.LoginMgr.GetInstance().V_AccoutInfo;
				string log = WebViews(() =>
				{
					UICamera.Notify(page.m_btnGuess.gameObject, "OnClick", null);
					UICamera.Notify(page.m_btnLive.gameObject, "OnClick", null);
				});
				Assert.Contains("SDKOpenQQVip(http://127.0.0.1:9101/titans/guess.html?pid=" + account.V_Pid + "&gid=" + account.V_Gid + "&uid=" + account.V_Uid + "&server=" + BattleMgr.GetInstance().V_UserModel.V_ServerId + "&role=9654&name=hero&token=" + account.V_Token + ")", log);
				Assert.Contains("SDKOpenQQVip(http://127.0.0.1:9101/titans/live.html)", log);
			}
			finally
			{
				FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(MU.Define.EM_QFunction.TitansGuessPlatform, false);
				if (win != null) CloseTitans(win);
			}
		}
	}
}
