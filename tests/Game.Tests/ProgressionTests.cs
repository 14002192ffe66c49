using System;
using System.Collections.Generic;
using System.IO;
using Core.Net.Sockets;
using MU.Base.Sign;
using MU.Base.Task;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.Task;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Progression (jobs 21, 28-30, 41-42): server messages decoded and handled by the project's
	/// own NetLogics into the task, VIP and achievement models, then the rules the windows rest on
	/// (daily task states, function open/ban/filter, sign-in day states, task break hints).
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

		/// <summary>Encodes a message the way the server sends it and hands it to its registered handler.</summary>
		private static void Deliver(Message msg)
		{
			byte[] bytes = msg.write();
			Message decoded = MessagePool.GetInstance().F_GetMessage(msg.getId());
			decoded.read(bytes);
			MessagePool.GetInstance().F_SendHandler(msg.getId(), decoded);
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
		public void RedDotChangeIsKeptPerPage()
		{
			FunctionOpenModel model = new FunctionOpenModel();
			model.F_RefreshOperateTip(EM_FunctionType.Sign, true);
			Assert.True(model.F_GetIconTipState(EM_FunctionType.Sign));
			model.F_RefreshOperateTip(EM_FunctionType.Sign, false);
			Assert.False(model.F_GetIconTipState(EM_FunctionType.Sign));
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

			daily.F_SetCDNum(0);
			daily.F_SetExtraReward(true);
			Assert.True(daily.V_HasExtraReward);
		}

		[Fact]
		public void BreakGuideParsesEveryEntryAndSkipsBadOnes()
		{
			List<BreakLead> list = BreakLead.F_Parse("1_5_2_3_BtnStrength;0_7;x_1;9", true);
			Assert.Equal(2, list.Count);
			Assert.Equal(1, list[0].v_ButtonType);
			Assert.Equal(5, list[0].v_WinType);
			Assert.Equal(2, list[0].m_PageId);
			Assert.Equal(3, list[0].m_IndexId);
			Assert.Equal("BtnStrength", list[0].v_ButtonName);
			Assert.Equal(7, list[1].v_WinType);
			Assert.Equal(string.Empty, list[1].v_ButtonName);
			Assert.True(list[1].v_bShow);
			Assert.Empty(BreakLead.F_Parse("0", true));
			Assert.Empty(BreakLead.F_Parse(null, true));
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
	}
}
