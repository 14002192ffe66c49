// The task tracker's break guide: a touch on the row of a task whose q_break_guide names a lead shows the
// break effect with the lead's button in place of running the task, and the button opens the window it names (the
// auction on the stage search the lead asks for).
using System.Collections.Generic;
using System.Reflection;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Logic;
using MU.Task;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class TaskBreakGuideTests
	{
		/// <summary>
		/// The shipped daily task listed by the server and its tracker row (the one reading pTarget) touched: the lead's
		/// button that the break effect then shows.
		/// </summary>
		private static Transform Lead(MainUIView pMain, int pTask, string pTarget)
		{
			ResTaskListMessage list = new ResTaskListMessage { ring = 2, currIndexInRing = 5, dailyTaskAcceptedCount = 5 };
			list.dailyTask.Add(new DailyTaskInfo { type = TaskNetLogic.DailyType, taskModelId = pTask });
			Deliver(list);
			Frames(2);
			Transform grid = pMain.transform.Find("m_LeftCenterAnchor/TaskLead/m_Grid");
			Transform row = null;
			for (int i = 0; i < grid.childCount && row == null; i++)
			{
				Transform t = grid.GetChild(i);
				if (t.gameObject.activeSelf && Text(t, "m_TaskTarget") == pTarget)
				{
					row = t;
				}
			}
			Assert.NotNull(row);
			Click(row, "m_TargetText");
			Frames(1);
			Assert.True(row.Find("m_TaskBreakBox").gameObject.activeSelf);
			Transform lead = pMain.transform.Find("m_LeftCenterAnchor/TaskLead/m_BreakEffect/m_ButtonBack/m_Button(Clone)");
			Assert.True(lead.gameObject.activeInHierarchy);
			return lead;
		}

		/// <summary>
		/// The daily task rows and the npc table (a daily task without its own NPC gets the fallback one) with the shipped
		/// tables given, and a fresh main UI.
		/// </summary>
		private static MainUIView Tracker(params string[] pTables)
		{
			LoadShipped(new List<string>(pTables) { "q_task_daily", "q_npc" }.ToArray());
			DBMgr.GetInstance().V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_InitConfigInfo();
			Scene();
			UIManager.GetInstance().F_CloseWin(EM_WinType.MainUIView);
			Frames(2);
			TaskMgr.GetInstance().v_model.F_Clear();
			UIManager.GetInstance().F_ShowWin(EM_WinType.MainUIView);
			return WaitFor<MainUIView>(EM_WinType.MainUIView);
		}

		// The shipped daily task 50002 (Drive off the bandits) leads to the equip-make window ("1_11_0_0_Strengthen
		// gear"): touching its tracker row shows the break effect and the row's break box with a "Strengthen gear"
		// button, whose touch opens WinEquipMake and hides the effect.
		[Fact]
		public void TrackerRowOfABreakLeadingTaskShowsTheLeadThatOpensItsWindow()
		{
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinEquipMake);
			try
			{
				MainUIView main = Tracker();
				Transform lead = Lead(main, 50002, "Drive off the bandits(0/8)");
				Transform effect = main.transform.Find("m_LeftCenterAnchor/TaskLead/m_BreakEffect");
				Assert.Equal("Strengthen gear", Text(lead, "m_BeakText"));

				UICamera.Notify(lead.gameObject, "OnClick", null);
				WaitFor<BaseWindow>(EM_WinType.WinEquipMake);
				Assert.False(effect.gameObject.activeSelf);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinEquipMake);
				UIManager.GetInstance().F_CloseWin(EM_WinType.MainUIView);
				Frames(2);
				TaskMgr.GetInstance().v_model.F_Clear();
			}
		}

		// The shipped daily task 50003 (Chase off the raiders) leads to the auction ("1_49_4_1_Buy gear": stage 4, quality
		// index 1): its lead's touch opens WinAuctionView, whose market searches all equipment at that stage (740204: type 1,
		// kind 0, steplv 4), and the answer shows the "all" filter's label (market_OutStandingAll-1), the text the "all"
		// popup's first option carries.
		[Fact]
		public void TheLeadToTheAuctionOpensItOnItsStageSearch()
		{
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinAuction);
			((Dictionary<EM_WinType, int>)typeof(MU.UI.Common.TabPanelGrid).GetField("m_LastOpenIdx", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Remove(EM_WinType.WinAuction);
			try
			{
				MainUIView main = Tracker("q_marketing", "q_item", "q_system_screen");
				DBMgr.GetInstance().V_AuctionConfigDB.F_UnLoadNoUseConfigInfo();
				DBMgr.GetInstance().V_AuctionConfigDB.F_InitConfigInfo();
				DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
				DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
				Deliver(new ResMyPlayerInfoMessage { personId = 10001, name = "s1.Hero", level = 12, job = 101 });
				Transform lead = Lead(main, 50003, "Chase off the raiders(0/8)");
				Assert.Equal("Buy gear", Text(lead, "m_BeakText"));
				BaseWindow auction = null;
				const string MARKET = "m_TabBtnList/m_AllTabBtn/Market/TabPanelObj/";
				ReqMarketingQueryMessage sent = Sent<ReqMarketingQueryMessage>(740204, () =>
				{
					UICamera.Notify(lead.gameObject, "OnClick", null);
					auction = WaitFor<BaseWindow>(EM_WinType.WinAuction);
					Until(() => auction.transform.Find(MARKET + "m_typeChoose/m_typeParent/m_AuctionMaretType(Clone)") != null);
				});
				Assert.Equal(1, sent.q_type);
				Assert.Equal(0, sent.q_kind);
				Assert.Equal(4, sent.steplv);
				ResMarketingQueryMessage page = new ResMarketingQueryMessage { count = 1 };
				page.list.Add(new MarketingSmallBean { itemId = 8801, unitPrice = 15, num = 4, totalPrice = 60, itemModelId = 2, quality = 1 });
				Deliver(page);
				Frames(2);
				Assert.Equal("Any quality or excellence", Text(auction, MARKET + "m_txt_OutStanding"));
				Assert.Equal("Any quality or excellence", Text(auction, MARKET + "m_OutStandAll/outStandAllBtn/Label"));
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinAuction);
				UIManager.GetInstance().F_CloseWin(EM_WinType.MainUIView);
				Frames(2);
				Deliver(new ResMarketingQueryMessage());
				AuctionMgr.GetInstance().V_Model.F_ClearAuctionCheckData();
				AuctionMgr.GetInstance().V_Model.V_isAll = false;
				DBMgr.GetInstance().V_AuctionConfigDB.F_UnLoadNoUseConfigInfo();
				TaskMgr.GetInstance().v_model.F_Clear();
			}
		}
	}
}
