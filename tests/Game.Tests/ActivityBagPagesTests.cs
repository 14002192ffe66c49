// Pages and tabs that the prefabs place and their tabs' red dots: the Qixi
// window's bird bridge, the national day window's shop, the bag window's portable shop and lock pages.
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.UI;
using MU.UI.activity;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class ActivityBagPagesTests
	{
		private static void Tables(params string[] pNames)
		{
			GrowthGuildSlipTests.LoadShippedTables(pNames);
			DBMgr.GetInstance().V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ShopConfigDB.F_InitConfigInfo();
		}

		/// <summary>Once the window's open effect has ended (its tabs switch from then on), touches a tab and waits for its page.</summary>
		private static GameObject Tab(BaseWindow pWin, string pTab, string pPage)
		{
			Until(() => pWin.V_IsEffectFinish);
			Click(pWin, "m_TabBtnList/m_AllTabBtn/" + pTab + "/TabBtn");
			Until(() => pWin.transform.Find(pPage).gameObject.activeInHierarchy);
			Frames(4);
			Assert.True(pWin.transform.Find(pPage).gameObject.activeInHierarchy);
			return pWin.transform.Find(pPage).gameObject;
		}

		private static bool DotOn(Component pWin, string pTab)
		{
			return pWin.transform.Find("m_TabBtnList/m_AllTabBtn/" + pTab + "/TabBtn/Dot").GetComponent<UISprite>().enabled;
		}

		private static ResQixiDonatePanelMessage DonatePanel(int pPoints)
		{
			ResQixiDonatePanelMessage msg = new ResQixiDonatePanelMessage { currLiveness = pPoints, maxLiveness = 100, activityCloseTime = 4102444800 };
			msg.phases.Add(new PhaseLiveness { phase = 1, maxLiveness = 30, awards = "1_2_1_0", received = true });
			msg.phases.Add(new PhaseLiveness { phase = 2, maxLiveness = 60, awards = "2_3_0_0" });
			return msg;
		}

		// The bird bridge's opening (700110) reaches QixiActivityMgr through the function-open event, which asks its donate panel.
		[Fact]
		public void QixiBirdBridgeOpeningAsksItsDonatePanel()
		{
			Tables("q_global", "q_activities", "q_map");
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			MU.Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(EM_QFunction.QixiBirdBridge, false);
			try
			{
				Sent<ReqQixiDonatePanelMessage>(() => Deliver(new ResOpenFunctionMessage { functionId = (int)EM_QFunction.QixiBirdBridge }));
			}
			finally
			{
				MU.Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(EM_QFunction.QixiBirdBridge, false);
			}
		}

		// The bird bridge tab beside the shaking tree shows the donate panel's points and tiers and the
		// diamond cost of VIP 0 (q_vip q_qixi_num 1|20); a diamond donate sends 141004 with that cost.
		[Fact]
		public void QixiBirdBridgeTabShowsTheDonatePageAndADonateSendsItsCost()
		{
			Tables("q_global", "q_item", "q_systemmessage", "q_vip", "q_activities");
			GrowthActivityJobTests.EnterAs(9771);
			Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo() });
			Deliver(new ResItemInfosMessage { cellNum = 25 });
			Deliver(new ResGoldChangeMessage { gold = 500 });
			WinQixiActivity win = Open<WinQixiActivity>(EM_WinType.WinQixiActivity);
			try
			{
				GameObject page = Tab(win, "BirdBridge", "m_TabBtnList/PanelBirdBridge");
				Deliver(DonatePanel(40));
				Frames(2);
				Assert.Equal("40", Text(page.transform, "m_donateProgressBar/m_TxtCurrentValue"));
				Assert.Equal("60 points", Text(page.transform, "m_donateProgressBar/2/m_TxtDesc"));
				Assert.Equal("20", Text(page.transform, "m_TxtDiamondComsume"));
				ReqQixiDonateMessage sent = Sent<ReqQixiDonateMessage>(() => Click(page.transform, "m_BtnDiamondDonate"));
				Assert.Equal(20, sent.money);
			}
			finally
			{
				Click(win, "m_TabBtnList/m_AllTabBtn/ShakeTree/TabBtn");
				Frames(2);
				Close(EM_WinType.WinQixiActivity);
			}
		}

		// The tree tab's dot is on while shakes are left and off once the last is used; the bird
		// bridge tab's dot is on once a donate reaches an untaken tier and off once that tier is taken.
		[Fact]
		public void QixiTabDotsFollowTheShakesLeftAndTheTierToTake()
		{
			Tables("q_global", "q_item", "q_systemmessage", "q_vip", "q_activities");
			GrowthActivityJobTests.EnterAs(9772);
			Deliver(new ResQixiShakingPanelMessage { shakeCloseTime = 4102444800, leftTimes = 0, maxTimes = 5, worldRange = "1" });
			Deliver(DonatePanel(40));
			WinQixiActivity win = Open<WinQixiActivity>(EM_WinType.WinQixiActivity);
			try
			{
				Frames(4);
				Assert.False(DotOn(win, "ShakeTree"));
				Assert.False(DotOn(win, "BirdBridge"));
				Deliver(new ResQixiShakingPanelMessage { shakeCloseTime = 4102444800, leftTimes = 2, maxTimes = 5, worldRange = "1" });
				Deliver(new ResQixiDonateMessage { currLiveness = 60 });
				Assert.True(DotOn(win, "ShakeTree"));
				Assert.True(DotOn(win, "BirdBridge"));
				Deliver(new ResQixiShakeTreeMessage { awardId = 1, leftTimes = 0 });
				Deliver(new ResQixiReceiveLivenessMessage { id = 2, receivedPhases = new List<int> { 1, 2 } });
				Assert.False(DotOn(win, "ShakeTree"));
				Assert.False(DotOn(win, "BirdBridge"));
			}
			finally
			{
				UIManager.GetInstance().F_CloseAllTips();
				Close(EM_WinType.WinQixiActivity);
			}
		}

		private static ResActivityNationalShopMessage Shop(int pFreeIn, params int[] pBought)
		{
			ResActivityNationalShopMessage msg = new ResActivityNationalShopMessage { activityId = 10305, freeOfChargeRefresh = pFreeIn, remain = 90060 };
			msg.items.AddRange(new[] { 1, 2, 3, 4 });
			msg.allLimitItems.AddRange(new[] { 3, 4 });
			msg.limitItemsRecord.AddRange(pBought);
			return msg;
		}

		// The shop tab beside the points tab asks for activity 10305 (700014, type 16) and shows the
		// time left, the goods (a rare one with purchases left among them) and the rare slots; the free refresh sends
		// 700142 and the refreshed shop drops the sold-out rare good from the list.
		[Fact]
		public void NationalDayShopTabShowsGoodsRareSlotsAndTimeLeftAndRefreshes()
		{
			Tables("q_global", "q_item", "q_systemmessage", "q_shop", "q_nationalshop");
			GrowthActivityJobTests.EnterAs(9773);
			WinNationalDayActivity win = Open<WinNationalDayActivity>(EM_WinType.WinNationalDay);
			string shop = "m_TabBtnList/m_AllTabBtn/Shop/TabPanelObj";
			try
			{
				ReqActivityReceiveAwardMessage asked = Sent<ReqActivityReceiveAwardMessage>(() => { Tab(win, "Shop", shop); });
				Assert.Equal(10305, asked.activityId);
				Assert.Equal((byte)16, asked.type);
				Deliver(Shop(0, 0, 1));
				Transform page = win.transform.Find(shop);
				Until(() => Text(page, "m_RemainTimeLabel") != "");
				Assert.StartsWith("Ends in 1d1h", Text(page, "m_RemainTimeLabel"));
				Assert.Equal(4, page.GetComponentsInChildren<NationalShopNormalItem>().Length);
				Assert.Equal("Guard Helm", Text(page, "m_RareGoods/1/m_ItemIconBase/m_NameLabel"));
				Assert.Equal("1 left", Text(page, "m_RareGoods/1/m_Count"));
				Assert.Equal("2 left", Text(page, "m_RareGoods/2/m_Count"));
				ReqActivityNationalShopRefreshMessage refresh = Sent<ReqActivityNationalShopRefreshMessage>(() => Click(page, "m_FreeRefreshBtn"));
				Assert.True(refresh.free);
				Assert.Equal(10305, refresh.activityId);
				Deliver(Shop(3600, 1, 1));
				Frames(4);
				Assert.Equal(3, page.GetComponentsInChildren<NationalShopNormalItem>().Length);
				Assert.Equal("0 left", Text(page, "m_RareGoods/1/m_Count"));
			}
			finally
			{
				Click(win, "m_TabBtnList/m_AllTabBtn/Hai/TabBtn");
				Frames(2);
				UIManager.GetInstance().F_CloseAllTips();
				Close(EM_WinType.WinNationalDay);
			}
		}

		// The shop tab's dot is on while a free refresh waits and off while the next one counts down
		// (the page shows that countdown and keeps the tip off).
		[Fact]
		public void NationalDayShopTabDotIsOnWhileAFreeRefreshWaits()
		{
			Tables("q_global", "q_item", "q_systemmessage", "q_shop", "q_nationalshop");
			GrowthActivityJobTests.EnterAs(9774);
			WinNationalDayActivity win = Open<WinNationalDayActivity>(EM_WinType.WinNationalDay);
			string shop = "m_TabBtnList/m_AllTabBtn/Shop/TabPanelObj";
			try
			{
				Transform page = Tab(win, "Shop", shop).transform;
				Deliver(Shop(0, 0, 1));
				Until(() => Text(page, "m_RemainTimeLabel") != "");
				Assert.True(DotOn(win, "Shop"));
				Deliver(Shop(600, 0, 1));
				Until(() => Text(page, "m_FreeRefreshTimeLabel") != "");
				Frames(2);
				Assert.StartsWith("Free refresh in 0d0h", Text(page, "m_FreeRefreshTimeLabel"));
				Assert.False(DotOn(win, "Shop"));
			}
			finally
			{
				Click(win, "m_TabBtnList/m_AllTabBtn/Hai/TabBtn");
				Frames(2);
				Close(EM_WinType.WinNationalDay);
			}
		}

		// The bag's portable shop page asks for shop list 100 and lists its goods (q_shop type 0) with
		// the price of a stack and the purchases made of a limited one, the bag's pack hidden.
		[Fact]
		public void BagPortableShopPageListsShopHundred()
		{
			Tables("q_global", "q_item", "q_systemmessage", "q_shop");
			GrowthActivityJobTests.EnterAs(9775);
			WinBag win = Open<WinBag>(EM_WinType.WinBag);
			try
			{
				ReqShopListMessage asked = Sent<ReqShopListMessage>(() => { Tab(win, "CarryShop", "PanelCarryShop"); });
				Assert.Equal(100, asked.shopModelId);
				Assert.False(win.transform.Find("m_BagPack").gameObject.activeSelf);
				ResShopItemListMessage list = new ResShopItemListMessage { shopModelId = 100 };
				list.shopItemList.Add(new ShopItemInfo { sellId = 10002, modelId = 2, index = 2, moneyType = "2", gold = 2, buy_count = 1, limit_count = 5 });
				list.shopItemList.Add(new ShopItemInfo { sellId = 10001, modelId = 1, index = 1, moneyType = "1", coin = 10 });
				Deliver(list);
				Frames(2);
				PanelCellCarryShop[] cells = win.transform.Find("PanelCarryShop").GetComponentsInChildren<PanelCellCarryShop>();
				Assert.Equal(2, cells.Length);
				Assert.Equal("200", Text(cells[0], "m_LabelCost"));
				Assert.Equal("40", Text(cells[1], "m_LabelCost"));
				Assert.Equal("Bought 1/5", Text(cells[1], "m_LblLimitNum"));
			}
			finally
			{
				Click(win, "m_TabBtnList/m_AllTabBtn/Bag/TabBtn");
				Frames(2);
				Close(EM_WinType.WinBag);
			}
		}

		// The lock page's set opens WinPassword on its set page; the server's lock state (123201)
		// shows on the page: password set, locked, the lock group with its unlock button.
		[Fact]
		public void BagLockPageSetOpensThePasswordWindowAndTheAnswerShowsTheLockState()
		{
			Tables("q_global", "q_item", "q_systemmessage");
			GrowthActivityJobTests.EnterAs(9776);
			Deliver(new ResLockStateChangeMessage { question = 0, enable = false });
			WinBag win = Open<WinBag>(EM_WinType.WinBag);
			try
			{
				Transform page = Tab(win, "Lock", "PanelLock").transform;
				Assert.Equal("No password set", Text(page, "m_LblPasswordState"));
				Assert.Equal("Unlocked", Text(page, "m_LblLockState"));
				Click(page, "m_GOSet/m_btnSetPassword");
				WinPassword pass = WaitFor<WinPassword>(EM_WinType.WinPassword);
				Assert.True(pass.transform.Find("m_SetPassword").gameObject.activeSelf);
				Assert.False(pass.transform.Find("m_UnlockPassword").gameObject.activeSelf);
				Deliver(new ResLockStateChangeMessage { question = 2, enable = true });
				Assert.Equal("Password set", Text(page, "m_LblPasswordState"));
				Assert.Equal("Locked", Text(page, "m_LblLockState"));
				Assert.True(page.Find("m_GOLock/m_btnUnlockPassword").gameObject.activeInHierarchy);
				Assert.False(page.Find("m_GOSet").gameObject.activeSelf);
			}
			finally
			{
				Deliver(new ResLockStateChangeMessage { question = 0, enable = false });
				Click(win, "m_TabBtnList/m_AllTabBtn/Bag/TabBtn");
				Frames(2);
				Close(EM_WinType.WinPassword, EM_WinType.WinBag);
			}
		}
	}
}
