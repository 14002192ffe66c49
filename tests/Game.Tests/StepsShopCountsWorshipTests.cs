// The national day shop's buy from its item tip, and the worship panel's buttons following
// the area flag and the cross-hall rule.
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using MU.UI.activity;
using MU.UI.Tip;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class StepsShopCountsWorshipTests
	{
		private static ResActivityNationalShopMessage Shop(params int[] pBought)
		{
			ResActivityNationalShopMessage msg = new ResActivityNationalShopMessage { activityId = 10305, remain = 90060 };
			msg.items.AddRange(new[] { 1, 2, 3, 4 });
			msg.allLimitItems.AddRange(new[] { 3, 4 });
			msg.limitItemsRecord.AddRange(pBought);
			return msg;
		}

		/// <summary>
		/// The shipped q_active rows into the function table (which keeps them until it is unloaded), then the worship
		/// map's tables alone: the map table keeps its q_global rows, whose texts are read from the loaded string table.
		/// </summary>
		internal static void WorshipTables()
		{
			LoadShipped("q_active");
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_GetQFuncByFuncType(EM_FunctionType.Island2);
			LoadShipped("q_global", "q_npc", "q_map");
		}

		// A good's touch opens its tip as HaiShop, whose buy asks for one of the good of the shop's activity
		// (700138: 10305, good 4, 1) and closes; the Apples it cost and the shop's answer (700141) show the points
		// left and the good's new count.
		[Fact]
		public void TheNationalShopTipsBuyAsksForTheGoodAndTheAnswerShowsItsCount()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_systemmessage", "q_shop", "q_nationalshop", "q_gem", "q_gem_equip");
			DBMgr.GetInstance().V_ShopConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_GemStoneDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9871);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 900001, itemModelId = 1, num = 5, gridId = 1 });
			Deliver(bag);
			WinNationalDayActivity win = Open<WinNationalDayActivity>(EM_WinType.WinNationalDay);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Shop/TabBtn");
				Transform page = win.transform.Find("m_TabBtnList/m_AllTabBtn/Shop/TabPanelObj");
				Until(() => page.gameObject.activeInHierarchy);
				Frames(4);
				Deliver(Shop(0, 1));
				Until(() => Text(page, "m_RemainTimeLabel") != "");
				Click(page, "m_ScrollItemList/m_Grid/00003/m_ItemObj(Clone)");
				WinTipItem tip = WaitFor<WinTipItem>(EM_WinType.WinEquipItemTip);
				Until(() => tip.V_IsEffectFinish);
				ReqActivityNationalShopBuyMessage buy = Sent<ReqActivityNationalShopBuyMessage>(() => Click(tip, "m_BtnHaiShopBuy"));
				Assert.Equal(10305, buy.activityId);
				Assert.Equal(4, buy.id);
				Assert.Equal(1, buy.num);
				Frames(2);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinEquipItemTip));
				Deliver(new ResItemChangeMessage { item = new ItemInfo { itemId = 900001, itemModelId = 1, num = 1, gridId = 1 } });
				Deliver(Shop(0, 2));
				Frames(2);
				Assert.Equal("1", Text(page, "m_CurrentItemCountLabel"));
				Assert.Equal("1 left", Text(page, "m_RareGoods/2/m_Count"));
			}
			finally
			{
				Click(win, "m_TabBtnList/m_AllTabBtn/Hai/TabBtn");
				Frames(2);
				UIManager.GetInstance().F_CloseAllTips();
				Close(EM_WinType.WinEquipItemTip, EM_WinType.WinNationalDay);
				Deliver(new ResItemInfosMessage { cellNum = 25 });
			}
		}

		// The area flag reaches the panel's buttons (F_UpdateBtnState). With the shipped q_active row gating
		// Island2 (function 3410) closed, the flower is given on the map; once 3410 opens, the area's change makes
		// the flower wait for the cross hall (273003: nothing sent) while the check still goes.
		[Fact]
		public void TheWorshipFlowerWaitsForTheCrossHallOnlyOnceIsland2Opens()
		{
			WorshipTables();
			int map = MainUiLeftoversTests.EnterWorshipMap(7812);
			Deliver(new ResEnterMapMessage { line = 1, pos = new Position { x = 1000, y = 1000 } });
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			MU.Scence.Battle.EntityView.WorshipStatueListView statues = BattleMgr.GetInstance().V_AllViewMgr.V_WorshipStatueListView;
			try
			{
				ResRefreshStatue list = new ResRefreshStatue();
				list.statues.Add(new WorshipStatueInfo { playerId = 20001, name = "s1.Ares", guildName = "Lions", declaration = "", job = 101 });
				Deliver(list);
				Until(() => statues.statues.Count == 1 && statues.statues[0].transform.localPosition != Vector3.zero);
				Deliver(new ResWorshipStatusChange { isInArea = true });
				Frames(2);
				Assert.Equal(0, Sent<ReqGiveToStatue>(139500, () => Click(main, "m_WorshipBtn/m_FlowerBtn")).type);
				Deliver(new ResAllOpenFunctionMessage { functionIds = new List<int> { (int)EM_QFunction.Island } });
				Deliver(new ResWorshipStatusChange { isInArea = true });
				Frames(2);
				Assert.DoesNotContain(139500, SentIds(() => Click(main, "m_WorshipBtn/m_FlowerBtn")));
				Assert.Equal(20001L, Sent<ReqStatueInfo>(139502, () => Click(main, "m_WorshipBtn/m_CheckBtn")).id);
			}
			finally
			{
				FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(EM_QFunction.Island, false);
				Deliver(new ResWorshipStatusChange { isInArea = false });
				Deliver(new ResRefreshStatue());
				statues.F_RemoveAllStatues();
				BattleMgr.GetInstance().V_EntityModel.RemoveAllWorshipModel();
				Close(EM_WinType.MainUIView);
				SceneMgr.GetInstance().F_SetCurrentMapId(map);
			}
		}
	}
}
