// Pages that first-commit code offers and the placeholders now place: the auction window's
// records tab, WinTask's daily task tab opened from the tracker's daily row, and the daily hub's mining task tab.
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Logic;
using MU.Task;
using MU.UI;
using MU.UI.activity;
using MU.UI.Task;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class AuctionTaskPagesTests
	{
		private static T Shown<T>(Component pRoot, string pPath) where T : Component
		{
			Until(() => pRoot.transform.Find(pPath) != null && pRoot.transform.Find(pPath).gameObject.activeInHierarchy);
			Transform t = pRoot.transform.Find(pPath);
			Assert.True(t != null && t.gameObject.activeInHierarchy, pPath);
			Frames(2);
			return t.GetComponent<T>();
		}

		private static bool Active(Component pRoot, string pPath)
		{
			return pRoot.transform.Find(pPath).gameObject.activeSelf;
		}

		// The records tab's Start asks for the trade log (740208); the answer (740008) lists a row a trade:
		// a bought Guard Helm for 120 and 4 sold Mana Potions for 54, 6 of tax.
		[Fact]
		public void TheAuctionRecordsTabAsksForTheTradeLogAndListsTheTrades()
		{
			LoadShipped("q_item");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			Scene();
			BaseWindow auction = Open<BaseWindow>(EM_WinType.WinAuction);
			const string REC = "m_TabBtnList/m_AllTabBtn/Record/TabPanelObj/";
			try
			{
				Shown<Transform>(auction, "m_TabBtnList/m_AllTabBtn/Market/TabPanelObj");
				Assert.NotNull(Sent<ReqMarketingRecordMessage>(() => { Click(auction, "m_TabBtnList/m_AllTabBtn/Record/TabBtn"); Frames(3); }));

				ResMarketingRecordMessage log = new ResMarketingRecordMessage();
				log.list.Add(new MarketingSingleLogInfoBean { transactiontime = 1765000000, transactiontype = 1, tradersname = "s1.Seller", tax = 0, diamond = 120, iteminfo = new ItemInfo { itemId = 1, itemModelId = 4, num = 1 } });
				log.list.Add(new MarketingSingleLogInfoBean { transactiontime = 1765003600, transactiontype = 2, tradersname = "s1.Buyer", tax = 6, diamond = 54, iteminfo = new ItemInfo { itemId = 2, itemModelId = 2, num = 4 } });
				Deliver(log);
				Transform grid = auction.transform.Find(REC + "m_RecordGrid");
				Assert.Equal(2, grid.childCount);
				Assert.Equal("Guard Helm", Text(grid.GetChild(0), "m_txt_Name"));
				Assert.Equal("Bought", Text(grid.GetChild(0), "m_txt_playerName"));
				Assert.Equal("[eee1bd]120[-]", Text(grid.GetChild(0), "m_txt_totalCost"));
				Assert.Equal("Mana Potion", Text(grid.GetChild(1), "m_txt_Name"));
				Assert.Equal("Sold", Text(grid.GetChild(1), "m_txt_playerName"));
				Assert.Equal("6", Text(grid.GetChild(1), "m_txt_tax"));
				// The tab shows those two rows only: the row template it copies is not one.
				Assert.Equal(2, grid.parent.GetComponentsInChildren<MU.UI.Auction.AuctionRecordItem>().Length);
			}
			finally
			{
				auction.F_ShowIndexTab(0);
				Close(EM_WinType.WinAuction);
				Deliver(new ResMarketingRecordMessage());
			}
		}

		/// <summary>The task tables, the player (level 12, for the extra reward row) and the task list.</summary>
		private static void TaskList(ResTaskListMessage pList)
		{
			LoadShipped("q_task_daily", "q_task_main", "q_task_extra_rewards", "q_npc", "q_global", "q_item");
			DBMgr db = DBMgr.GetInstance();
			db.V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_TaskConfigDB.F_InitConfigInfo();
			db.V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_NpcConfigDB.F_InitConfigInfo();
			db.V_CGlobalConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_CGlobalConfigDB.F_InitConfigInfo();
			db.V_ItemConfigDB.F_InitConfigInfo();
			Scene();
			Close(EM_WinType.MainUIView, EM_WinType.WinTask);
			Deliver(new ResMyPlayerInfoMessage { personId = 10001, name = "s1.Hero", job = 101, level = 12 });
			TaskMgr.GetInstance().v_model.F_Clear();
			Deliver(pList);
		}

		/// <summary>WinTask remembers the tab it showed last: leave it on its task tab (10) for the next opening.</summary>
		private static void TaskTabBack()
		{
			Close(EM_WinType.WinTask);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinTask, true, w => w.F_ShowIndexTab((int)EM_WinTaskTab.TaskLead));
			Until(() => UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinTask) is BaseWindow w && w.V_IsEffectFinish);
			Frames(2);
			Close(EM_WinType.WinTask);
		}

		// The tracker's daily row with the ring's extra reward waiting opens WinTask on tab 11 (DailyTaskView):
		// the target, ring count and rewards; only the reward button is live and claims the extra reward (120205),
		// after which run is live and runs the daily task, closing the window.
		[Fact]
		public void TheTrackersDailyRowOpensTheDailyTabWhoseRewardAndRunButtonsWork()
		{
			ResTaskListMessage list = new ResTaskListMessage { ring = 2, currIndexInRing = 4, dailyTaskAcceptedCount = 4, hasDailyExtraReward = true };
			list.dailyTask.Add(new DailyTaskInfo { type = TaskNetLogic.DailyType, taskModelId = 50001, progress = 3, exp = 1500, currency = 200 });
			TaskList(list);
			const string TAB = "m_TabBtnList/m_AllTabBtn/TaskReward/TabPanelObj/";
			try
			{
				UIManager.GetInstance().F_ShowWin(EM_WinType.MainUIView);
				MainUIView main = WaitFor<MainUIView>(EM_WinType.MainUIView);
				Transform grid = main.transform.Find("m_LeftCenterAnchor/TaskLead/m_Grid");
				Until(() => grid.childCount > 0);
				Transform row = grid.GetChild(0);
				Assert.Equal("Hunt the wolves(3/10)", Text(row, "m_TaskTarget"));
				Click(row, "m_Front");
				BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinTask);
				DailyTaskView view = Shown<DailyTaskView>(win, TAB.TrimEnd('/'));
				Assert.Equal("Hunt the wolves(3/10)", Text(view, "m_DailyTaget"));
				Assert.Equal("Ring 2", Text(view, "m_DailyRing"));
				Assert.Equal("4/10", Text(view, "m_DailyAcceptedCount"));
				Assert.Equal("1500", Text(view, "m_DailyExpNum"));
				Assert.Equal("Mana Potion", Text(view, "m_DailyGoodItemList/0/m_NameLabel"));
				Assert.False(Active(view, "m_ButtonList/6"));

				Assert.Equal(TaskNetLogic.DailyType, Sent<ReqDailyExtraReceiveMessage>(() => Click(view, "m_ButtonList/2")).type);
				Deliver(new ResDailyExtraReceiveMessage { type = TaskNetLogic.DailyType });
				Assert.True(Active(view, "m_ButtonList/6"));
				Click(view, "m_ButtonList/6");
				Frames(2);
				Assert.Equal(50001, TaskMgr.GetInstance().v_model.V_CurTask.V_TaskId);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinTask));
			}
			finally
			{
				Close(EM_WinType.MainUIView);
				TaskTabBack();
				TaskMgr.GetInstance().v_model.F_Clear();
			}
		}

		// The daily tab's accept runs the guide task 70000 once the day's daily tasks are done: it is live only while
		// 70000 is held, and the run finds it in the guide list (TaskNetLogic.F_RunTask).
		[Fact]
		public void TheDailyTabsAcceptRunsTheHeldGuideTask()
		{
			ResTaskListMessage list = new ResTaskListMessage { ring = 1, currIndexInRing = 10, dailyTaskAcceptedCount = 10, hasDailyExtraReward = true };
			list.mainTask.Add(new MainTaskInfo { modelId = 70000 });
			TaskList(list);
			try
			{
				UIManager.GetInstance().F_ShowWin(EM_WinType.WinTask, true, w => w.F_ShowIndexTab((int)EM_WinTaskTab.TaskReward));
				DailyTaskView view = Shown<DailyTaskView>(WaitFor<BaseWindow>(EM_WinType.WinTask), "m_TabBtnList/m_AllTabBtn/TaskReward/TabPanelObj");
				Assert.Equal("10/10", Text(view, "m_DailyAcceptedCount"));
				Assert.True(Active(view, "m_ButtonList/8"));
				Click(view, "m_ButtonList/8");
				Frames(2);
				Assert.Equal(70000, TaskMgr.GetInstance().v_model.V_CurTask.V_TaskId);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinTask));
			}
			finally
			{
				TaskTabBack();
				TaskMgr.GetInstance().v_model.F_Clear();
			}
		}

		// The daily hub's mining tab hides the gift window and asks for its panel (136000); the answer lists the
		// reward tiers in id order, the reached one with its claim, and the tasks, unfinished first.
		[Fact]
		public void TheMiningTaskTabAsksForItsPanelAndListsTiersAndTasks()
		{
			LoadShipped("q_mine_task", "q_mine_record", "q_item");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			ActivityMgr.GetInstance().V_Model.V_MineTaskData = null;
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinActivity);
			const string MINE = "m_TabBtnList/m_AllTabBtn/Mine/TabPanelObj/";
			try
			{
				BaseWindow hub = WaitFor<BaseWindow>(EM_WinType.WinActivity);
				Until(() => hub.V_IsEffectFinish);
				Assert.NotNull(Sent<ReqMinetaskPanelMessage>(() => { Click(hub, "m_TabBtnList/m_AllTabBtn/Mine/TabBtn"); Frames(3); }));
				Assert.False(Active(hub, "m_GiftSubWin"));

				ResMinetaskPanelMessage panel = new ResMinetaskPanelMessage { keys = 3 };
				panel.progresses.Add(new MinetaskProgress { taskId = 2, totalProgress = 1, totalMaxProgress = 1, currentProgress = 10, currentMaxProgress = 10 });
				panel.progresses.Add(new MinetaskProgress { taskId = 1, totalProgress = 1, totalMaxProgress = 3, currentProgress = 20, currentMaxProgress = 50 });
				MinetaskGeneratedAward far = new MinetaskGeneratedAward { id = 2 };
				far.index.Add("0_1_5_1_0");
				MinetaskGeneratedAward near = new MinetaskGeneratedAward { id = 1 };
				near.index.Add("0_2_2_0_0");
				panel.generatedAward.Add(far);
				panel.generatedAward.Add(near);
				panel.activatedAward.Add(1);
				Deliver(panel);
				Frames(2);
				Assert.Equal("Keys collected: 3", Text(hub, MINE + "m_taskTitle"));
				Assert.Equal("Reach 2 keys", Text(hub, MINE + "m_rewards/m_Grid/00000/m_ItemObj(Clone)/m_activityNameL"));
				Assert.True(Active(hub, MINE + "m_rewards/m_Grid/00000/m_ItemObj(Clone)/m_getRewardBtn"));
				Assert.Equal("Reach 5 keys", Text(hub, MINE + "m_rewards/m_Grid/00001/m_ItemObj(Clone)/m_activityNameL"));
				Assert.False(Active(hub, MINE + "m_rewards/m_Grid/00001/m_ItemObj(Clone)/m_getRewardBtn"));
				Assert.Equal("Defeat 50 monsters: 20/50", Text(hub, MINE + "m_tasks/m_Grid/00000/m_ItemObj(Clone)/m_desc"));
				Assert.Equal("1/1", Text(hub, MINE + "m_tasks/m_Grid/00001/m_ItemObj(Clone)/m_num"));
			}
			finally
			{
				UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinActivity)?.F_ShowIndexTab(0);
				Close(EM_WinType.WinActivity);
				ActivityMgr.GetInstance().V_Model.V_MineTaskData = null;
			}
		}
	}
}
