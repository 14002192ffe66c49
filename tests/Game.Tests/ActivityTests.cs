using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.FindTreasure;
using Scence.Battle;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Activities and PvP: server replies decoded from their wire bytes and handled by the project's own net
	/// logics into their models, then the rules the windows rest on.
	/// </summary>
	[Collection("socket")]
	public class ActivityTests
	{
		[Fact]
		public void ActivityOpenReplyMarksTheActivityOpenInActivityModel()
		{
			ActivityMgr mgr = ActivityMgr.GetInstance();
			Deliver(new ResActivityOpenMessage { activityId = 10168, isOpen = true });
			Assert.True(mgr.V_Model.F_IsActivityOpen(10168));
			Deliver(new ResActivityOpenMessage { activityId = 10168, isOpen = false });
			Assert.False(mgr.V_Model.F_IsActivityOpen(10168));
		}

		[Fact]
		public void BossInfoReplyFillsFollowListAndDeathTimesOfMonsterBossMgr()
		{
			MonsterBossMgr mgr = MonsterBossMgr.GetInstance();
			ResBossInfoMessage msg = new ResBossInfoMessage();
			msg.attentions.Add(2001);
			msg.logs.Add(new BossDeathLog { id = 2001, time = 5000 });
			msg.logs.Add(new BossDeathLog { id = 2002, time = 0 });
			Deliver(msg);
			Assert.Contains(2001, mgr.V_AttentionList);
			Assert.Equal(5000, mgr.V_BossDeadTimeDict[2001]);
			Assert.Equal(0, mgr.V_BossDeadTimeDict[2002]);
		}

		[Fact]
		public void BossInfoReplaysReplaceEarlierDeathTimes()
		{
			MonsterBossMgr mgr = MonsterBossMgr.GetInstance();
			ResBossInfoMessage first = new ResBossInfoMessage();
			first.logs.Add(new BossDeathLog { id = 3001, time = 10 });
			Deliver(first);
			ResBossInfoMessage second = new ResBossInfoMessage();
			second.logs.Add(new BossDeathLog { id = 3002, time = 20 });
			Deliver(second);
			Assert.False(mgr.V_BossDeadTimeDict.ContainsKey(3001));
			Assert.Equal(20, mgr.V_BossDeadTimeDict[3002]);
		}

		[Fact]
		public void FindTreasureResultListsStorageItemsBeforeMailItems()
		{
			FindTreasureMgr mgr = FindTreasureMgr.GetInstance();
			ResFindTreasureMessage msg = new ResFindTreasureMessage();
			msg.score = 30;
			msg.storageItems.Add(new ItemInfo { itemModelId = 1001, num = 1 });
			msg.mailItems.Add(new ItemInfo { itemModelId = 1002, num = 2 });
			Deliver(msg);
			List<ItemInfo> items = mgr.v_model.V_FindTreasureItemList;
			Assert.Equal(2, items.Count);
			Assert.Equal(1001, items[0].itemModelId);
			Assert.Equal(1002, items[1].itemModelId);
			Assert.Equal(30, mgr.v_model.V_iGetScore);
		}

		[Fact]
		public void DropLogInsertOutsideTheListAppends()
		{
			MonsterBossMgr mgr = MonsterBossMgr.GetInstance();
			mgr.F_SetBossDropList(new List<CBossDropInfo> { new CBossDropInfo { V_Log = "a" } });
			mgr.F_InsertBossDropLog(5, new CBossDropInfo { V_Log = "b" });
			mgr.F_InsertBossDropLog(-1, new CBossDropInfo { V_Log = "c" });
			Assert.Equal(new[] { "a", "b", "c" }, mgr.V_DropListLogs.ConvertAll(l => l.V_Log).ToArray());
		}

		[Fact]
		public void SweepIsRefusedInsideADungeon()
		{
			DungeonMgr.GetInstance().V_Model.V_CurDungeonType = EM_DungeonType.DungeonRound;
			try
			{
				Assert.False(DungeonMgr.GetInstance().V_NetLogic.F_IsCanRaid(10005));
			}
			finally
			{
				DungeonMgr.GetInstance().V_Model.V_CurDungeonType = EM_DungeonType.None;
			}
		}
	
		private static void RunFramesUntil(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(5);
			while (!done())
			{
				Assert.True(DateTime.Now < end, "timed out");
				EnterFrameManager.GetInstance().F_Update();
				Thread.Sleep(5);
			}
		}

		/// <summary>The next frame with the given id that the client wrote, read back into its message class.</summary>
		private static T Read<T>(NetworkStream stream, int id) where T : Message, new()
		{
			stream.ReadTimeout = 5000;
			int got;
			byte[] body;
			do
			{
				Assert.True(ByteSocket.F_ReadFrame(stream, out got, out body));
			}
			while (got != id);
			T msg = new T();
			Assert.True(msg.read(body));
			return msg;
		}

		// Cross server: the server's "cross server ready" opens the second (light) connection at the address it
		// names, which logs in with the key it gave; the listed requests then go over that connection.
		[Fact]
		public void CrossServerReadyOpensTheLightConnectionThatLogsInAndCarriesTheListedRequests()
		{
			CrossServerMgr mgr = CrossServerMgr.GetInstance();
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			LightSocket light = LightSocket.F_GetInstance();
			try
			{
				ResLoginReadyMessage ready = new ResLoginReadyMessage { ip = "127.0.0.1", port = ((IPEndPoint)listener.LocalEndpoint).Port, serverId = 2, password = "key-7", serverName = "Cross-1" };
				ready.commands.Add(117001);
				Deliver(ready);
				using (TcpClient server = listener.AcceptTcpClient())
				{
					RunFramesUntil(() => light.V_CrossServerState);
					Assert.Equal("key-7", Read<ReqCrossWorldLoginMessage>(server.GetStream(), 800013).password);
					Assert.Equal("Cross-1", mgr.V_Model.V_CrossServerName);

					mgr.V_NetLogic.F_ReqCrossGuildWarPanelMessage();
					Read<ReqCrossGuildWarPanelMessage>(server.GetStream(), 117001);    // no body: it must arrive here
				}
			}
			finally
			{
				light.F_Close(false, false);
				SocketManager.GetInstance().F_RefreshRirect(null);
				listener.Stop();
			}
		}

		// Cross guild war: each phase reply of the war panel reaches PanelCrossServerAliance's model event.
		[Fact]
		public void CrossGuildWarPanelRepliesRaiseTheirPhaseEvents()
		{
			MU.Scence.Battle.Model.CrossServerModel model = CrossServerMgr.GetInstance().V_Model;
			List<object[]> ready = new List<object[]>();
			List<object[]> guilds = new List<object[]>();
			Core.MVC.Notifier.StandardDelegate onReady = args => ready.Add(args);
			Core.MVC.Notifier.StandardDelegate onGuilds = args => guilds.Add(args);
			model.AddEventHandlerEx(EM_CrossServerAllianceEventType.UpdateReadyInfo, onReady);
			model.AddEventHandlerEx(EM_CrossServerAllianceEventType.UpdateLvShowInfo, onGuilds);
			try
			{
				Deliver(new ResCrossGuildWarRoutinePanelMessage { beginTime = 3600000, hasReward = 1 });
				Deliver(new ResCrossGuildWarGuildPanelMessage { myGuildOrder = 2 });
				Assert.Equal(3600000L, ready[0][0]);
				Assert.Equal(true, ready[0][1]);
				Assert.Equal(2, ((ResCrossGuildWarGuildPanelMessage)guilds[0][0]).myGuildOrder);
			}
			finally
			{
				model.RemoveEventHandleEx(EM_CrossServerAllianceEventType.UpdateReadyInfo, onReady);
				model.RemoveEventHandleEx(EM_CrossServerAllianceEventType.UpdateLvShowInfo, onGuilds);
			}
		}

		// World boss: a loot log is written from its system message template with the player and the boss.
		[Fact]
		public void BossLootLogIsWrittenFromItsSystemMessage()
		{
			LoadTables(new[] { "q_systemmessage", "q_id:int\tq_system_message:str\tq_min_level:int\tq_max_level:int\tq_screentype:int\tq_site:str",
				"9001\t[#p1] defeated [#s1]\t0\t999\t0\t" });
			MonsterBossMgr mgr = MonsterBossMgr.GetInstance();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			BossDropLog log = new BossDropLog { noticType = 9001, top = 1 };
			log.player.Add(new PlayerInfoParam { playerId = 7, playerName = "Ares" });
			log.values.Add("the Golden Dragon");
			ResBossDropLogMessage msg = new ResBossDropLogMessage();
			msg.logs.Add(log);
			Deliver(msg);
			CBossDropInfo info = mgr.V_DropListLogs[0];
			Assert.Equal("Ares defeated the Golden Dragon", info.V_Log);
			Assert.True(info.V_IsTop);
		}

		// Qixi shaking tree: the panel reply opens the tree until its close time; a shake's reply lowers the
		// shakes left and hands back the award.
		[Fact]
		public void QixiShakingPanelOpensTheTreeAndAShakeLowersTheShakesLeft()
		{
			Scence.Battle.Model.QixiActivityModel model = QixiActivityMgr.F_GetInstance().V_Model;
			List<object[]> awards = new List<object[]>();
			Core.MVC.Notifier.StandardDelegate onAward = args => awards.Add(args);
			model.AddEventHandlerEx(EM_QixiActivityEvent.ShakeTreeRewardBack, onAward);
			int serverTime = BattleMgr.V_ServerTime;
			try
			{
				BattleMgr.V_ServerTime = 1000;
				Deliver(new ResQixiShakingPanelMessage { shakeCloseTime = 5000, leftTimes = 3, maxTimes = 5, worldRange = "1" });
				Assert.True(model.F_CheckIsInTreeActivity());
				Deliver(new ResQixiShakeTreeMessage { awardId = 12, leftTimes = 2 });
				Assert.Equal(2, model.V_ShakeLeftTimes);
				Assert.Equal(12, awards[0][0]);
				BattleMgr.V_ServerTime = 5000;
				Assert.False(model.F_CheckIsInTreeActivity());
			}
			finally
			{
				BattleMgr.V_ServerTime = serverTime;
				model.RemoveEventHandleEx(EM_QixiActivityEvent.ShakeTreeRewardBack, onAward);
			}
		}
	
		// Titans war: the server's "matching" reply opens the match window in its searching state.
		[Fact]
		public void TitansMatchReplyOpensTheMatchWindowSearching()
		{
			Scene();
			TitansWarMgr.GetInstance();
			Deliver(new ResMobaMatchResultMessage { teamId = 0 });
			for (int i = 0; i < 12; i++)
			{
				EnterFrameManager.GetInstance().F_Update();
				UnityEngine.EngineLoop.RunFrame();
			}
			Core.Panel.BaseWindow win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinTitansWarMatch);
			Assert.IsType<MU.UI.TitansWar.WinTitansWarMatch>(win);
			Assert.True(win.transform.Find("m_GoMatching").gameObject.activeSelf);
			Assert.False(win.transform.Find("m_GoMatchSuccess").gameObject.activeSelf);
			Assert.Equal("00:00", win.transform.Find("m_LblMatchTime").GetComponent<UILabel>().text);
			Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.WinTitansWarMatch);
			UnityEngine.EngineLoop.RunFrame();
		}
	
		// Activities on the main UI: an opened activity's shortcut tip names it, and its button joins it (the
		// arena's asks the server for the arena panel).
		[Fact]
		public void ActivityTipNamesTheActivityAndItsButtonJoinsIt()
		{
			LoadTables(new[] { "q_activities", "q_id:int\tq_event_id:int\tq_name:str\tq_need_level:int\tq_items:str\tq_items_show:str\tq_ways:str\tq_interserver:int\tq_open_tips:int\tq_icon:str\tq_active:int",
				"10006\t10006\tHall of Images\t10\t\t\t\t0\t124\tarena\t1" },
				new[] { "q_map", NpcJobTests.Header("q_map"), NpcJobTests.Row("q_map", ("q_id", 100001), ("q_map_name", "Lorencia")) });
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			EnterAs(9301);
			// The user is in a map without zones, where an activity's tip shows (its Start hides it elsewhere).
			SceneMgr.GetInstance().F_SetCurrentMapId(100001);
			MU.UI.MainUIShortCutTips tip = null;
			Action<MU.UI.MainUIShortCutTips> shown = t => tip = t;
			Core.Panel.UIManager.GetInstance().F_ShowTips(EM_TipsType.MainUIShortCutTips, new object[] { shown }, false, true);
			// The tip's prefab loads over a few frames; a frame after it is made, its Start hooks its buttons.
			for (int i = 0; i < 30 && tip == null; i++) Frames(1);
			Assert.NotNull(tip);
			Frames(1);
			// A main view that an earlier window left hidden or faded hides the tip (it shows only over the main UI).
			Core.Panel.BaseWindow main = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
			if (main != null)
			{
				main.gameObject.SetActive(true);
				main.GetComponent<UIPanel>().alpha = 1f;
			}
			tip.F_RefreshActivityOpen(DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(10006));
			Assert.Equal("Hall of Images", tip.transform.Find("m_LblTitle").GetComponent<UILabel>().text);
			Assert.Equal(new List<int> { 700009 }, SentIds(() => UICamera.Notify(tip.transform.Find("m_BtnShotCutFunction").gameObject, "OnClick", null)));
			SceneMgr.GetInstance().F_ClearCurrentMapInfo();
			Frames(2);
		}

		// Opening-server events: the power-ranking tab asks for the panel of its activity (found by its feature in
		// q_active_event) and the server's reply is kept per activity, which the tab's rank and power labels read.
		[Fact]
		public void KaiFuPowerRankingAsksForItsActivityAndKeepsTheReply()
		{
			LoadTables(new[] { "q_active_event", "q_id:int\tq_value:int\tq_name:str\tq_type:int\tq_type_addition:str\tq_refresh:int\tq_desc:str\tq_group:int\tq_dungeon_id:int\tq_activity_id:int\tq_index:int\tq_score_type:int\tq_score:int\tq_totle_score:int\tq_function_id:int\tq_level:int\tq_max_level:int\tq_pre_txt:str\tq_open_time:str\tq_end_time:str\tq_icon:str\tq_reward_show:str\tq_open_ui:str\tq_close_ui:int\tq_recommand:int\tq_new_active:int\tq_red_id:int\tq_new_open:str\tq_new_end:str\tq_can_help:int\tq_help_score:int\tq_task_id:int\tq_trailer_des:str\tq_activity_id_server:int\tq_activity_id_client:str\tq_interserver:int",
				"9101\t0\tPower Ranking\t0\t\t0\t\t0\t0\t20003\t1\t0\t0\t0\t" + (int)EM_FunctionType.KaiFu_Fightpower });
			MU.Scence.Battle.Model.ActivityModel model = ActivityMgr.GetInstance().V_Model;
			int id = model.F_GetActivityIdByFunctionType(EM_FunctionType.KaiFu_Fightpower);
			Assert.Equal(20003, id);
			ReqActivityReceiveAwardMessage req = Sent<ReqActivityReceiveAwardMessage>(700014, () => ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(id, 16));
			Assert.Equal(20003, req.activityId);
			Assert.Equal(16, req.type);
			List<object[]> changes = new List<object[]>();
			Core.MVC.Notifier.StandardDelegate onChange = args => changes.Add(args);
			model.AddEventHandlerEx(EM_ActivityEvent.KaiFuInfoChange, onChange);
			try
			{
				Deliver(new ResActivityAwardPanelMessage { activityId = 20003, myRank = 3, guildName = "", myRankValue = 52000, startTimestamp = 100, endTimestamp = 2000000000 });
				Assert.Equal(3, model.F_GetKaiFuInfo(20003).myRank);
				Assert.Equal(52000, model.F_GetKaiFuInfo(20003).myRankValue);
				Assert.Null(model.F_GetKaiFuInfo(20004));
				Assert.Equal(20003, changes[0][0]);
			}
			finally
			{
				model.RemoveEventHandleEx(EM_ActivityEvent.KaiFuInfoChange, onChange);
				model.V_KaiFuInfos.Remove(20003);
			}
		}

		// The kaifu pages' reward bands: "min-max" or "min&max" before the first '|'; a single number is no band.
		[Fact]
		public void KaiFuRewardBandsReadAsMinAndMax()
		{
			Assert.Equal(new UnityEngine.Vector2(3, 10), MU.UI.kaifu.WinKaiFuActivity.ParseLvRank("3-10|1_2"));
			Assert.Equal(new UnityEngine.Vector2(5, 8), MU.UI.kaifu.WinKaiFuActivity.ParseLvRank("5&8|1_2"));
			Assert.Equal(UnityEngine.Vector2.zero, MU.UI.kaifu.WinKaiFuActivity.ParseLvRank("50000|1_1"));
			Assert.Equal(UnityEngine.Vector2.zero, MU.UI.kaifu.WinKaiFuActivity.ParseLvRank(""));
		}

		// Limited-time offers: the server's offer panel fills the open window (offer rows, the first one
		// selected with its price and rewards, the time left); buying is the platform's payment only.
		[Fact]
		public void LimitTimeOfferPanelFillsTheWindowAndSelectsTheFirstOffer()
		{
			LoadTables(new[] { "q_item", ITEM_HEADER, ItemRow(1, "Apple") });
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			EnterAs(9302);
			Core.Panel.BaseWindow opened = null;
			Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinLimitTimeActivity, false, w => opened = w, false);
			Frames(10);
			MU.UI.activity.WinLimitTimeActivity win = Assert.IsType<MU.UI.activity.WinLimitTimeActivity>(opened);
			try
			{
				ResRmbShopPanelMessage msg = new ResRmbShopPanelMessage { duration = 7200 };
				msg.limitIds.Add(30101);
				msg.limitLefts.Add(0);
				msg.items.Add(new RmbShopItemInfo { q_sell = 1, q_pay = "6", q_first_charge = 30101, q_name = "Starter Pack", q_reward_exhibition = "1_5_1_0", q_product_ID = "pack.starter", q_diamonds = 60 });
				msg.items.Add(new RmbShopItemInfo { q_sell = 2, q_pay = "30", q_first_charge = 30102, q_name = "Hero Pack", q_reward_exhibition = "1_20_1_0", q_product_ID = "pack.hero", q_diamonds = 300 });
				Deliver(msg);
				Assert.Equal(2, win.transform.Find("m_LeftGrid").childCount);
				Assert.Equal("Starter Pack", win.transform.Find("m_TitleLab").GetComponent<UILabel>().text);
				Assert.Equal("6", win.transform.Find("m_RMBLab").GetComponent<UILabel>().text);
				Assert.False(string.IsNullOrEmpty(win.transform.Find("m_RemainTimeLab").GetComponent<UILabel>().text));
			}
			finally
			{
				Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.WinLimitTimeActivity);
				Frames(2);
			}
		}

		// The spring festival: WinSpringFesActivity, opened by the main UI's spring icon, has a blessing page that
		// shows the server's panel (110200) with the boxes of q_bless_box and the tasks of q_bless_activities, and its box
		// buttons ask for the touched box: take the silver one (110003) and upgrade the golden one (110001) of activity 20.
		[Fact]
		public void SpringFestivalPageShowsTheBlessingsAndAsksForTheTouchedBox()
		{
			LoadShipped("q_item", "q_bless_box", "q_bless_activities", "q_global", "q_active");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SpringFestivalCfgDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_UnLoadNoUseConfigInfo();
			EnterAs(9305);
			// The spring festival's icon shows once the server opens its function (q_active 5911).
			Deliver(new ResAllOpenFunctionMessage { functionIds = new List<int> { (int)EM_QFunction.SpringActivity } });
			ResSpringFestivalPanelMessage msg = new ResSpringFestivalPanelMessage { activityId = 20, open = true, bless = (100 << 16) | 20 };
			msg.boxes.Add(new SpringFestivalBoxBean { qid = 1, bless = 100, items = "1_5;2_3", itemsAfterUpgrade = "", status = 1 });
			msg.boxes.Add(new SpringFestivalBoxBean { qid = 2, bless = 300, items = "2_5", itemsAfterUpgrade = "2_10", canUpgrade = true });
			msg.events.Add(new SpringFestivalEventBean { qid = 1, progress = 2, config = 1, bless = 5 });
			MU.UI.MainUIView main = Open<MU.UI.MainUIView>(EM_WinType.MainUIView);
			Deliver(msg);
			// The main UI's spring icon glows while a box can be taken, and no longer once it is taken.
			Assert.True(main.transform.Find("m_PanelActivityIcon/m_SpringActivityBtn/tx_button02").gameObject.activeSelf);
			msg.boxes[0].status = 2;
			Deliver(msg);
			Assert.False(main.transform.Find("m_PanelActivityIcon/m_SpringActivityBtn/tx_button02").gameObject.activeSelf);
			msg.boxes[0].status = 1;
			Deliver(msg);
			try
			{
				// The icon asks for the spring festival's info (700014: activity 20, type 16) and opens the window.
				ReqActivityReceiveAwardMessage ask = Sent<ReqActivityReceiveAwardMessage>(() => Click(main, "m_PanelActivityIcon/m_SpringActivityBtn"));
				Assert.Equal(new[] { 20, 16 }, new[] { ask.activityId, ask.type });
				MU.UI.activity.WinSpringFesActivity win = WaitFor<MU.UI.activity.WinSpringFesActivity>(EM_WinType.WinSpringFesActivity);
				MU.UI.activity.PanelSpringFestival page = ActivityWindowTests.Page<MU.UI.activity.PanelSpringFestival>(win);
				Assert.Equal("20", Text(page, "m_TotalNumLabel"));
				Assert.Equal("Up to 100 blessings a day", Text(page, "m_MaxLabel"));
				Assert.Equal("Silver Blessing Box", Text(page, "m_GiftGrid/0/m_NameLabel"));
				Assert.Equal("Finish daily tasks", Text(page, "m_EventGrid/m_EventObj(Clone)/m_NameLabel"));
				Assert.Equal("2/5", Text(page, "m_EventGrid/m_EventObj(Clone)/m_ProgressLabel"));
				ReqSpringFestivalRedbagMessage take = Sent<ReqSpringFestivalRedbagMessage>(() => Click(page, "m_GiftGrid/0/m_GetBtn"));
				Assert.Equal(new[] { 20, 1 }, new[] { take.activityId, take.qid });
				ReqSpringFestivalUpgradeMessage upgrade = Sent<ReqSpringFestivalUpgradeMessage>(() => Click(page, "m_GiftGrid/1/m_UpgradeBtn"));
				Assert.Equal(new[] { 20, 2 }, new[] { upgrade.activityId, upgrade.qid });
			}
			finally
			{
				Close(EM_WinType.WinSpringFesActivity, EM_WinType.MainUIView);
				FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(EM_QFunction.SpringActivity, false);
			}
		}

		private static void Frames(int n)
		{
			for (int i = 0; i < n; i++)
			{
				EnterFrameManager.GetInstance().F_Update();
				UnityEngine.EngineLoop.RunFrame();
				Thread.Sleep(5);
			}
		}
	}
}
