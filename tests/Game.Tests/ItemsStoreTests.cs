using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Core.Panel;
using MU.Bag;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Items and trade, the shops (scenarios/items.json): the mall lists what the server sells in it and buys
	/// through ShopNetLogic, which refuses a price above the gold or the coins and a full bag; the flash sale's
	/// rows buy through ActivityNetLogic.
	/// </summary>
	public class ItemsStoreTests
	{
		/// <summary>The shipped item, shop, compound and system message tables (Apple 1, Mana Potion 2, Short Sword 3; mall sell ids
		/// 30101, 30102; recipe 1501: three Apples make a Mana Potion).</summary>
		private static void LoadShippedShop()
		{
			string tables = Path.Combine(Path.GetTempPath(), "itemsstore-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(tables);
			try
			{
				foreach (string name in new[] { "q_item.txt", "q_shop.txt", "q_equip_compose.txt", "q_systemmessage.txt" })
				{
					File.Copy(Path.Combine(Application.dataPath, "Config", name), Path.Combine(tables, name));
				}
				string file = Path.Combine(tables, "cfg.bytes");
				ConfigPacker.Pack(tables, file);
				bool loaded = false;
				CfgManager.GetInstance().loadCfg(file, () => loaded = true);
				Assert.True(loaded);
				DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
				DBMgr.GetInstance().V_ShopConfigDB.F_InitConfigInfo();
				DBMgr.GetInstance().V_CompoundDB.F_InitConfigInfo();
				DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			}
			finally
			{
				Directory.Delete(tables, true);
			}
			BattleMgr.GetInstance().F_InitScenceMgr();
		}

		/// <summary>Opens the window afresh (a window another test left open is closed first).</summary>
		private static T OpenWin<T>(EM_WinType pType) where T : BaseWindow
		{
			UIManager.GetInstance().F_CloseWin(pType);
			Frames(2);
			UIManager.GetInstance().F_ShowWin(pType);
			T win = null;
			for (int i = 0; i < 30 && win == null; i++)
			{
				Frames(1);
				win = UIManager.GetInstance().F_GetWindowByType(pType) as T;
			}
			Assert.NotNull(win);
			return win;
		}

		private static void Click(Transform pRoot, string pChild)
		{
			Transform t = pRoot.Find(pChild);
			Assert.NotNull(t);
			UICamera.Notify(t.gameObject, "OnClick", null);
		}

		private static T Find<T>(List<KeyValuePair<int, byte[]>> pSent) where T : Message, new()
		{
			T msg = new T();
			foreach (KeyValuePair<int, byte[]> kv in pSent)
			{
				if (kv.Key == msg.getId())
				{
					Assert.True(msg.read(kv.Value));
					return msg;
				}
			}
			return null;
		}

		/// <summary>A bag with room (25 cells, the potion stack) and 500 gold, as the items scenario's login brings.</summary>
		private static void BagWith500Gold()
		{
			ResItemInfosMessage bag = new ResItemInfosMessage();
			bag.cellNum = 25;
			bag.items.Add(new ItemInfo { itemId = 900002, itemModelId = 2, num = 3, gridId = 2 });
			Deliver(bag);
			BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.GOLD, 500);
		}

		private static ResShopItemListMessage MallList(int pShopModelId)
		{
			ResShopItemListMessage list = new ResShopItemListMessage();
			list.shopModelId = pShopModelId;
			list.shopItemList.Add(new ShopItemInfo { sellId = 30101, modelId = 2, index = 1, moneyType = "2", gold = 20 });
			list.shopItemList.Add(new ShopItemInfo { sellId = 30102, modelId = 3, index = 2, moneyType = "2", gold = 1000 });
			return list;
		}

		// Mall: the window asks for the normal mall's list (ReqShopList 105206, shop 301); the answer (105105, a
		// type-2 shop in q_shop) fills its rows; the buy button asks for the selected row (ReqBuyItem 105201).
		[Fact]
		public void MallAsksForItsListAndBuysTheSelectedRow()
		{
			LoadShippedShop();
			Scene();
			BagWith500Gold();
			WinMall win = null;
			ReqShopListMessage ask = Find<ReqShopListMessage>(SentAll(() =>
			{
				win = OpenWin<WinMall>(EM_WinType.WinMall);
				for (int i = 0; i < 10; i++)
				{
					Thread.Sleep(10);
					Frames(1);
				}
			}));
			try
			{
				Assert.NotNull(ask);
				Assert.Equal((int)EM_ShopModelId.Mall_Normal, ask.shopModelId);

				Deliver(MallList(ask.shopModelId));
				Assert.StartsWith("Mana Potion  20", win.transform.Find("m_Grid/item0").GetComponent<UILabel>().text);
				Assert.StartsWith("Short Sword  1000", win.transform.Find("m_Grid/item1").GetComponent<UILabel>().text);

				ReqBuyItemMessage buy = Find<ReqBuyItemMessage>(SentAll(() => Click(win.transform, "m_BuyBtn")));
				Assert.NotNull(buy);
				Assert.Equal(30101, buy.sellId);
				Assert.Equal(2, buy.modelId);
				Assert.Equal(1, buy.num);
				Assert.Equal(2, buy.costType);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinMall);
				Frames(2);
			}
		}

		// Gold checks: a row priced above the player's gold sends no buy (ShopNetLogic checks the gold first);
		// with the gold raised to the price the same row is bought.
		[Fact]
		public void MallRefusesARowPricedAboveTheGold()
		{
			LoadShippedShop();
			Scene();
			BagWith500Gold();
			WinMall win = OpenWin<WinMall>(EM_WinType.WinMall);
			try
			{
				Deliver(MallList((int)EM_ShopModelId.Mall_Normal));
				Click(win.transform, "m_Grid/item1");
				Assert.Null(Find<ReqBuyItemMessage>(SentAll(() => Click(win.transform, "m_BuyBtn"))));

				BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.GOLD, 1000);
				ReqBuyItemMessage buy = Find<ReqBuyItemMessage>(SentAll(() => Click(win.transform, "m_BuyBtn")));
				Assert.NotNull(buy);
				Assert.Equal(30102, buy.sellId);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinMall);
				Frames(2);
			}
		}

		// Refusals with their q_systemmessage text, nothing sent: a coin price above the coins (110001), and a
		// buy with every bag cell taken (106006).
		[Fact]
		public void MallRefusesCoinsAndAFullBagWithTheirText()
		{
			LoadShippedShop();
			Scene();
			BagWith500Gold();
			BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.MONEY, 1000);
			WinMall win = OpenWin<WinMall>(EM_WinType.WinMall);
			try
			{
				ResShopItemListMessage list = new ResShopItemListMessage { shopModelId = (int)EM_ShopModelId.Mall_Normal };
				list.shopItemList.Add(new ShopItemInfo { sellId = 30101, modelId = 2, index = 1, moneyType = "1", coin = 5000 });
				Deliver(list);
				Assert.Empty(SentIds(() => Click(win.transform, "m_BuyBtn")));
				Assert.True(Shown("Not enough coins"));

				Deliver(new ResItemInfosMessage { cellNum = 1, items = { new ItemInfo { itemId = 900001, itemModelId = 1, num = 5, gridId = 1 } } });
				Assert.Empty(SentIds(() => Click(win.transform, "m_BuyBtn")));
				Assert.True(Shown("Not enough room in the bag"));
			}
			finally
			{
				Close(EM_WinType.WinMall);
			}
		}

		/// <summary>The compound window with its Yongheng page shown (the window's tab grid opens it).</summary>
		private static MU.UI.Compound.PanelYonghengCompound OpenCompoundPage()
		{
			CompoundMgr.GetInstance();
			MU.UI.Compound.WinCompound win = OpenWin<MU.UI.Compound.WinCompound>(EM_WinType.WinCompound);
			MU.UI.Compound.PanelYonghengCompound page = null;
			for (int i = 0; i < 30 && page == null; i++)
			{
				Frames(1);
				page = win.GetComponentInChildren<MU.UI.Compound.PanelYonghengCompound>();
			}
			Assert.NotNull(page);
			return page;
		}

		private static void BagWithApples(int pNum)
		{
			ResItemInfosMessage bag = new ResItemInfosMessage();
			bag.cellNum = 25;
			bag.items.Add(new ItemInfo { itemId = 900001, itemModelId = 1, num = pNum, gridId = 1 });
			bag.items.Add(new ItemInfo { itemId = 900002, itemModelId = 2, num = 3, gridId = 2 });
			Deliver(bag);
		}

		// Compound: the page's recipe list comes from the compound table (a "Potions" group holding recipe 1501);
		// a touch on the recipe shows its material against the bag (5/3); the compound button asks for it
		// (ReqComposeEquipToServer 103893); after the bag change the result (103894) redraws the count (2/3).
		[Fact]
		public void CompoundRecipeFromTheTableIsAskedForAndTheResultRedrawsTheMaterials()
		{
			LoadShippedShop();
			Scene();
			BagWithApples(5);
			MU.UI.Compound.PanelYonghengCompound page = OpenCompoundPage();
			try
			{
				Transform group = page.transform.Find("m_Table/m_ParentItemPrefab(Clone)");
				Assert.NotNull(group);
				Assert.Equal("Potions", group.Find("m_DisactiveObjs/m_DisActiveName").GetComponent<UILabel>().text);
				Transform recipe = group.Find("m_Grid/m_ExpandItemPrefab(Clone)");
				Assert.Equal("Mana Potion", recipe.Find("m_DisactiveObjs/m_DicactiveNameLabel").GetComponent<UILabel>().text);

				UICamera.Notify(recipe.gameObject, "OnPress", true);
				UILabel need = page.transform.Find("m_PosArray/1/m_NeedItemPrefab(Clone)/m_NumLabel").GetComponent<UILabel>();
				Assert.Equal("5/3", need.text);
				// Only the copy shows, not the template it is copied from.
				Assert.True(need.gameObject.activeInHierarchy);
				Assert.Single(page.GetComponentsInChildren<MU.UI.Compound.CompoundNeedItemIcon>());
				Assert.Equal("100%", page.transform.Find("m_SuccessLabel").GetComponent<UILabel>().text);

				ReqComposeEquipToServerMessage req = Find<ReqComposeEquipToServerMessage>(SentAll(() => Click(page.transform, "m_BtnCompound")));
				Assert.NotNull(req);
				Assert.Equal(1501, req.compose_id);

				Deliver(new ResItemChangeMessage { item = new ItemInfo { itemId = 900001, itemModelId = 1, num = 2, gridId = 1 } });
				Deliver(new ResComposeItemToClientMessage { result = 1 });
				Assert.Equal("[ff0000]2[-]/3", need.text);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinCompound);
				Frames(2);
			}
		}

		// Compound: with fewer materials than the recipe needs the compound button sends nothing.
		[Fact]
		public void CompoundIsNotAskedForWithoutEnoughMaterials()
		{
			LoadShippedShop();
			Scene();
			BagWithApples(2);
			MU.UI.Compound.PanelYonghengCompound page = OpenCompoundPage();
			try
			{
				Transform recipe = page.transform.Find("m_Table/m_ParentItemPrefab(Clone)/m_Grid/m_ExpandItemPrefab(Clone)");
				Assert.NotNull(recipe);
				UICamera.Notify(recipe.gameObject, "OnPress", true);
				Assert.Equal("[ff0000]2[-]/3", page.transform.Find("m_PosArray/1/m_NeedItemPrefab(Clone)/m_NumLabel").GetComponent<UILabel>().text);
				Assert.Null(Find<ReqComposeEquipToServerMessage>(SentAll(() => Click(page.transform, "m_BtnCompound"))));
			}
			finally
			{
				// The short material's tip (the ways to get it) opens instead; it is closed once it is up.
				for (int i = 0; i < 30 && UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinEquipItemTip) == null; i++)
				{
					Frames(1);
				}
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinEquipItemTip);
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinCompound);
				Frames(2);
			}
		}
	}
}
