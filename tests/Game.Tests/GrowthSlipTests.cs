// The mount's auto-feed asks before it spends gold, the talisman sets' jump opens the role window's
// talisman page, and the server's red-pack rain brings the main UI's gift tip that opens the red-pack window (the
// mount skill book's top level is checked in GrowthRuneHorseTests).
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class GrowthSlipTests
	{




		/// <summary>
		/// The shipped mount, item and global tables; the player (100 gold) rides Swift Steed at level 3 with
		/// pFodder horse fodder (item 3001) in the bag; the horse window open on its guise panel.
		/// </summary>
		private static BaseWindow OpenHorse(long playerId, int pFodder)
		{
			LoadTables(Shipped("q_horse"), Shipped("q_item"), Shipped("q_global"));
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = playerId, name = "hero", level = 12, gold = 100 });
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			if (pFodder > 0)
			{
				bag.items.Add(new ItemInfo { itemId = 900003, itemModelId = 3001, gridId = 1, num = pFodder });
			}
			Deliver(bag);
			ResHorseInfoMessage horse = new ResHorseInfoMessage { playerId = playerId, displayLayer = 1 };
			horse.horseRecords.Add(new HorseInfo { layer = 1, level = 3, curExp = 20 });
			Deliver(horse);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinHorse);
			WindowPagesTests.Tab(win, "Guise");
			return win;
		}

		// Auto-feed with no fodder asks (Horse_BuyHorseDanTip) before feeding with gold: nothing goes out until the
		// player answers, and cancelling sends nothing.
		[Fact]
		public void AutoFeedWithoutFodderAsksBeforeSpendingGoldAndCancelSendsNothing()
		{
			BaseWindow win = OpenHorse(7311, 0);
			List<KeyValuePair<int, byte[]>> sent = SentAll(() =>
			{
				Click(win, "m_TabBtnList/m_AllTabBtn/Guise/TabPanelObj/m_btn_autoFeed");
				Frames(4);
			});
			Assert.DoesNotContain(sent, m => m.Key == 126205);
			BaseAlert ask = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemThirdAlert);
			Assert.NotNull(ask);
			Assert.Equal("No fodder left. Feed with 20 gold each?", Text(ask, "m_txt_desc"));

			sent = SentAll(() =>
			{
				Click(ask, "m_btn_cancel");
				Frames(4);
			});
			Assert.DoesNotContain(sent, m => m.Key == 126205);
			Assert.Null(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemThirdAlert));
			Close(EM_WinType.WinHorse);
		}

		// With fodder in the bag the auto-feed starts at once and asks for no gold (consumeDiamond 0).
		[Fact]
		public void AutoFeedWithFodderSpendsNoGold()
		{
			BaseWindow win = OpenHorse(7312, 5);
			ReqHorseAutoUpgradeStartMessage start = Sent<ReqHorseAutoUpgradeStartMessage>(126205, () => Click(win, "m_TabBtnList/m_AllTabBtn/Guise/TabPanelObj/m_btn_autoFeed"));
			Assert.Equal(1, start.layer);
			Assert.Equal(0, start.consumeDiamond);
			Close(EM_WinType.WinHorse);
		}

		// The talisman sets' jump (the window's get-way button) opens the role window on the talisman tab it asks for
		// (EM_TalismanSubType.SUB_EXT), which shows alone, even after the shield tab was the last one open.
		[Fact]
		public void TalismanSetsJumpOpensTheRoleWindowsTalismanPage()
		{
			const string TABS = "m_TabBtnList/m_AllTabBtn/";
			GrowthActivityJobTests.EnterAs(7313);
			WindowPagesTests.Tab(Open<BaseWindow>(EM_WinType.WinRole), "Shield");
			Close(EM_WinType.WinRole);
			BaseWindow sets = Open<BaseWindow>(EM_WinType.WinTalismanCoordinate);
			Click(sets, "m_GetWayBtn");
			BaseWindow role = WaitFor<BaseWindow>(EM_WinType.WinRole);
			Until(() => role.V_IsEffectFinish);
			Frames(2);
			Assert.True(role.transform.Find(TABS + "Talisman/TabPanelObj").gameObject.activeInHierarchy);
			Assert.False(role.transform.Find(TABS + "Shield/TabPanelObj").gameObject.activeInHierarchy);
			Assert.False(role.transform.Find(TABS + "Role/TabPanelObj").gameObject.activeInHierarchy);
			Close(EM_WinType.WinTalismanCoordinate, EM_WinType.WinRole);
		}

		// The server's red-pack rain (138202) queues the main UI's gift tip; the tip opens WinEragonActivityGift,
		// which shows the opened envelope's diamonds (as item 700071) ahead of its items, and the claim button of the others.
		[Fact]
		public void RedPackRainBringsTheGiftTipThatOpensTheEnvelopes()
		{
			LoadTables(Shipped("q_item"), Shipped("q_global"));
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			Close(EM_WinType.WinEragonActivityGift);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			GameObject tip = main.transform.Find("m_QueueTip/m_EragonGiftTip").gameObject;
			Assert.False(tip.activeSelf);

			ResRedpackActivityPanelMessage rain = new ResRedpackActivityPanelMessage { activityId = 6669, drop = true };
			Redpack opened = new Redpack { index = 1, diamond = 30 };
			opened.items.Add(new ItemInfo { itemId = 910001, itemModelId = 1, num = 2 });
			rain.redpacks.Add(opened);
			Deliver(rain);
			Frames(2);
			Assert.True(tip.activeSelf);

			UICamera.Notify(tip, "OnClick", null);
			BaseWindow gift = WaitFor<BaseWindow>(EM_WinType.WinEragonActivityGift);
			Assert.False(tip.activeSelf);
			Assert.Equal("Diamonds", Text(gift, "m_group/Pack2/m_group/Icon/m_NameLabel"));
			Assert.Equal("30", Text(gift, "m_group/Pack2/m_group/Icon/m_NumLabel"));
			Assert.Equal("Apple", Text(gift, "m_group/Pack2/m_group/1/m_NameLabel"));
			Assert.Equal("2", Text(gift, "m_group/Pack2/m_group/1/m_NumLabel"));
			Assert.False(gift.transform.Find("m_group/Pack2/m_btn").gameObject.activeSelf);
			Assert.True(gift.transform.Find("m_group/Pack1/m_btn").gameObject.activeSelf);
			Close(EM_WinType.WinEragonActivityGift, EM_WinType.MainUIView);
		}

		// The server's auto-swallow results (600040) bring the main UI's shortcut tip
		// (`Auto swallow`), whose button opens WinAutoSwallowInfo with the results' totals; with no level
		// gained its attack and level rows hide and the window stays shown.
		[Fact]
		public void AutoSwallowResultsBringTheTipThatOpensTheirTotals()
		{
			GrowthActivityJobTests.EnterAs(9414);
			Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Deliver(new ResAutoSwallowInfoMessage { equipSize = 3, addExp = 1200 });
				Deliver(new ResAutoSwallowInfoMessage { equipSize = 2, addExp = 800 });
				BaseTips tip = null;
				Until(() => (tip = UIManager.GetInstance().F_GetTipsByType(EM_TipsType.MainUIShortCutTips)) != null);
				Frames(2);
				Assert.Equal("Auto swallow", Text(tip, "m_LblTitle"));
				Click(tip, "m_BtnShotCutFunction");
				WinAutoSwallowInfo win = WaitFor<WinAutoSwallowInfo>(EM_WinType.WinAutoSwallowInfo);
				Assert.Equal("5", Text(win, "m_Count"));
				Assert.Equal("2000", Text(win, "m_LblExp"));
				Assert.True(win.gameObject.activeSelf);
				Assert.False(win.transform.Find("AttackRow").gameObject.activeSelf);
			}
			finally
			{
				UIManager.GetInstance().F_CloseTips(EM_TipsType.MainUIShortCutTips);
				Close(EM_WinType.WinAutoSwallowInfo, EM_WinType.MainUIView);
			}
		}
	}
}
