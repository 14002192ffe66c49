using System;
using System.Collections.Generic;
using System.IO;
using MU.Base.Sign;
using MU.Base.Task;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;
using MU.Task;
using Xunit;
using Core.Panel;
using Core.Timer;
using MU.Sign;
using MU.UI;
using MU.UI.Sign;
using MU.UI.Soul;
using UnityEngine;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Progression: server messages decoded and handled by the project's
	/// own NetLogics into the task, VIP and achievement models; the user's actions sending the
	/// requests the server expects (deliver, quick finish, sign, claim, rank query); the rank
	/// and charge windows as UIManager opens them; then the rules the windows rest
	/// on (task order, daily task states, function open/ban/filter, sign-in day states). Prefabs
	/// used (Assets/prefabs.txt): UI/Window/Rank/WinRank,
	/// UI/Window/activity/WinChargeActivity; tables: Assets/Config/q_global, q_task_daily, q_npc,
	/// q_first_charge.
	/// </summary>
	public class ProgressionTests
	{
		private const string TASK_MAIN_HEADER = "q_taskid:int\tq_type:int\tq_param:str\tq_chapter_changejob:int\tq_name:str\tq_finsh_type:int\tq_task_type:int\tq_condition:str\tq_recommend:str\tq_job:str\tq_plot_desc:str\tq_task_desc:str\tq_start_chat:str\tq_task_desc2:str\tq_task_depic:str\tq_accept_npc:int\tq_endnpc:int\tq_end_need_goods:str\tq_end_need_killmonster:str\tq_transfer_destination:str\tq_end_need_achieve:str\tq_end_resume_goods:str\tq_next_task:str\tq_accept_needmingrade:int\tq_task_level:int\tq_valid_condition:str\tq_valid_param:str\tq_rewards_achieve:str\tq_rewards_exp:long\tq_rewards_coin:int\tq_rewards_bindYuanBao:int\tq_contribute:int\tq_banner_money:int\tq_rewards_goods:str\tq_collection_target:int\tq_end_need_qianghua:str\tq_transfer:str\tq_other_msg:str\tq_double_rewards:int\tq_end_need_wear:str\tq_bool_Pathfinding:int\tq_accept_Pathfinding:int\tq_finish_Pathfinding:int\tq_fight_view:int\tq_word:str\tq_recomandMonster:str\tq_guide:str\tq_guide_taskfinish:str\tq_openui:str\tq_finish_openui:int\tq_break_guide:str\tq_collection:str\tq_dissatisfaction_level:str\tq_need_event:str";

		/// <summary>Every test starts from the handlers the start registers once the config is loaded.</summary>
		public ProgressionTests()
		{
			BattleMgr.GetInstance().F_InitScenceMgr();
		}

		/// <summary>The main task table with task 10001 (accepted from level 0), loaded into DBMgr's task holder.</summary>
		private static void LoadTaskTable()
		{
			string dir = Path.Combine(Path.GetTempPath(), "progressiontests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				File.WriteAllLines(Path.Combine(dir, "q_task_main.txt"), new[] { TASK_MAIN_HEADER,
					"10001\t0\t\t0\tFirst steps" + new string('\t', 49) });
				string file = Path.Combine(dir, "cfg.bytes");
				ConfigPacker.Pack(dir, file);
				bool loaded = false;
				CfgManager.GetInstance().loadCfg(file, () => loaded = true);
				Assert.True(loaded);
				DBMgr.GetInstance().V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
				DBMgr.GetInstance().V_TaskConfigDB.F_InitConfigInfo();
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void TaskListFromServerFillsTheTaskModel()
		{
			LoadTaskTable();
			TaskModel model = TaskMgr.GetInstance().v_model;
			ResTaskListMessage msg = new ResTaskListMessage();
			msg.dailyTaskAcceptedCount = 5;
			msg.ring = 1;
			msg.currIndexInRing = 5;
			msg.hasDailyExtraReward = true;
			MainTaskInfo main = new MainTaskInfo();
			main.modelId = 10001;
			msg.mainTask.Add(main);
			Deliver(msg);

			Assert.True(model.F_HasTask(10001));
			Assert.Equal(EM_TaskPayType.MainTask, model.F_GetTaskPayType(10001));
			Assert.Equal(5, model.V_DailyTaskModel.V_DailyTaskAcceptCount);
			Assert.True(model.V_DailyTaskModel.V_HasExtraReward);
			Assert.False(model.V_DailyTaskModel.V_bInit);
		}

		[Fact]
		public void VipInfoFromServerSetsTheVipModel()
		{
			BattleMgr.V_ServerTime = 1000;
			ResVIPInfoMessage msg = new ResVIPInfoMessage();
			msg.vipinfo = new VipInfo();
			msg.vipinfo.level = 3;
			msg.vipinfo.realLevel = 3;
			msg.vipinfo.open = true;
			msg.vipinfo.remain = 1000 + 3600;
			msg.vipinfo.darkEntrance = 2;
			Deliver(msg);

			VipModel model = BattleMgr.GetInstance().V_VipNetLogic.V_Model;
			Assert.True(model.F_IsOpenVip());
			Assert.Equal(3, model.m_VipInfo.realLevel);
			Assert.Equal(2, model.m_VipInfo.darkEntrance);
			// F_IsVipOverdue answers true while the VIP time still runs.
			Assert.True(model.F_IsVipOverdue());
			Assert.Equal(3600, model.F_GetVipRemainTime());
			Assert.Equal(3, BattleMgr.GetInstance().V_UserModel.V_VIPLevel);

			// Back to no VIP, for the tests that follow.
			ResVIPInfoMessage none = new ResVIPInfoMessage();
			none.vipinfo = new VipInfo();
			Deliver(none);
			Assert.Equal(0, BattleMgr.GetInstance().V_UserModel.V_VIPLevel);
		}

		[Fact]
		public void VipExpiredMessageEndsTheVipTime()
		{
			BattleMgr.V_ServerTime = 1000;
			VipModel model = BattleMgr.GetInstance().V_VipNetLogic.V_Model;
			model.m_VipInfo.open = true;
			model.m_VipInfo.remain = 5000;
			ResVIPExpiredMessage msg = new ResVIPExpiredMessage();
			msg.day = 0;
			Deliver(msg);

			Assert.False(model.F_IsVipOverdue());
		}

		[Fact]
		public void BannedFunctionStaysClosedAndFilteredPageCloses()
		{
			FunctionOpenModel model = new FunctionOpenModel();
			EM_QFunction func = (EM_QFunction)7;
			Assert.False(model.F_IsFunctionIdOpen(func));
			model.F_AddOpenFunction(func, false);
			Assert.True(model.F_IsFunctionIdOpen(func));

			ResBanFunctionMessage ban = new ResBanFunctionMessage();
			ban.banFunctionConfig = "3;7;x";
			model.F_InitBanFunctionInfo(ban);
			Assert.False(model.F_IsFunctionIdOpen(func));

			model.F_InitBanFunctionInfo(new ResBanFunctionMessage());
			Assert.True(model.F_IsFunctionIdOpen(func));

			model.F_FilerFunction(EM_FunctionType.Sign, true);
			Assert.False(model.F_IsFunctionOpen(EM_FunctionType.Sign));
		}

		[Fact]
		public void DailyTaskStateFollowsCountersAndCooldown()
		{
			BattleMgr.V_ServerTime = 2000;
			DailyTaskModel daily = new DailyTaskModel(false);
			daily.F_Init(null, 0, 0, 0, false);
			Assert.False(daily.V_bInit);
			Assert.False(daily.V_bOpen);
			Assert.False(daily.V_bOver);

			// Tasks done today and no task held: over, unless the ring cooldown still runs.
			daily.F_Init(null, 10, 1, 10, false);
			Assert.True(daily.V_bOpen);
			Assert.True(daily.V_bOver);

			daily.F_SetCDNum(2000 + 60);
			Assert.True(daily.V_OpenCD);
			Assert.False(daily.V_bOver);

			BattleMgr.V_ServerTime = 2000 + 61;
			Assert.False(daily.V_OpenCD);
			Assert.True(daily.V_bOver);
		}

		private static SignInfo Signed(params byte[] states)
		{
			SignInfo info = new SignInfo();
			info.signData = new List<byte>(states);
			return info;
		}

		private static CSign Day(int id, string vip, string pay)
		{
			CSign cfg = new CSign();
			cfg.q_id = id;
			cfg.q_vip = vip;
			cfg.q_pay = pay;
			cfg.q_reward_show = string.Empty;
			return cfg;
		}

		[Fact]
		public void SignDayStatesFollowTheSignedDays()
		{
			// Days 1 and 2 signed (day 2 a VIP day whose double is still to take), today not signed.
			SignInfo info = Signed(0, 1);
			SignDayModel day2 = new SignDayModel();
			day2.F_Init(info, Day(102, "2_1", "1_20"), 1, false);
			Assert.True(day2.v_bSign);
			Assert.True(day2.v_VipReward);
			Assert.Equal(2, day2.v_iVip);

			SignDayModel day3 = new SignDayModel();
			day3.F_Init(info, Day(103, "0_0", "1_20"), 1, false);
			Assert.True(day3.v_bCanSign);
			Assert.False(day3.v_bFillSign);

			SignDayModel day4 = new SignDayModel();
			day4.F_Init(info, Day(104, "0_0", "1_20"), 1, false);
			Assert.False(day4.v_bCanSign);

			// Signed today: the next day may be made up while make-up signs are left.
			SignDayModel fill = new SignDayModel();
			fill.F_Init(info, Day(103, "0_0", "1_20"), 1, true);
			Assert.False(fill.v_bCanSign);
			Assert.True(fill.v_bFillSign);
			Assert.Equal(20, fill.v_FillGetMoneyNum);

			SignDayModel noFill = new SignDayModel();
			noFill.F_Init(info, Day(103, "0_0", "1_20"), 0, true);
			Assert.False(noFill.v_bFillSign);
		}

		[Fact]
		public void AchievementPushCountsAnUnclaimedRewardUntilClaimed()
		{
			AchievementMgr mgr = AchievementMgr.GetInstance();
			int before = mgr.V_NetLogic.V_UnClaimedNum;
			ResAchievementCompleteMessage done = new ResAchievementCompleteMessage();
			done.info = new AchievementInfo();
			done.info.achievenmentId = 501;
			done.info.complete = 1;
			done.info.reward = 0;
			done.info.content = string.Empty;
			Deliver(done);

			Assert.Equal(before + 1, mgr.V_NetLogic.V_UnClaimedNum);
			Assert.Contains(mgr.V_Model.V_RecentAchieve, a => a.V_AchieveId == 501);

			ResAchievementRewardMessage reward = new ResAchievementRewardMessage();
			reward.achievementId = 501;
			Deliver(reward);
			Assert.Equal(before, mgr.V_NetLogic.V_UnClaimedNum);
		}
		// Tasks: the player accepts the main task (ReqTaskAccept 120203); the server's change puts it
		// in the tracker's model; delivering sends ReqTaskFinish 120202 once and the finish removes it.
		[Fact]
		public void AcceptedAndDeliveredMainTaskGoesThroughTheServer()
		{
			LoadTaskTable();
			TaskModel model = TaskMgr.GetInstance().v_model;
			ResTaskListMessage list = new ResTaskListMessage();
			list.mainTask.Add(new MainTaskInfo { modelId = 10001 });
			Deliver(list);
			MainTaskModel task = model.F_GetMainTypeTask(10001);
			Assert.NotNull(task);

			ReqTaskFinishMessage deliver = Support.Sent<ReqTaskFinishMessage>(120202, () => TaskMgr.GetInstance().v_net.F_DeliverTask(task));
			Assert.Equal(10001, deliver.taskId);
			Assert.Equal((byte)EM_TaskPayType.MainTask, deliver.type);
			// A second hand-in before the server's answer is not sent.
			Assert.True(task.V_bDeliver);

			Deliver(new ResTaskFinishMessage { modelId = 10001, type = (byte)EM_TaskPayType.MainTask });
			Assert.False(model.F_HasTask(10001));

			ReqQuickFinishMessage quick = Support.Sent<ReqQuickFinishMessage>(120206, () => TaskMgr.GetInstance().v_net.F_ReqQuickFinishMessage(0, 20001));
			Assert.Equal(20001, quick.taskId);
		}

		// Ranks: the rank window asks for the first page of its first type (ReqRanksQuery 720301)
		// and lists the server's answer (ResRanksQuery 700101) with the player's own place; another
		// type's tab asks for that type and captions the value column with it.
		[Fact]
		public void RankWindowAsksForItsTypeAndListsTheServersRanking()
		{
			Support.Scene();
			BaseWindow opened = null;
			ReqRanksQueryMessage req = Support.Sent<ReqRanksQueryMessage>(720301, () =>
			{
				UIManager.GetInstance().F_ShowWin(EM_WinType.WinRank, false, w => opened = w, false);
				// The ranking is the window's first tab: its page shows once the window has opened.
				Support.Until(() => opened != null && opened.V_IsEffectFinish);
				Frames(3);
			});
			try
			{
				Assert.Equal((int)EM_RankType.EM_FightScore, req.type);
				Assert.Equal(0, req.start);
				Assert.Equal(20, req.end);

				ResRanksQueryMessage res = new ResRanksQueryMessage { type = req.type, start = 0, end = 20, count = 2, selfRank = 2 };
				res.ranks.Add(new RankInfo { name = "s1.Ares", job = 101, value = 98000, playerId = 7 });
				res.ranks.Add(new RankInfo { name = "s1.Hero", job = 101, value = 85000, playerId = 8 });
				Deliver(res);
				Frames(2);

				List<MyRankInfo> rows = ActivityMgr.GetInstance().V_Model.V_RankInfo[req.type];
				Assert.Equal(2, rows.Count);
				Assert.Equal(2, rows[1].V_Rank);
				Assert.Equal("My rank: 2", Text(opened, "PanelRank/m_myselfRankLabel"));
				SingleRankItem[] shown = opened.GetComponentsInChildren<SingleRankItem>();
				Assert.Contains(shown, r => r.GetComponentsInChildren<UILabel>().Length > 0 && System.Array.Exists(r.GetComponentsInChildren<UILabel>(), l => l.text == "Ares"));

				ReqRanksQueryMessage level = Support.Sent<ReqRanksQueryMessage>(720301, () => Click(opened, "PanelRank/m_RankGrid/RankItem2/m_toggle"));
				Assert.Equal((int)EM_RankType.EM_Level, level.type);
				Assert.Equal("Level", Text(opened, "PanelRank/m_valueTypeLabel"));
				// An empty ranking: the player has no place (selfRank 0).
				Deliver(new ResRanksQueryMessage { type = level.type, start = 0, end = 20, selfRank = 0 });
				Assert.Equal("My rank: Not ranked", Text(opened, "PanelRank/m_myselfRankLabel"));
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinRank);
				Frames(2);
			}
		}

		// Sign-in: touching today's day sends ReqSign 735001; the server's sign info (735008)
		// becomes the sign model, with the make-up signs left.
		[Fact]
		public void SigningTodayAsksTheServerAndItsAnswerIsTheSignState()
		{
			SignDayModel today = new SignDayModel();
			today.F_Init(Signed(0), Day(102, "0_0", "1_20"), 1, false);
			Assert.True(today.v_bCanSign);
			GameObject go = new GameObject("SignItem");
			try
			{
				SignItem item = go.AddComponent<SignItem>();
				item.F_Init(today);
				Support.Sent<ReqSignMessage>(735001, () => item.F_OnClick());
			}
			finally
			{
				UnityEngine.Object.Destroy(go);
			}

			SignInfo info = Signed(0, 0);
			info.fillSignNum = 2;
			info.signedToday = 1;
			Deliver(new ResSignInfoMessage { signInfo = info });
			Assert.Equal(2, SignMgr.GetInstance().v_model.V_FillSignNum);
		}

		// Achievements from the window: its query's answer (ResAchievementInfo 720507) marks a reached
		// achievement claimable in the achievement-point list; the row's claim button sends
		// ReqAchievementReward 720503 with its id, and the server's answer marks it claimed.
		[Fact]
		public void AchievementWindowRowClaimsItsRewardFromTheServer()
		{
			Support.Scene();
			List<string> achieve = new List<string> { "q_achieve" };
			achieve.AddRange(File.ReadAllLines(Path.Combine(Application.dataPath, "Config", "q_achieve.txt")));
			Support.LoadTables(achieve.ToArray(), Support.Shipped("q_item"));
			DBMgr.GetInstance().V_AchieveConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			ResAchievementInfoMessage info = new ResAchievementInfoMessage { total = 10 };
			info.infos.Add(new AchievementInfo { achievenmentId = 501, num = 1, complete = 1 });
			info.infos.Add(new AchievementInfo { achievenmentId = 502, num = 40 });
			Deliver(info);
			BaseWindow opened = null;
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinAchievements, false, w => opened = w, false);
			// The tab opens once the window's slide-in (0.66 s, real time) has finished.
			for (int i = 0; i < 100 && opened.GetComponent<TopWindowEffect>() != null; i++)
			{
				Frames(1);
				System.Threading.Thread.Sleep(20);
			}
			try
			{
				Frames(2);
				MU.UI.Achievement.AchieveItemView row = System.Array.Find(opened.GetComponentsInChildren<MU.UI.Achievement.AchieveItemView>(),
					r => r.F_GetAchieveId() == 501);
				Assert.NotNull(row);
				Transform canGet = row.transform.Find("m_CanGetMark");
				Assert.True(canGet.gameObject.activeSelf);

				ReqAchievementRewardMessage req = Support.Sent<ReqAchievementRewardMessage>(720503,
					() => UICamera.Notify(canGet.gameObject, "OnClick", null));
				Assert.Equal(501, req.achievementId);

				Deliver(new ResAchievementRewardMessage { achievementId = 501 });
				Frames(1);
				Assert.True(row.transform.Find("m_HasGetMark").gameObject.activeSelf);
				Assert.False(canGet.gameObject.activeSelf);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinAchievements);
				Frames(2);
			}
		}

		// VIP: the charge window's VIP tab shows the VIP level, its exp and the level list from the
		// server's VIP info and the shipped q_vip rows.
		[Fact]
		public void VipTabOfTheChargeWindowShowsTheServersVipLevel()
		{
			Support.Scene();
			List<string> vip = new List<string> { "q_vip" };
			vip.AddRange(File.ReadAllLines(Path.Combine(Application.dataPath, "Config", "q_vip.txt")));
			Support.LoadTables(vip.ToArray(), new[] { "q_global", "q_id:int\tq_int_value:int\tq_string_value:str", "893\t100\t", "0\t50\t", "1\t10\t" });
			DBMgr.GetInstance().V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			BattleMgr.V_ServerTime = 1000;
			ResVIPInfoMessage msg = new ResVIPInfoMessage();
			msg.vipinfo = new VipInfo { level = 3, realLevel = 3, open = true, remain = 1000 + 7200, exp = 120 };
			Deliver(msg);
			BaseWindow opened = null;
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinChargeActivity, false, w => opened = w, false);
			Frames(2);
			try
			{
				// The tabs answer once the window's slide-in (0.66 s, real time) has finished.
				for (int i = 0; i < 100 && opened.GetComponent<TopWindowEffect>() != null; i++)
				{
					Frames(1);
					System.Threading.Thread.Sleep(20);
				}
				MyUIToggle tab = System.Array.Find(opened.GetComponentsInChildren<MyUIToggle>(true), t => t.transform.parent.name == "Vip");
				tab.value = true;
				Frames(2);

				PanelVipList list = opened.GetComponentInChildren<PanelVipList>();
				Assert.NotNull(list);
				Assert.Equal("3", list.transform.Find("m_VipLevelLab").GetComponent<UILabel>().text);
				Assert.Equal("120/500", list.transform.Find("ExpLabel").GetComponent<UILabel>().text);
				// The level the player has is the one selected in the list.
				Assert.Equal("3", list.transform.Find("m_VipLevel").GetComponent<UILabel>().text);
				// The remaining-time countdown takes its first tick while the tab is open (the panel
				// never removes its timer; the next tick is a minute away); under a day it is red.
				TimerHeap.Tick();
				Assert.Contains("[ff0000]", list.transform.Find("m_VipRemainTime").GetComponent<UILabel>().text);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinChargeActivity);
				Frames(2);
				Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo() });
			}
		}

		// First charge: the window lays out the rewards of q_activities 30001 (id_num_bind_jobs, ';'
		// between) that fit the player's class, centred.
		[Fact]
		public void FirstChargeWindowListsTheRewardsOfThePlayersClassCentred()
		{
			Support.LoadTables(Support.Shipped("q_item"), new[] { "q_activities", "q_id:int\tq_event_id:int\tq_name:str\tq_need_level:int\tq_items:str\tq_items_show:str\tq_ways:str\tq_interserver:int\tq_open_tips:int\tq_icon:str\tq_active:int",
				"30001\t30001\tFirst Charge\t1\t\t100009_100_1_0;3_1_1_2;2_5_0_1\t\t0\t0\t\t1" });
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_InitConfigInfo();
			Support.Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 10001, job = 101 });
			WinFirstCharge win = Support.Open<WinFirstCharge>(EM_WinType.WinFirstCharge);
			try
			{
				// Only the shown rows: the copies, not their template m_chargeItem (saved hidden).
				List<FirstChargeItem> items = new List<FirstChargeItem>(win.GetComponentsInChildren<FirstChargeItem>());
				Assert.Equal(2, items.Count);
				Assert.Equal("Bound Diamonds", Support.Text(items[0], "m_NameLabel"));
				Assert.Equal("5", Support.Text(items[1], "m_NumLabel"));
				Assert.Equal(-52f, items[0].transform.localPosition.x);
				Assert.Equal(52f, items[1].transform.localPosition.x);
			}
			finally
			{
				Support.Close(EM_WinType.WinFirstCharge);
			}
		}

		// Charge: the charge tab lists the shipped packs (q_first_charge); a pack's touch hands the
		// purchase to the store SDK through PhoneHelper (SDKCharge with the order: the pack's product,
		// the server, the pack's id and its price), and nothing is granted on the client: the gold only
		// comes from the server after a real payment.
		[Fact]
		public void ChargingAPackCallsTheSdkAndGrantsNothing()
		{
			List<string> packs = new List<string> { "q_first_charge" };
			packs.AddRange(File.ReadAllLines(Path.Combine(Application.dataPath, "Config", "q_first_charge.txt")));
			Support.LoadTables(packs.ToArray());
			DBMgr.GetInstance().V_FirstChargeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FirstChargeDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			MU.Scence.GameLogin.SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem = new MU.Scence.GameLogin.Model.ServerItem { serverId = 1, name = "s1" };
			MU.Entity.User user = BattleMgr.GetInstance().V_UserModel;
			long gold = user.F_GetProperty(EM_Property.GOLD);
			int firstCharge = ActivityMgr.GetInstance().V_Model.V_FirstChargeState;
			BaseWindow opened = null;
			// Asked for its charge tab, as the pay alert does (else it opens on the tab it showed last).
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinChargeActivity, false, w => { opened = w; ((MU.UI.activity.WinChargeActivity)w).F_SetTabIndex((int)EM_ChargeActivity.eCharge); }, false);
			// The window opens on its charge tab once its slide-in (0.66 s, real time) has finished.
			Transform pack = null;
			for (int i = 0; i < 100 && pack == null; i++)
			{
				Frames(1);
				System.Threading.Thread.Sleep(20);
				pack = opened == null ? null : opened.transform.Find("m_TabBtnList/m_AllTabBtn/Charge/TabPanelObj/m_scrollList/m_Grid/00000/m_ItemObj(Clone)/m_Btn");
			}
			System.IO.TextWriter console = Console.Out;
			StringWriter log = new StringWriter();
			try
			{
				Assert.NotNull(pack);
				// A frame for the new row's Start, which hooks its button.
				Frames(1);
				// The engine stand-in's Android bridge logs each call into the plugin (an SDK call).
				Console.SetOut(log);
				UICamera.Notify(pack.gameObject, "OnClick", null);
				Frames(2);
			}
			finally
			{
				Console.SetOut(console);
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinChargeActivity);
				Frames(2);
			}

			string call = Array.Find(log.ToString().Split('\n'), l => l.StartsWith("Android plugin call: SDKCharge("));
			Assert.True(call != null, log.ToString());
			string[] order = call.Substring("Android plugin call: SDKCharge(".Length).TrimEnd('\r', ')').Split("____");
			Assert.Equal("gold60", order[1]);
			Assert.Equal("1", order[3]);
			Assert.Equal("1;2", order[5]);
			Assert.Equal("10001", order[6]);
			Assert.Equal("6", order[9]);
			Assert.Equal(gold, user.F_GetProperty(EM_Property.GOLD));
			Assert.Equal(firstCharge, ActivityMgr.GetInstance().V_Model.V_FirstChargeState);
		}

		/// <summary>The shipped daily task rows and the fallback NPC a daily task without its own NPC gets.</summary>
		private static void LoadDailyTables()
		{
			List<string> daily = new List<string> { "q_task_daily" };
			daily.AddRange(File.ReadAllLines(Path.Combine(Application.dataPath, "Config", "q_task_daily.txt")));
			List<string> npc = new List<string> { "q_npc" };
			npc.AddRange(File.ReadAllLines(Path.Combine(Application.dataPath, "Config", "q_npc.txt")));
			Support.LoadTables(daily.ToArray(), npc.ToArray());
			DBMgr.GetInstance().V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_InitConfigInfo();
		}

		// Daily and guild tasks with their rings: the tracker lists tasks by order, a task the
		// server sends new goes on top and the next task of the ring keeps the daily row's place.
		[Fact]
		public void DailyAndGuildTasksGoOnTopAndTheRingsNextTaskKeepsItsPlace()
		{
			LoadDailyTables();
			TaskModel model = TaskMgr.GetInstance().v_model;
			// No task an earlier list left (its daily row keeps its place).
			model.F_Clear();
			ResTaskListMessage list = new ResTaskListMessage { ring = 2, currIndexInRing = 4, dailyTaskAcceptedCount = 4, bannerRing = 1 };
			list.mainTask.Add(new MainTaskInfo { modelId = 10001 });
			list.dailyTask.Add(new DailyTaskInfo { type = TaskNetLogic.GuildType, taskModelId = 60001 });
			list.dailyTask.Add(new DailyTaskInfo { type = TaskNetLogic.DailyType, taskModelId = 50001, progress = 3 });
			Deliver(list);

			DailyTaskModel daily = model.V_DailyTaskModel;
			Assert.True(daily.V_bInit);
			Assert.Equal("Hunt the wolves(3/10)", daily.F_GetLeadDaylyTaskDes());
			Assert.True(model.V_GuildTaskModel.V_bInit);
			Assert.True(daily.V_iOrder > model.V_GuildTaskModel.V_iOrder);
			int order = daily.V_iOrder;

			ResDailyTaskChangeMessage next = new ResDailyTaskChangeMessage { type = TaskNetLogic.DailyType, ring = 2, currIndexInRing = 5, dailyTaskAcceptedCount = 5 };
			next.info = new DailyTaskInfo { type = TaskNetLogic.DailyType, taskModelId = 50002 };
			Deliver(next);
			Assert.Equal(50002, model.V_DailyTaskModel.V_ModelId);
			Assert.Equal(order, model.V_DailyTaskModel.V_iOrder);
			Assert.Equal(5, model.V_DailyTaskModel.V_DailyTaskAcceptCount);
		}
	}
}
