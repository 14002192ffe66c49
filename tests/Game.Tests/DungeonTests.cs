using System.Collections.Generic;
using System.Threading;
using Core.MVC;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Dungeons: the player's dungeon records, a dungeon window's entry request and the
	/// server's result shown in the floor result window, through the project's own handlers and windows.
	/// </summary>
	[Collection("socket")]
	public class DungeonTests
	{
		private const string DUNGEON_HEADER = "q_dungeonid:int\tq_name:str\tq_type:int\tq_group:int\tq_map_id:int\tq_level_min:int\tq_level_max:int\tq_addit_condition:str\tq_alive_time:int\tq_complete:str\tq_complete_describe:str\tq_complete_target:str\tq_desc:str\tq_encourage:int\tq_encourage_num:str\tq_evaluate:str\tq_evaluate_desc:str\tq_finish_countdown:int\tq_manual_num:int\tq_need_item:str\tq_open_time:str\tq_raid_condition:str\tq_raid_level:int\tq_reward_show:str\tq_start_countdown:int\tq_team_type:int\tq_vip:int";
		private const string EVENT_HEADER = "q_id:int\tq_value:int\tq_name:str\tq_type:int\tq_type_addition:str\tq_refresh:int\tq_desc:str\tq_group:int\tq_dungeon_id:int\tq_activity_id:int\tq_index:int\tq_score_type:int\tq_score:int\tq_totle_score:int\tq_function_id:int\tq_level:int\tq_max_level:int\tq_pre_txt:str\tq_open_time:str\tq_end_time:str\tq_icon:str\tq_reward_show:str\tq_open_ui:str\tq_close_ui:int\tq_recommand:int\tq_new_active:int\tq_red_id:int\tq_new_open:str\tq_new_end:str\tq_can_help:int\tq_help_score:int\tq_task_id:int\tq_trailer_des:str\tq_activity_id_server:int\tq_activity_id_client:str\tq_interserver:int";

		/// <summary>The gate of Mordor (dungeon 8001 of group 8001, 2 attempts) and its activity event 10012.</summary>
		private static CActiveEvent MordorTables()
		{
			LoadTables(
				new[] { "q_dungeon_base", DUNGEON_HEADER, "8001\tGate of Mordor\t1\t8001\t0\t10\t999\t\t600000\t\t\t\tThree rounds.\t0\t\t60_1;120_2;300_3\t\t10000\t2\t\t0\t\t0\t\t0\t0\t0" },
				new[] { "q_active_event", EVENT_HEADER, "10012\t0\tMordor\t2\t\t0\tThe gate\t8001\t8001\t10012\t0\t0\t0\t0\t0\t10\t0\t\t-1\t-1" },
				Shipped("q_systemmessage"), Shipped("q_global"), Shipped("q_item"));
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			return DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(10012);
		}

		private static void Records(params RecordBean[] beans)
		{
			ResLoadPlayerDungoenMessage msg = new ResLoadPlayerDungoenMessage { fristRecord = "" };
			msg.beans.AddRange(beans);
			Deliver(msg);
		}

		/// <summary>
		/// The tables the server map's lost-world pages read: its dungeons, maps, bosses, VIP entries and the ticket's shop.
		/// </summary>
		private static void LoadLostWorld()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_map", "q_monster", "q_monster_boss", "q_dungeon_base", "q_oblivion", "q_vip", "q_item", "q_shop", "q_systemmessage");
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ShopConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_InitConfigInfo();
		}

		/// <summary>
		/// The server map opened on its lost-world tab (it opens on the tab shown last), once the default dungeon's page
		/// has selected its boss (the Lost Titan's HP shows), whom the go reads.
		/// </summary>
		private static MU.UI.Boss.PanelLostWorld LostWorldPage()
		{
			MU.UI.Boss.WinServermap win = Open<MU.UI.Boss.WinServermap>(EM_WinType.WinServermap);
			Until(() => win.V_IsEffectFinish);
			Click(win, "m_TabBtnList/m_AllTabBtn/LostWorld/TabBtn");
			MU.UI.Boss.PanelLostWorld page = ActivityWindowTests.Page<MU.UI.Boss.PanelLostWorld>(win);
			Until(() => Text(page, "m_HPLabel") == "800000");
			return page;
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

		private static T Open<T>(EM_WinType type) where T : BaseWindow
		{
			BaseWindow opened = null;
			UIManager.GetInstance().F_ShowWin(type, false, w => opened = w, false);
			for (int i = 0; i < 30 && opened == null; i++) Frames(1);
			Frames(2);
			return Assert.IsType<T>(opened);
		}

		private static WinMagicHollowDone WaitForResultWindow()
		{
			BaseWindow win = null;
			for (int i = 0; i < 30 && win == null; i++)
			{
				Frames(1);
				win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinMagicHollowDone);
			}
			return Assert.IsType<WinMagicHollowDone>(win);
		}

		private static UILabel Label(UnityEngine.Component win, string field)
		{
			return (UILabel)win.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(win);
		}

		// Dungeons: the Mordor window shows the attempts of the player's record, its single entry asks the
		// server for the dungeon (720211) while the activity is open (closed, it is refused with 151005), and the
		// server's success opens the result window with the time and exp.
		[Fact]
		public void MordorEntryAsksForTheDungeonAndTheSuccessOpensTheResultWindow()
		{
			CActiveEvent cfg = MordorTables();
			EnterAs(9401);
			Records(new RecordBean { q_group = 8001, count = 2 });
			Deliver(new ResActivityOpenMessage { activityId = 10012, isOpen = false });
			WinMordor win = Open<WinMordor>(EM_WinType.WinMordor);
			try
			{
				win.F_Refresh(cfg.q_dungeon_id, cfg);
				Assert.Equal("2", Label(win, "m_NumLabel").text);
				Assert.Empty(SentIds(win.OnClickEnterSingle));
				System.Func<bool> refused = () => System.Array.Exists(UIManager.GetInstance().F_GetTipsByType(EM_TipsType.SystemTips)?.GetComponentsInChildren<UILabel>(true) ?? new UILabel[0],
					l => l.text == "This activity is not open now");
				Until(refused);
				Assert.True(refused());
				Deliver(new ResActivityOpenMessage { activityId = 10012, isOpen = true });
				ReqEnterDungeonMessage req = Sent<ReqEnterDungeonMessage>(720211, win.OnClickEnterSingle);
				Assert.Equal(8001, req.dungeonId);
				Assert.Equal(0, req.type);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinMordor);
				Frames(2);
			}
			Deliver(new ResDungeonSuccessMessage { dungeonId = 8001, rank = 1, time = 95, exp = 45000 });
			WinMagicHollowDone done = WaitForResultWindow();
			try
			{
				Assert.Equal(MU.Common.Util.F_Time2TimeString(95), Label(done, "m_PassTimeLabel").text);
				Assert.Equal(MU.Common.Util.F_Num2String(45000), Label(done, "m_ExpLabel").text);
				Assert.True(done.transform.Find("m_SuccessObj").gameObject.activeSelf);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinMagicHollowDone);
				Frames(2);
			}
		}

		// A lost dungeon: the model announces the failure and the result window shows the failure side.
		[Fact]
		public void DungeonFailureIsAnnouncedAndShownAsFailed()
		{
			MordorTables();
			EnterAs(9402);
			List<object[]> fails = new List<object[]>();
			Notifier.StandardDelegate onFail = args => fails.Add(args);
			DungeonModelEvents().AddEventHandlerEx(EM_DungeonEventType.DungeonFail, onFail);
			try
			{
				Deliver(new ResDungeonFailedMessage { dungeonId = 8001 });
				WinMagicHollowDone done = WaitForResultWindow();
				try
				{
					Assert.Single(fails);
					Assert.True(done.transform.Find("m_FailObj").gameObject.activeSelf);
					Assert.False(done.transform.Find("m_SuccessObj").gameObject.activeSelf);
				}
				finally
				{
					UIManager.GetInstance().F_CloseWin(EM_WinType.WinMagicHollowDone);
					Frames(2);
				}
			}
			finally
			{
				DungeonModelEvents().RemoveEventHandleEx(EM_DungeonEventType.DungeonFail, onFail);
			}
		}

		private static MU.Scence.Battle.Model.DungeonModel DungeonModelEvents()
		{
			return DungeonMgr.GetInstance().V_Model;
		}

		// Dungeon counts: records are kept by dungeon group, a new list replaces the old one, and a dungeon window
		// shows no attempts left as a red 0.
		[Fact]
		public void DungeonRecordsAreKeptByGroupAndNoAttemptLeftShowsRed()
		{
			CActiveEvent cfg = MordorTables();
			EnterAs(9403);
			Records(new RecordBean { q_group = 7000, count = 1 }, new RecordBean { q_group = 8001, count = 2 });
			Assert.Equal(1, DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(7000).count);
			Records(new RecordBean { q_group = 8001, count = 0 });
			Assert.Null(DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(7000));
			Assert.Equal(0, DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(8001).count);
			WinMordor win = Open<WinMordor>(EM_WinType.WinMordor);
			try
			{
				win.F_Refresh(cfg.q_dungeon_id, cfg);
				Assert.Equal("[ff0000]0[-]", Label(win, "m_NumLabel").text);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinMordor);
				Frames(2);
			}
		}

		// The server map's second lost-world dungeon (q_oblivion 17: 60004 after 60003, its tab's data 12): its tab makes its
		// own page (TabPanelPath) with its own boss, the Frost Colossus, and its go, past the max-life lack alert, asks to
		// enter dungeon 60004 (800019); the window's own tab list keeps the lost-world tab for the next opening.
		[Fact]
		public void SecondLostWorldTabShowsItsBossAndGoesToItsDungeon()
		{
			LoadLostWorld();
			EnterAs(9404);
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			Records(new RecordBean { q_group = 60003, count = 2 });
			MU.UI.Boss.PanelLostWorld first = LostWorldPage(), page = first;
			MU.UI.Boss.WinServermap win = (MU.UI.Boss.WinServermap)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinServermap);
			try
			{
				Click(win, "m_TabBtnList/m_AllTabBtn/LostWorld/TabPanelObj/m_PanelGrid/m_AllTabBtn/60004/TabBtn");
				Until(() => (page = win.GetComponentInChildren<MU.UI.Boss.PanelLostWorld>()) != first && page.transform.Find("m_Grid/2004") != null);
				Assert.Equal("Frost Colossus", Text(page, "m_Grid/2004/m_LblName"));
				Until(() => Text(page, "m_HPLabel") == "900000");
				Assert.Equal("900000", Text(page, "m_HPLabel"));
				ReqEnterApplyMessage go = Sent<ReqEnterApplyMessage>(800019, () =>
				{
					Click(page, "GotoBtn");
					Frames(2);
					Click(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.AlertPropertyLack), "m_BtnContinue");
					Frames(2);
				});
				Assert.Equal(60004, go.subtype);
				// Opened again (go closed it), the window shows its lost-world tab on the default dungeon's page.
				win = Open<MU.UI.Boss.WinServermap>(EM_WinType.WinServermap);
				Assert.Equal("Lost Titan", Text(ActivityWindowTests.Page<MU.UI.Boss.PanelLostWorld>(win), "m_Grid/2003/m_LblName"));
			}
			finally
			{
				UIManager.GetInstance().F_CloseAlertType(EM_AlertType.AlertPropertyLack);
				Close(EM_WinType.WinServermap);
				Records();
				BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
				Frames(1);
			}
		}

		// At the top VIP level (VIP 4, q_vip's last row: 5 entries) with no attempt left (`0/5`) the lost world's
		// go can buy no more: it shows q_systemmessage 276010, sends nothing and opens no VIP window.
		[Fact]
		public void LostWorldWithNoAttemptLeftAtTheTopVipShowsTheRefusal()
		{
			LoadLostWorld();
			EnterAs(9406);
			Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo { level = 4, realLevel = 4, open = true, remain = 2000000000 } });
			Records(new RecordBean { q_group = 60003, count = 0 });
			MU.UI.Boss.PanelLostWorld page = LostWorldPage();
			try
			{
				Until(() => Text(page, "m_RemainCount") == "0/5");
				Assert.Equal("0/5", Text(page, "m_RemainCount"));
				Assert.Empty(SentIds(() => Click(page, "GotoBtn")));
				Assert.True(Shown("No lost world entries left today: your VIP level already gives the most"));
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinVipTip));
			}
			finally
			{
				Close(EM_WinType.WinServermap);
				Records();
				Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo() });
			}
		}

		// With 1 of the 3 attempts left the lost world's go isn't free: it opens WinLostWorldEnterTips on the ticket of
		// q_dungeon_base 60003's tier 3 (3_201037_1). With no ticket and no gold the have/need is red and OK opens the
		// buy-gold alert, sending nothing; with the ticket in the bag OK asks to enter (800019: gameId 7, dungeon 60003).
		[Fact]
		public void LostWorldTicketStepWithOneAttemptLeft()
		{
			LoadLostWorld();
			EnterAs(9405);
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			Deliver(new ResGoldChangeMessage());
			Records(new RecordBean { q_group = 60003, count = 1 });
			MU.UI.Boss.PanelLostWorld page = LostWorldPage();
			try
			{
				Until(() => Text(page, "m_RemainCount") == "1/3");
				Click(page, "GotoBtn");
				MU.UI.Boss.WinLostWorldEnterTips tips = WaitFor<MU.UI.Boss.WinLostWorldEnterTips>(EM_WinType.WinLostWorldEnterTips);
				Assert.Equal("[ff0000]0[-]/1", Text(tips, "m_CostItemCount"));
				Assert.Equal("80 gold makes up the missing tickets", Text(tips, "m_CostTip"));
				Assert.Empty(SentIds(() => Click(tips, "m_BtnOk")));
				Assert.NotNull(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemPayAlert));
				UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemPayAlert);
				Deliver(new ResItemAddMessage { item = new ItemInfo { itemId = 940501, itemModelId = 201037, num = 1, gridId = 20 } });
				Until(() => Text(tips, "m_CostItemCount") == "1/1");
				Assert.Equal("1/1", Text(tips, "m_CostItemCount"));
				ReqEnterApplyMessage go = Sent<ReqEnterApplyMessage>(800019, () => Click(tips, "m_BtnOk"));
				Assert.Equal(7, go.gameId);
				Assert.Equal(60003, go.subtype);
			}
			finally
			{
				Close(EM_WinType.WinLostWorldEnterTips, EM_WinType.WinServermap);
				Deliver(new ResItemRemoveMessage { itemId = 940501 });
				Records();
				BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
				Frames(1);
			}
		}
	}
}
