using System;
using System.IO;
using System.Threading;
using Core.MVC;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using MU.UI.Auction;
using MU.UI.EquipMake;
using MU.UI.functionOpen;
using MU.UI.Tip;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Items and trade, the jobs of scenarios/items-worn.txt, items-extend.txt, items-gem.txt and
	/// items-putaway.txt: the player's worn slots, the bag's cell extension, gem inlay and an auction
	/// listing (and items-refusals.txt's auction refusals), through their prefabs as the host shows them.
	/// </summary>
	public partial class ItemsTests
	{
		/// <summary>The shipped tables pTables (Assets/Config) as the start-up loads them.</summary>
		private static void LoadShippedTables(params string[] pTables)
		{
			string tables = Path.Combine(Path.GetTempPath(), "itemsslots-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(tables);
			try
			{
				foreach (string table in pTables)
				{
					File.Copy(Path.Combine(Application.dataPath, "Config", table + ".txt"), Path.Combine(tables, table + ".txt"));
				}
				string file = Path.Combine(tables, "cfg.bytes");
				ConfigPacker.Pack(tables, file);
				bool loaded = false;
				CfgManager.GetInstance().loadCfg(file, () => loaded = true);
				Assert.True(loaded);
				DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
				DBMgr.GetInstance().V_GemStoneDB.F_InitConfigInfo();
			}
			finally
			{
				Directory.Delete(tables, true);
			}
			BattleMgr.GetInstance().F_InitScenceMgr();
		}

		private static void Wear(long pId, int pModel, EM_EquWearType pPart)
		{
			Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = pId, itemModelId = pModel }, posite = (int)pPart });
		}

		private static void TakeOff(long pId, EM_EquWearType pPart)
		{
			Deliver(new UnwearEquipItemMessage { itemId = pId, gridId = 9, pos = (byte)pPart });
		}

		private static void WaitActive(Component pRoot, string pChild)
		{
			for (int i = 0; i < 60 && (pRoot.transform.Find(pChild) == null || !pRoot.transform.Find(pChild).gameObject.activeInHierarchy); i++)
			{
				Thread.Sleep(30);
				Frames(1);
			}
			Assert.True(pRoot.transform.Find(pChild).gameObject.activeInHierarchy, pChild);
		}

		// The player's info (103107) lists every part, the empty ones as {}: only the sword and the mail
		// are worn; an empty part is no equipment (before, it became the stand-in item of the table).
		[Fact]
		public void EmptyPartsOfThePlayerInfoAreNoEquipment()
		{
			LoadShippedTables("q_item");
			// GameEnter's view manager, on the first scene's root (kept across map loads).
			Support.Scene();
			ResMyPlayerInfoMessage info = new ResMyPlayerInfoMessage { personId = 9231, name = "hero", level = 12, job = 101 };
			info.equips.Add(new EquipInfo { itemId = 61, itemModelId = 3 });
			info.equips.Add(new EquipInfo());
			info.equips.Add(new EquipInfo { itemId = 62, itemModelId = 6 });
			info.equips.Add(new EquipInfo());
			Deliver(info);
			UserModel user = BattleMgr.GetInstance().V_UserModel;
			try
			{
				Assert.Equal(new[] { EM_EquWearType.MainHand, EM_EquWearType.Armor }, user.GetAllEquips().Keys);
			}
			finally
			{
				TakeOff(61, EM_EquWearType.MainHand);
				TakeOff(62, EM_EquWearType.Armor);
			}
		}

		// Bag: every worn part has its slot; the worn mail's slot opens its tip, whose take-off sends
		// UnwearEquip (106202) for the mail; the answer (106102) empties that slot and leaves the sword.
		[Fact]
		public void SecondWornItemIsTakenOffFromItsBagSlot()
		{
			LoadShippedTables("q_item");
			Scene();
			ShippedBag();
			Wear(63, 3, EM_EquWearType.MainHand);
			Wear(64, 6, EM_EquWearType.Armor);
			BaseWindow bag = OpenWin<BaseWindow>(EM_WinType.WinBag);
			const string SLOTS = "PanelBag/BagEquipManager/m_EquipItems/";
			try
			{
				Frames(2);
				Assert.Equal("Knight Mail", Text(bag, SLOTS + "Armor/m_NameLabel"));
				Click(bag, SLOTS + "Armor");
				WinTipItem tip = OpenWin<WinTipItem>(EM_WinType.WinEquipItemTip);
				UnwearEquipMessage off = Sent<UnwearEquipMessage>(() => Click(tip, "m_BtnTakeOff"));
				Assert.Equal(64, off.itemId);
				TakeOff(64, EM_EquWearType.Armor);
				Assert.Equal(string.Empty, Text(bag, SLOTS + "Armor/m_NameLabel"));
				Assert.Equal("Short Sword", Text(bag, SLOTS + "MainHand/m_NameLabel"));
			}
			finally
			{
				UtilTip.F_CloseAllTip();
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinBag);
				TakeOff(63, EM_EquWearType.MainHand);
				TakeOff(64, EM_EquWearType.Armor);
				Frames(2);
			}
		}

		// Bag extension: a locked cell opens WinExtendBag with what q_backpack_grid says the cells up to
		// it cost and give (cell 26: 50 gold, 100 exp, 20 HP); cells 26 to 30 cost 750, more than the
		// 500 gold, so their OK is refused (the buy-gold alert instead, nothing sent); cell 26's OK
		// sends ReqOpenCell (104207).
		[Fact]
		public void ExtendCostsWhatTheGridTableSaysAndIsRefusedAboveTheGold()
		{
			LoadShippedTables("q_item", "q_backpack_grid");
			Scene();
			ShippedBag();
			BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.GOLD, 500);
			BaseWindow bag = OpenWin<BaseWindow>(EM_WinType.WinBag);
			try
			{
				WaitActive(bag, "m_BagPack/PageList/item30/lock30");
				ReqOpenCellMessage open = Sent<ReqOpenCellMessage>(() =>
				{
					Click(bag, "m_BagPack/PageList/item30/lock30");
					ExtendBagGrid grid = OpenWin<ExtendBagGrid>(EM_WinType.WinExtendBag);
					Assert.Equal("750", Text(grid, "m_CostLabel"));
					Click(grid, "m_OkBtn");
					Frames(2);
					Assert.NotNull(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinExtendBag));
					UIManager.GetInstance().F_CloseWin(EM_WinType.WinExtendBag);
					Frames(2);

					Click(bag, "m_BagPack/PageList/item26/lock26");
					grid = OpenWin<ExtendBagGrid>(EM_WinType.WinExtendBag);
					Assert.Equal("50", Text(grid, "m_CostLabel"));
					Assert.Equal("100", Text(grid, "m_ExpLabel"));
					Assert.Equal("20", Text(grid, "m_HpLabel"));
					Click(grid, "m_OkBtn");
				});
				Assert.Equal(26, open.cellId);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinExtendBag);
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinBag);
				Frames(2);
			}
		}

		/// <summary>The bag's cell list scrolled pY down from its top, as its scroll view moves it, and its bar set to pValue.</summary>
		private static void ScrollBag(Component pBag, float pY, float pValue)
		{
			UIPanel panel = pBag.transform.Find("m_BagPack/PageList").GetComponent<UIPanel>();
			panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, pY, 0);
			panel.clipOffset = new Vector2(panel.clipOffset.x, -pY);
			pBag.transform.Find("m_BagPack/PageList/m_scrollBar").GetComponent<UIScrollBar>().value = pValue;
		}

		// Bag cells: a bag whose bar starts past its first page's share (the stand-in's full bar) builds its four
		// pages at once; scrolled 300 down and back to the top, the first page's cells show (cell 1).
		[Fact]
		public void BagCellsBuiltPastTheFirstPageShowAsTheListScrolls()
		{
			LoadShippedTables("q_item");
			Scene();
			ShippedBag();
			BaseWindow bag = OpenWin<BaseWindow>(EM_WinType.WinBag);
			try
			{
				WaitActive(bag, "m_BagPack/PageList/item30");
				ScrollBag(bag, 300, 0.2f);
				ScrollBag(bag, 0, 0f);
				Assert.True(bag.transform.Find("m_BagPack/PageList/item1").gameObject.activeSelf);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinBag);
				Frames(2);
			}
		}

		// Bag cells: a bag opened at the top of its bar builds the two pages its view reaches; one scroll of 1000
		// down builds the pages it passes, each its own, and the third page's top cells, now below the view's
		// second page, show (cell 55).
		[Fact]
		public void BagCellsOfEachPageAScrollPassesShow()
		{
			LoadShippedTables("q_item");
			Scene();
			ShippedBag();
			BaseWindow bag = null;
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinBag, false, view =>
			{
				bag = view;
				view.transform.Find("m_BagPack/PageList/m_scrollBar").GetComponent<UIScrollBar>().value = 0f;
			});
			Until(() => bag != null);
			try
			{
				WaitActive(bag, "m_BagPack/PageList/item50");
				Assert.Null(bag.transform.Find("m_BagPack/PageList/item51"));
				ScrollBag(bag, 1000, 0.6f);
				Assert.True(bag.transform.Find("m_BagPack/PageList/item55").gameObject.activeSelf);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinBag);
				Frames(2);
			}
		}

		/// <summary>The equip-make window on its gem inlay tab, with the worn sword (two sockets) and pGems Rubies in the bag.</summary>
		private static PanelStoneInlay OpenStoneInlay(out WinEquipMake pWin, long pSword, long pGem, int pGems)
		{
			LoadShippedTables("q_item", "q_gem", "q_gem_equip");
			Scene();
			ShippedBag(Item(pGem, 7, 7, pGems));
			Wear(pSword, 3, EM_EquWearType.MainHand);
			pWin = OpenWin<WinEquipMake>(EM_WinType.WinEquipMake);
			return OpenTab<PanelStoneInlay>(pWin, "StoneInlay");
		}

		private static void CloseStoneInlay(WinEquipMake pWin, long pSword)
		{
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinGemStoneUpdate);
			pWin.F_ShowIndexTab(0);
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinEquipMake);
			TakeOff(pSword, EM_EquWearType.MainHand);
			Frames(2);
		}

		// Gem inlay: the tab lists the worn sword with its two free sockets and the bag's Rubies; a
		// Ruby goes into the first free socket (ReqEquipInsertGem 720201); the answer (700001) shows it
		// there with one socket left; the filled socket opens WinGemStoneUpdate, whose unload sends
		// ReqUnloadEquipGem (720203); the answer (700003) empties the socket.
		[Fact]
		public void GemIsInlaidAndUnloaded()
		{
			WinEquipMake win;
			PanelStoneInlay panel = OpenStoneInlay(out win, 65, 66, 2);
			try
			{
				Assert.Equal("Short Sword", Text(panel, "m_EquipGrid/0/m_NameLabel"));
				Assert.Equal("2", Text(panel, "m_EquipGrid/0/m_NumLabel"));
				Assert.Equal("Ruby", Text(panel, "m_GemGrid/0/m_NameLabel"));

				ReqEquipInsertGemMessage inlay = Sent<ReqEquipInsertGemMessage>(() => Click(panel, "m_GemGrid/0"));
				Assert.Equal(65, inlay.equipId);
				Assert.Equal(66, inlay.itemId);
				Assert.Equal(0, inlay.position);
				Deliver(new ResItemChangeMessage { item = Item(66, 7, 7, 1) });
				Deliver(new ResEquipInsertGemMessage { itemId = 65, itemModelId = 7, position = 0 });
				Assert.Equal("Ruby", Text(panel, "m_SocketGrid/0/m_NameLabel"));
				Assert.Equal("1", Text(panel, "m_EquipGrid/0/m_NumLabel"));

				Click(panel, "m_SocketGrid/0");
				WinGemStoneUpdate update = OpenWin<WinGemStoneUpdate>(EM_WinType.WinGemStoneUpdate);
				Assert.Equal("Ruby", Text(update, "m_GemNameLabel"));
				ReqUnloadEquipGemMessage unload = Sent<ReqUnloadEquipGemMessage>(() => Click(update, "m_UnloadBtn"));
				Assert.Equal(65, unload.equipId);
				Assert.Equal(0, unload.position);
				Deliver(new ResUnloadEquipGemMessage { equipId = 65, position = 0 });
				Assert.Equal(string.Empty, Text(panel, "m_SocketGrid/0/m_NameLabel"));
				Assert.Equal("2", Text(panel, "m_EquipGrid/0/m_NumLabel"));
			}
			finally
			{
				CloseStoneInlay(win, 65);
			}
		}

		// Gem inlay: with both sockets filled a bag gem is not sent; once one is free again, it goes
		// into that one (socket 1).
		[Fact]
		public void GemIsNotSentToAnEquipmentWithoutAFreeSocket()
		{
			WinEquipMake win;
			PanelStoneInlay panel = OpenStoneInlay(out win, 67, 68, 3);
			try
			{
				Deliver(new ResEquipInsertGemMessage { itemId = 67, itemModelId = 7, position = 0 });
				Deliver(new ResEquipInsertGemMessage { itemId = 67, itemModelId = 7, position = 1 });
				Assert.Equal("0", Text(panel, "m_EquipGrid/0/m_NumLabel"));
				ReqEquipInsertGemMessage inlay = Sent<ReqEquipInsertGemMessage>(() =>
				{
					Click(panel, "m_GemGrid/0");
					Deliver(new ResUnloadEquipGemMessage { equipId = 67, position = 1 });
					Click(panel, "m_GemGrid/0");
				});
				Assert.Equal(1, inlay.position);
			}
			finally
			{
				Deliver(new ResUnloadEquipGemMessage { equipId = 67, position = 0 });
				CloseStoneInlay(win, 67);
			}
		}

		// Auction listing: the auction window's bag tab lists the bag; the Guard Helm of a suit opens
		// the put-away tip, whose button opens WinAuctionPutaway; its price and OK send
		// ReqMarketingPutUp (740201); my listings (740005) show the helm for 120.
		[Fact]
		public void BagItemIsPutUpForAuction()
		{
			LoadShippedTables("q_item");
			Scene();
			ItemInfo helm = Item(70, 4, 8, 1);
			helm.newSuitEpicId = 101;
			ShippedBag(Item(69, 1, 1, 5), helm);
			BaseWindow auction = OpenWin<BaseWindow>(EM_WinType.WinAuction);
			const string BAG = "m_TabBtnList/m_AllTabBtn/Bag/TabPanelObj";
			try
			{
				WaitActive(auction, "m_TabBtnList/m_AllTabBtn/Market/TabPanelObj");
				Click(auction, "m_TabBtnList/m_AllTabBtn/Bag/TabBtn");
				WaitActive(auction, BAG + "/m_itemList/m_Grid/00001/m_ItemObj(Clone)");
				Assert.Equal("Guard Helm", Text(auction, BAG + "/m_itemList/m_Grid/00001/m_ItemObj(Clone)/m_baseItem/m_NameLabel"));
				Click(auction, BAG + "/m_itemList/m_Grid/00001/m_ItemObj(Clone)");
				WinTipItem tip = OpenWin<WinTipItem>(EM_WinType.WinEquipItemTip);
				Click(tip, "m_BtnPutAway");
				AuctionPutaway putaway = OpenWin<AuctionPutaway>(EM_WinType.WinAuctionPutaway);
				putaway.transform.Find("m_PriceInput").GetComponent<UIInput>().value = "120";
				ReqMarketingPutUpMessage up = Sent<ReqMarketingPutUpMessage>(() => Click(putaway, "m_ConfirmBtn"));
				Assert.Equal(70, up.goodsid);
				Assert.Equal(120, up.price);
				Assert.Equal(1, up.num);

				ResMarketingQuerySelfMessage mine = new ResMarketingQuerySelfMessage();
				mine.list.Add(new MarketingSmallBean { itemId = 70, unitPrice = 120, num = 1, totalPrice = 120, itemModelId = 4, quality = 4 });
				Deliver(mine);
				Assert.Equal("120", Text(auction, BAG + "/m_putAwayGrid/m_putAwayItem(Clone)/m_txt_totalCost"));
			}
			finally
			{
				UtilTip.F_CloseAllTip();
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinAuctionPutaway);
				auction.F_ShowIndexTab(0);
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinAuction);
				Deliver(new ResMarketingQuerySelfMessage());
				Frames(2);
			}
		}

		// Auction refusals with their q_systemmessage text, nothing sent: an empty search (131014); in the bag tab
		// an Apple, no suit item (131016), and a bound Apple (131015).
		[Fact]
		public void AuctionRefusesAnEmptySearchAndItemsNotForAuction()
		{
			LoadShippedTables("q_item", "q_systemmessage", "q_system_screen");
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			Scene();
			ItemInfo bound = Item(72, 1, 2, 1);
			bound.isBind = 1;
			ShippedBag(Item(71, 1, 1, 5), bound);
			BaseWindow auction = OpenWin<BaseWindow>(EM_WinType.WinAuction);
			const string BAG = "m_TabBtnList/m_AllTabBtn/Bag/TabPanelObj/m_itemList/m_Grid/";
			try
			{
				WaitActive(auction, "m_TabBtnList/m_AllTabBtn/Market/TabPanelObj");
				Frames(2);
				Assert.Empty(SentIds(() => Click(auction, "m_TabBtnList/m_AllTabBtn/Market/TabPanelObj/m_btn_Search")));
				Assert.True(Shown("Enter an item name to search for"));

				Click(auction, "m_TabBtnList/m_AllTabBtn/Bag/TabBtn");
				WaitActive(auction, BAG + "00001/m_ItemObj(Clone)");
				Assert.Empty(SentIds(() => Click(auction, BAG + "00000/m_ItemObj(Clone)")));
				Assert.True(Shown("This item cannot be put up for auction"));
				Assert.Empty(SentIds(() => Click(auction, BAG + "00001/m_ItemObj(Clone)")));
				Assert.True(Shown("A bound item cannot be put up for auction"));
			}
			finally
			{
				auction.F_ShowIndexTab(0);
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinAuction);
				Frames(2);
			}
		}
	}
}
