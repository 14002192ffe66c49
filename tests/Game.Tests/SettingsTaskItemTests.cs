using Core.Panel;
using MU.Base.Task;
using System.Collections.Generic;
using MU.Bag;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Plot;
using MU.Manager;
using MU.Scence.Battle;
using MU.Task;
using MU.UI;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Touches that the windows' prefabs bind — the task dialog's double-reward
	/// hand-in, the plot's skip, the settings' account and reminder buttons, the split and batch-use
	/// windows' minus and keypad, the auction market's password filter and a listing's cry-out, the VIP tab's
	/// level pick and the task window's rows.
	/// </summary>
	[Collection("socket")]
	public class SettingsTaskItemTests
	{
		/// <summary>The shipped task, npc, item and global tables, and the task list with main task 10001 done (ready to hand in).</summary>
		static MainTaskModel MainTaskReady()
		{
			Support.Scene();
			Support.LoadShipped("q_task_main", "q_npc", "q_item", "q_global", "q_systemmessage");
			DBMgr db = DBMgr.GetInstance();
			db.V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_TaskConfigDB.F_InitConfigInfo();
			db.V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_NpcConfigDB.F_InitConfigInfo();
			db.V_ItemConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_ItemConfigDB.F_InitConfigInfo();
			db.V_CGlobalConfigDB.F_InitConfigInfo();
			db.V_SystemmessageConfigDB.F_InitConfigInfo();
			Support.Deliver(new ResTaskListMessage { mainTask = { new MainTaskInfo { modelId = 10001, isFinshAction = 1 } } });
			MainTaskModel task = TaskMgr.GetInstance().v_model.F_GetMainModelById(10001);
			Assert.NotNull(task);
			TaskMgr.GetInstance().v_model.V_CurTask.m_TaskPayType = EM_TaskPayType.MainTask;
			TaskMgr.GetInstance().v_model.V_CurTask.m_MainTaskModel = task;
			return task;
		}

		// The double-reward hand-in: the task row's q_double_rewards shows the double button beside the
		// single one; with gold above q_global 50's cost it asks first (design_mission_double_exp with
		// the cost) and the confirm hands in with isDoubleRewards 1; short of gold it opens the buy-gold
		// alert (SystemPayAlert) and sends nothing.
		[Fact]
		public void TheDoubleRewardHandInAsksItsCostOrOpensTheBuyGoldAlert()
		{
			MainTaskReady();
			try
			{
				Support.Deliver(new ResGoldChangeMessage { gold = 0 });
				WinDeliverView dialog = Support.Open<WinDeliverView>(EM_WinType.TaskDeliver);
				Assert.True(dialog.transform.Find("m_CompTaskBtn_d").gameObject.activeSelf);
				Assert.Empty(Support.SentIds(() => Support.Click(dialog, "m_CompTaskBtn_d")));
				Assert.NotNull(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemPayAlert));
				UIManager.GetInstance().F_CloseAllAlert();
				Support.Frames(2);

				Support.Deliver(new ResGoldChangeMessage { gold = 50 });
				Support.Click(dialog, "m_CompTaskBtn_d");
				Support.Frames(4);
				BaseAlert ask = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert);
				Assert.NotNull(ask);
				Assert.Equal("Hand in for double rewards for 20 gold?", Support.Text(ask, "m_txt_desc"));
				ReqTaskFinishMessage done = Support.Sent<ReqTaskFinishMessage>(120202, () =>
				{
					Support.Click(ask, "m_btn_sure");
					Support.Frames(2);
				});
				Assert.Equal(10001, done.taskId);
				Assert.Equal(1, done.isDoubleRewards);
			}
			finally
			{
				UIManager.GetInstance().F_CloseAllAlert();
				UIManager.GetInstance().F_CloseWin(EM_WinType.TaskDeliver);
				TaskMgr.GetInstance().v_model.V_CurTask.F_Clear();
				Support.Deliver(new ResGoldChangeMessage { gold = 0 });
				Support.Frames(2);
			}
		}

		// The plot's skip: its window's skip button (m_SkipButton) ends the playing plot at once, which
		// is reported (ReqPlotFinish 700246) and closes the window.
		[Fact]
		public void ThePlotWindowsSkipButtonEndsThePlot()
		{
			Support.Scene();
			Support.LoadShipped("q_director");
			DBMgr.GetInstance().V_PlotConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_PlotConfigDB.F_InitConfigInfo();
			try
			{
				Assert.True(PlotManager.GetInstance().F_PlayPlot(9001));
				PlotMainUI win = Support.WaitFor<PlotMainUI>(EM_WinType.PlotMainUI);
				ReqPlotFinishMessage end = Support.Sent<ReqPlotFinishMessage>(700246, () => Support.Click(win, "m_SkipButton"));
				Assert.Equal("9001", end.movieId);
				Support.Frames(2);
				Assert.False(PlotManager.GetInstance().V_InPlot);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.PlotMainUI));
			}
			finally
			{
				PlotManager.GetInstance().F_Skip();
				Support.Close(EM_WinType.PlotMainUI);
			}
		}

		// The batch-use and split windows: minus lowers the count, a touch on the count opens the
		// keypad, and a typed count is the count sent, also when it is the top index (4 of a stack
		// of 5 in the batch-use window, 1 of a stack of 3 in the split window), not the whole top.
		[Fact]
		public void TheMinusAndTheKeypadSetTheCountTheWindowsSend()
		{
			GrowthActivityJobTests.EnterAs(7331);    // a player of the items' level
			Support.LoadShipped("q_item", "q_item_strength");
			DBMgr.GetInstance().V_ItemConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 81, itemModelId = 1, gridId = 1, num = 5 });
			bag.items.Add(new ItemInfo { itemId = 82, itemModelId = 2, gridId = 2, num = 3 });
			Support.Deliver(bag);
			try
			{
				UtilTip.F_ShowTip(BagMgr.GetInstance().V_BagModel.F_GetPackItem(81L), EM_ItemTipType.ItemOnlyShow);
				Support.Click(Support.WaitFor<BaseWindow>(EM_WinType.WinEquipItemTip), "m_BtnUse");
				MU.UI.Bag.WinUseBatches use = Support.WaitFor<MU.UI.Bag.WinUseBatches>(EM_WinType.WinUseBatches);
				Assert.Equal("5", Support.Text(use, "m_NumInput"));
				Support.Click(use, "m_BtnReduce");
				Support.Click(use, "m_BtnReduce");
				Assert.Equal("3", Support.Text(use, "m_NumInput"));
				Support.Click(use, "m_NumInput");
				Support.Frames(4);
				BaseAlert keypad = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.KeyBordTips);
				Assert.NotNull(keypad);
				Support.Click(keypad, "m_Btn4");
				Assert.Equal("4", Support.Text(use, "m_NumInput"));
				UIManager.GetInstance().F_CloseAlert(keypad);
				Support.Frames(2);
				Assert.Equal(4, Support.Sent<ReqUseItemMessage>(() => Support.Click(use, "m_BtnUse")).num);
				UtilTip.F_CloseAllTip();
				Support.Frames(2);

				UtilTip.F_ShowTip(BagMgr.GetInstance().V_BagModel.F_GetPackItem(82L), EM_ItemTipType.ItemOnlyShow);
				Support.Click(Support.WaitFor<BaseWindow>(EM_WinType.WinEquipItemTip), "m_BtnSplit");
				MU.UI.Bag.WinSplitItem split = Support.WaitFor<MU.UI.Bag.WinSplitItem>(EM_WinType.WinSplitItem);
				Support.Click(split, "m_BtnAdd");
				Assert.Equal("2", Support.Text(split, "m_NumInput"));
				Support.Click(split, "m_NumInput");
				Support.Frames(4);
				keypad = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.KeyBordTips);
				Support.Click(keypad, "m_Btn1");
				Assert.Equal("1", Support.Text(split, "m_NumInput"));
				Support.Click(keypad, "m_BtnOk");
				Support.Frames(2);
				Assert.Equal(1, Support.Sent<ReqSplitGoodsMessage>(() => Support.Click(split, "m_BtnOk")).num);
			}
			finally
			{
				UIManager.GetInstance().F_CloseAllAlert();
				UtilTip.F_CloseAllTip();
				Support.Close(EM_WinType.WinUseBatches, EM_WinType.WinSplitItem);
			}
		}

		// The settings' account tab: change account with no sign-in bound warns first, and switching
		// anyway asks which sign-in; change role asks first with q_systemmessage 125002.
		[Fact]
		public void TheAccountTabsChangeButtonsAskFirst()
		{
			Support.LoadShipped("q_systemsetting", "q_vip", "q_global", "q_systemmessage");
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9811);
			try
			{
				BaseWindow settings = Support.Open<BaseWindow>(EM_WinType.WinSystemSet);
				WindowPagesTests.Tab(settings, "Account");
				Support.Click(settings, "m_TabBtnList/m_AllTabBtn/Account/TabPanelObj/m_BtnChangeAccount");
				Support.Frames(4);
				BaseAlert ask = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert);
				Assert.Equal("This guest account is not bound and may be lost if you switch", Support.Text(ask, "m_txt_desc"));
				Support.Click(ask, "m_btn_cancel");
				Support.Frames(4);
				ask = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert);
				Assert.Equal("Sign in with another account", Support.Text(ask, "m_txt_desc"));
				Assert.Equal("Google Play", Support.Text(ask, "m_txt_sure"));
				UIManager.GetInstance().F_CloseAllAlert();
				Support.Frames(2);

				Support.Click(settings, "m_TabBtnList/m_AllTabBtn/Account/TabPanelObj/m_BtnChangeRole");
				Support.Frames(4);
				ask = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert);
				Assert.Equal("Return to the role list?", Support.Text(ask, "m_txt_desc"));
				Support.Click(ask, "m_btn_cancel");
				Support.Frames(2);
				Assert.NotNull(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSystemSet));
			}
			finally
			{
				UIManager.GetInstance().F_CloseAllAlert();
				Support.Close(EM_WinType.WinSystemSet);
			}
		}

		// The auction market's password filter: its button opens the popup, and an option searches
		// again (ReqMarketingQuery 740204) with its setting and names it; a listing of the bag tab
		// cries itself out (ReqMarketingShowItem 740206).
		[Fact]
		public void TheMarketsPasswordFilterSearchesAgainAndAListingCriesOut()
		{
			Support.LoadShipped("q_item", "q_systemmessage", "q_system_screen");
			DBMgr.GetInstance().V_ItemConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			Support.Scene();
			Support.Deliver(new ResItemInfosMessage { cellNum = 25 });
			const string MARKET = "m_TabBtnList/m_AllTabBtn/Market/TabPanelObj/";
			BaseWindow auction = Support.Open<BaseWindow>(EM_WinType.WinAuction);
			try
			{
				Support.Until(() => auction.transform.Find(MARKET + "m_PasswordPopup").gameObject.activeInHierarchy);
				Support.Click(auction, MARKET + "m_PasswordPopup");
				Assert.True(auction.transform.Find(MARKET + "m_Password").gameObject.activeSelf);
				ReqMarketingQueryMessage query = Support.Sent<ReqMarketingQueryMessage>(740204, () => Support.Click(auction, MARKET + "m_Password/NeedBtn"));
				Assert.Equal(1, query.needPassword);
				Assert.Equal("Password required", Support.Text(auction, MARKET + "m_txt_password"));
				Assert.False(auction.transform.Find(MARKET + "m_Password").gameObject.activeSelf);

				const string BAG = "m_TabBtnList/m_AllTabBtn/Bag/";
				Support.Click(auction, BAG + "TabBtn");
				Support.Until(() => auction.transform.Find(BAG + "TabPanelObj").gameObject.activeInHierarchy);
				Support.Frames(2);
				ResMarketingQuerySelfMessage mine = new ResMarketingQuerySelfMessage();
				mine.list.Add(new MarketingSmallBean { itemId = 70, unitPrice = 120, num = 1, totalPrice = 120, itemModelId = 4, quality = 4 });
				Support.Deliver(mine);
				ReqMarketingShowItemMessage cry = Support.Sent<ReqMarketingShowItemMessage>(() => Support.Click(auction, BAG + "TabPanelObj/m_putAwayGrid/m_putAwayItem(Clone)/m_BtnCryOut"));
				Assert.Equal(70, cry.goodsid);
			}
			finally
			{
				auction.F_ShowIndexTab(0);
				Support.Close(EM_WinType.WinAuction);
				Support.Deliver(new ResMarketingQuerySelfMessage());
			}
		}

		// The charge window's VIP tab: a touched level button picks its level (the detail's level) and
		// shows the picked look; an untouched one shows only the normal look.
		[Fact]
		public void AVipLevelButtonPicksItsLevel()
		{
			Support.Scene();
			Support.LoadShipped("q_vip", "q_global");
			DBMgr.GetInstance().V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			Support.Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo { level = 3, realLevel = 3, open = true, remain = 2000000000, exp = 120 } });
			MU.UI.activity.WinChargeActivity win = Support.Open<MU.UI.activity.WinChargeActivity>(EM_WinType.WinChargeActivity);
			try
			{
				Support.Until(() => win.V_IsEffectFinish);
				Support.Click(win, "m_TabBtnList/m_AllTabBtn/Vip/TabBtn");
				Support.Frames(2);
				PanelVipList list = win.GetComponentInChildren<PanelVipList>();
				Assert.Equal("3", Support.Text(list, "m_VipLevel"));
				Transform grid = list.transform.Find("m_Grid");
				Transform vip1 = null, vip2 = null;
				for (int i = 0; i < grid.childCount; i++)
				{
					if (grid.GetChild(i).Find("m_VipLevel").GetComponent<UILabel>().text == "VIP 1") vip1 = grid.GetChild(i);
					if (grid.GetChild(i).Find("m_VipLevel").GetComponent<UILabel>().text == "VIP 2") vip2 = grid.GetChild(i);
				}
				UICamera.Notify(vip2.gameObject, "OnClick", null);
				Assert.Equal("2", Support.Text(list, "m_VipLevel"));
				Assert.True(vip2.Find("m_SelVipLevel").gameObject.activeSelf);
				Assert.True(vip2.Find("m_SelectSpr").gameObject.activeSelf);
				Assert.False(vip1.Find("m_SelectSpr").gameObject.activeSelf);
				Assert.True(vip1.Find("m_NormalSpr").gameObject.activeSelf);
			}
			finally
			{
				Support.Close(EM_WinType.WinChargeActivity);
				Support.Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo() });
			}
		}

		// The task window's list: a touch on the main task's row or a branch task's row shows that task; each
		// row reads its state (ready to hand in, to accept, and once the branch task is accepted, in progress).
		[Fact]
		public void TheTaskWindowsRowsShowTheirTask()
		{
			MainTaskReady();
			Support.Deliver(new ResTaskCanAcceptMessage { canAcceptBranchList = { 20001 } });
			const string PAGE = "m_TabBtnList/m_AllTabBtn/TaskLead/TabPanelObj/";
			BaseWindow win = Support.Open<BaseWindow>(EM_WinType.WinTask);
			try
			{
				Support.Until(() => win.transform.Find(PAGE + "m_Grid/m_taskItem(Clone)") != null);
				Support.Click(win, PAGE + "m_Grid/m_taskItem(Clone)");
				Assert.Equal("A Lost Letter", Support.Text(win, PAGE + "m_taskDesName"));
				Support.Click(win, PAGE + "m_MainTaskItem");
				Assert.Equal("The First Steps", Support.Text(win, PAGE + "m_taskDesName"));
				Support.Click(win, PAGE + "m_Grid/m_taskItem(Clone)");
				Assert.Equal("A Lost Letter", Support.Text(win, PAGE + "m_taskDesName"));
				Assert.Equal("Ready to hand in", Support.Text(win, PAGE + "m_MainTaskItem/m_Complete"));
				Assert.Equal("Ready to accept", Support.Text(win, PAGE + "m_Grid/m_taskItem(Clone)/m_Complete"));
				Support.Deliver(new ResMainTaskChangeMessage { task = new MainTaskInfo { modelId = 20001, isFinshAction = 0 } });
				Support.Frames(2);
				Assert.Equal("In progress", Support.Text(win, PAGE + "m_Grid/m_taskItem(Clone)/m_Complete"));
			}
			finally
			{
				Support.Close(EM_WinType.WinTask);
				TaskMgr.GetInstance().v_model.V_CurTask.F_Clear();
			}
		}

		// The server's gather start (120111) for the shipped collect task 10003 (Gather Herbs,
		// q_collection the Healing Herb 20104) shows the gather bar (TaskCollectTips) with the task's name; as the
		// bar fills it sends the gather (120211 with the herb and the task) and closes.
		[Fact]
		public void TheGatherStartShowsTheBarWhichSendsTheGatherAsItFills()
		{
			MainTaskReady();
			GrowthActivityJobTests.EnterAs(10001);
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			Support.Deliver(new ResTaskListMessage { mainTask = { new MainTaskInfo { modelId = 10003, isFinshAction = 0 } } });
			Transform tips = UIManager.GetInstance().V_WinList.transform.Find("TipsRoot");
			try
			{
				Transform bar = null;
				ReqStartGatherMessage gather = Support.Sent<ReqStartGatherMessage>(120211, () =>
				{
					Support.Deliver(new ResStartGatherMessage { playerId = 10001, taskModelId = 10003, target = 20104, needDuration = 500 });
					Support.Until(() => (bar = tips.Find("TaskCollectTips(Clone)")) != null);
					Assert.NotNull(bar);
					Assert.Contains("Gather Herbs", Support.Text(bar, "m_HeadText"));
					Support.Until(() => tips.Find("TaskCollectTips(Clone)") == null);
				});
				Assert.Equal(20104, gather.npcId);
				Assert.Equal(10003, gather.taskModelId);
			}
			finally
			{
				UIManager.GetInstance().F_CloseTips(EM_TipsType.TaskCollectTips);
				TaskMgr.GetInstance().v_model.V_CurTask.F_Clear();
			}
		}

		// The reminder tab's do-not-disturb switch (the toggle m_ConfigBtns/Btn_0 of m_ConfigIds' first
		// id) sends its change (ReqSaveSystemSet 720220, type 1); once it is on, a touch on the end
		// time opens the time wheel (DataNumAlert), whose turning the next test follows.
		[Fact]
		public void TheDoNotDisturbSwitchIsSentAndOpensTheTimeWheel()
		{
			Support.LoadShipped("q_systemsetting", "q_vip", "q_global", "q_systemmessage");
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9812);
			Support.Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo { level = 3, realLevel = 3, open = true, remain = 2000000000 } });
			ResSystemSetMessage set = new ResSystemSetMessage { privateSet = 1, overdueTime = BattleMgr.V_ServerTime + 3600, shunDisturb = "22:00;07:30" };
			set.activity.Add(new Setting { type = 301, value = 1 });
			Support.Deliver(set);
			try
			{
				BaseWindow settings = Support.Open<BaseWindow>(EM_WinType.WinSystemSet);
				WindowPagesTests.Tab(settings, "Private");
				Support.Click(settings, "m_TabBtnList/m_AllTabBtn/Private/TabPanelObj/m_EndTimeBtn");
				Support.Frames(4);
				Assert.Null(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.DataNumAlert));
				ReqSaveSystemSetMessage sent = Support.Sent<ReqSaveSystemSetMessage>(720220, () => Support.Click(settings, "m_TabBtnList/m_AllTabBtn/Private/TabPanelObj/m_ConfigBtns/Btn_0"));
				Assert.Equal(1, sent.type);
				Assert.Equal("1;1", sent.systemSet);
				Support.Click(settings, "m_TabBtnList/m_AllTabBtn/Private/TabPanelObj/m_EndTimeBtn");
				Support.Frames(6);
				Assert.NotNull(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.DataNumAlert));
			}
			finally
			{
				UIManager.GetInstance().F_CloseAllAlert();
				Support.Close(EM_WinType.WinSystemSet);
				SystemSettingMgr.GetInstance().V_Model.F_Release();
				Support.Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo() });
			}
		}

		// The time wheel turns under a finger: with the do-not-disturb switch on (22:00-07:30), the end
		// time's wheel opens on 7 and 30 (its centre cells, the reset numbering its five); dragged down a
		// cell on its hours and up two on its minutes it reads 6 and 32 (its cells' UIDragScrollView move
		// the scroll view, whose wrap renumbers the cells it moves: the hours' top 4, the minutes' bottom
		// 33 and 34); OK writes `06` `32` on the tab, and closing the settings sends the new span
		// (720220, type 100).
		[Fact]
		public void TheTimeWheelsDragChangesTheDoNotDisturbEnd()
		{
			Support.LoadShipped("q_systemsetting", "q_vip", "q_global", "q_systemmessage");
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9813);
			ResSystemSetMessage set = new ResSystemSetMessage { privateSet = 1, overdueTime = BattleMgr.V_ServerTime + 3600, shunDisturb = "22:00;07:30" };
			set.activity.Add(new Setting { type = 1, value = 1 });
			Support.Deliver(set);
			try
			{
				BaseWindow settings = Support.Open<BaseWindow>(EM_WinType.WinSystemSet);
				WindowPagesTests.Tab(settings, "Private");
				Support.Click(settings, "m_TabBtnList/m_AllTabBtn/Private/TabPanelObj/m_EndTimeBtn");
				Support.Frames(6);
				DateNumAlert wheel = (DateNumAlert)UIManager.GetInstance().F_GetAlertByType(EM_AlertType.DataNumAlert);
				Support.Until(() => wheel.m_LeftValue == 7 && wheel.m_RightValue == 30);
				Assert.Equal("5 6 7 8 9", Column(wheel, "m_ScrollViewLeft/m_WrapLeft"));
				Assert.Equal("28 29 30 31 32", Column(wheel, "m_ScrollViewRight/m_WrapRight"));
				Drag(wheel, "m_ScrollViewLeft/m_WrapLeft/2", -40);
				Drag(wheel, "m_ScrollViewRight/m_WrapRight/2", 40, 40);
				Assert.Equal("4 5 6 7 8", Column(wheel, "m_ScrollViewLeft/m_WrapLeft"));
				Assert.Equal("30 31 32 33 34", Column(wheel, "m_ScrollViewRight/m_WrapRight"));
				Assert.Equal(6, wheel.m_LeftValue);
				Assert.Equal(32, wheel.m_RightValue);
				Support.Click(wheel, "m_BtnOk");
				Assert.Equal("06", Support.Text(settings, "m_TabBtnList/m_AllTabBtn/Private/TabPanelObj/m_TimeList/EndHour"));
				Assert.Equal("32", Support.Text(settings, "m_TabBtnList/m_AllTabBtn/Private/TabPanelObj/m_TimeList/EndMinute"));
				ReqSaveSystemSetMessage sent = Support.Sent<ReqSaveSystemSetMessage>(720220, () => Support.Close(EM_WinType.WinSystemSet));
				Assert.Equal(100, sent.type);
				Assert.Equal("22:00;06:32", sent.systemSet);
			}
			finally
			{
				UIManager.GetInstance().F_CloseAllAlert();
				Support.Close(EM_WinType.WinSystemSet);
				SystemSettingMgr.GetInstance().V_Model.F_Release();
			}
		}

		/// <summary>What a wheel's cells read from top to bottom (the middle one, the centre it highlights).</summary>
		static string Column(Component win, string wrap)
		{
			List<TeamCellItem> cells = new List<TeamCellItem>(win.transform.Find(wrap).GetComponentsInChildren<TeamCellItem>());
			cells.Sort((a, b) => b.transform.localPosition.y.CompareTo(a.transform.localPosition.y));
			return string.Join(" ", cells.ConvertAll(c => c.V_Text));
		}

		/// <summary>A finger put down on a wheel's cell, moved by these steps (in pixels, up positive) and lifted.</summary>
		static void Drag(Component win, string cell, params float[] steps)
		{
			GameObject go = win.transform.Find(cell).gameObject;
			UICamera.Notify(go, "OnPress", true);
			foreach (float dy in steps)
			{
				UICamera.Notify(go, "OnDrag", new Vector2(0f, dy));
			}
			UICamera.Notify(go, "OnPress", false);
		}
	}
}
