using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Core.MVC;
using Core.Panel;
using MU.Bag;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI;
using MU.UI.Tip;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Items and trade: server messages decoded and handled by the project's own
	/// NetLogics into BagModel / StoreModel, then the rules the windows rest on.
	/// </summary>
	public partial class ItemsTests
	{
		private const string ITEM_HEADER = "q_id:int\tq_name:str\tq_type:int\tq_level:int\tq_add_type:int\tq_bind:int\tq_buff:str\tq_describe:str\tq_drop_model:str\tq_drop_music:int\tq_effective_time:int\tq_effict_type:str\tq_effict_value:str\tq_equip_effect:str\tq_equip_resource:str\tq_equip_steplv:int\tq_equipshow_value:str\tq_is_precious:str\tq_item_icon:str\tq_item_limit:str\tq_job_limit:str\tq_kind:int\tq_max:int\tq_max_promote:str\tq_max_strength:int\tq_quality_lv:int\tq_remarkable_score:str\tq_score:int\tq_sell_price:int\tq_set_uniquelevel:int\tq_stars_score:str\tq_strength_type:int\tq_third_type:int\tq_value:str";

		/// <summary>The item table (1001 equipment, 1002 a plain item) loaded through CfgManager into DBMgr's item table holder.</summary>
		private static void LoadItemTable()
		{
			string dir = Path.Combine(Path.GetTempPath(), "itemstests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				string pad = new string('\t', 31);
				File.WriteAllLines(Path.Combine(dir, "q_item.txt"), new[] { ITEM_HEADER,
					"1001\tSword\t" + (int)EM_ItemType.Equip + pad,
					"1002\tApple\t0" + pad });
				string file = Path.Combine(dir, "cfg.bytes");
				ConfigPacker.Pack(dir, file);
				bool loaded = false;
				CfgManager.GetInstance().loadCfg(file, () => loaded = true);
				Assert.True(loaded);
				DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		private static ItemInfo Item(long id, int model, int grid, long num)
		{
			ItemInfo info = new ItemInfo();
			info.itemId = id;
			info.itemModelId = model;
			info.gridId = grid;
			info.num = num;
			return info;
		}

		[Fact]
		public void BagListFromServerFillsBagModel()
		{
			LoadItemTable();
			BagModel model = BagMgr.GetInstance().V_BagModel;
			ResItemInfosMessage msg = new ResItemInfosMessage();
			msg.cellNum = 30;
			msg.items.Add(Item(11, 1001, 1, 5));
			msg.items.Add(Item(12, 1002, 2, 1));
			Deliver(msg);

			Assert.Equal(30, model.F_GetCellNum());
			Assert.Equal(2, model.F_GetAllPackInfo().Count);
			Assert.Equal(28, model.F_GetPackSpace());
			Assert.Equal(1, model.F_GetGridById(11));
			Assert.IsType<CEquipItem>(model.F_GetPackItem(11L));
			Assert.IsType<CPackItem>(model.F_GetPackItem(12L));
		}

		[Fact]
		public void ItemRemovedFromServerLeavesTheBag()
		{
			LoadItemTable();
			BagModel model = BagMgr.GetInstance().V_BagModel;
			ResItemInfosMessage list = new ResItemInfosMessage();
			list.cellNum = 10;
			list.items.Add(Item(21, 1001, 3, 2));
			Deliver(list);

			ResItemRemoveMessage remove = new ResItemRemoveMessage();
			remove.itemId = 21;
			Deliver(remove);

			Assert.Null(model.F_GetPackItem(21L));
			Assert.Equal(10, model.F_GetPackSpace());
		}

		#region host jobs (scenarios/items.json): the shipped item table, windows and requests
		private const string SHOP_HEADER = "q_id:int\tq_shop_type:int\tq_model_id:int\tq_shop_name:str\tq_npc:int\tq_sell:int\tq_item_name:str\tq_strengthen:int\tq_extra_attribute:int\tq_append:str\tq_max_damage_hit:int\tq_buy_bind:int\tq_money_type:int\tq_coin:int\tq_gold:int\tq_bindgold:int\tq_rmb:int\tq_souldiamond:int\tq_contribution:int\tq_show_coin:int\tq_show_gold:int\tq_show_bindgold:int\tq_rmb_show:int\tq_integral:int\tq_hot:int\tq_sale_rate:int\tq_show_min_level:int\tq_show_max_level:int\tq_index:int\tq_time_control:str\tq_service_area:str\tq_all_shop_limit:int\tq_shop_limit:int\tq_world_level:str\tq_vip_num:str\tq_chest_switch:int\tq_first_charge:int";

		/// <summary>The shipped item table (Apple 1, Mana Potion 2, Short Sword 3) as the start-up loads it.</summary>
		private static void LoadShippedItems()
		{
			string shipped = Path.Combine(Application.dataPath, "Config", "q_item.txt");
			Assert.True(File.Exists(shipped), shipped);
			string tables = Path.Combine(Path.GetTempPath(), "itemstests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(tables);
			try
			{
				File.Copy(shipped, Path.Combine(tables, "q_item.txt"));
				File.Copy(Path.Combine(Application.dataPath, "Config", "q_item_strength.txt"), Path.Combine(tables, "q_item_strength.txt"));
				File.WriteAllLines(Path.Combine(tables, "q_shop.txt"), new[] { SHOP_HEADER });
				string file = Path.Combine(tables, "cfg.bytes");
				ConfigPacker.Pack(tables, file);
				bool loaded = false;
				CfgManager.GetInstance().loadCfg(file, () => loaded = true);
				Assert.True(loaded);
				DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
				DBMgr.GetInstance().V_ShopConfigDB.F_InitConfigInfo();
			}
			finally
			{
				Directory.Delete(tables, true);
			}
			BattleMgr.GetInstance().F_InitScenceMgr();
		}

		private static T OpenWin<T>(EM_WinType pType) where T : BaseWindow
		{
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

		/// <summary>A touch on a window's child, as the host delivers it.</summary>
		private static void Click(Component pWin, string pChild)
		{
			Transform t = pWin.transform.Find(pChild);
			Assert.NotNull(t);
			Assert.True(t.gameObject.activeSelf, pChild + " is hidden");
			UICamera.Notify(t.gameObject, "OnClick", null);
		}

		private static void ShippedBag(params ItemInfo[] pItems)
		{
			ResItemInfosMessage msg = new ResItemInfosMessage();
			msg.cellNum = 25;
			msg.items.AddRange(pItems);
			Deliver(msg);
		}

		// Bag: a bag item's tip offers use (one piece: ReqUseItem 104203 at once) and sell (ReqSellItem 105202).
		[Fact]
		public void BagItemTipUsesAndSellsTheItem()
		{
			LoadShippedItems();
			Scene();
			ShippedBag(Item(31, 1, 1, 1), Item(32, 2, 2, 3));
			BagModel model = BagMgr.GetInstance().V_BagModel;
			try
			{
				UtilTip.F_ShowTip(model.F_GetPackItem(31L), EM_ItemTipType.ItemOnlyShow);
				WinTipItem tip = OpenWin<WinTipItem>(EM_WinType.WinEquipItemTip);
				Assert.False(tip.transform.Find("m_BtnWear").gameObject.activeSelf);
				ReqUseItemMessage use = Sent<ReqUseItemMessage>(() => Click(tip, "m_BtnUse"));
				Assert.Equal(31, use.itemId);
				Assert.Equal(1, use.num);
				Frames(2);

				UtilTip.F_ShowTip(model.F_GetPackItem(32L), EM_ItemTipType.ItemOnlyShow);
				tip = OpenWin<WinTipItem>(EM_WinType.WinEquipItemTip);
				ReqSellItemMessage sell = Sent<ReqSellItemMessage>(() => Click(tip, "m_BtnSell"));
				Assert.Equal(32, sell.itemId);
			}
			finally
			{
				UtilTip.F_CloseAllTip();
				Frames(2);
			}
		}

		// Bag: an item tip names the job its q_job_limit asks for (UtilItem.F_GetAtrLimit): the Warrior's Old Blade
		// (q_item 12, warriors) reads `Job: Warrior` for a warrior; the Mage's Blade (11, mages) the same line in red.
		[Fact]
		public void ItemTipNamesItsJobAndShowsItRedWhenTheJobDoesNotFit()
		{
			LoadShippedItems();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 5501, name = "hero", level = 120, job = 101 });
			ShippedBag(Item(35, 12, 10, 1), Item(36, 11, 9, 1));
			BagModel model = BagMgr.GetInstance().V_BagModel;
			try
			{
				UtilTip.F_ShowTip(model.F_GetPackItem(35L), EM_ItemTipType.ItemOnlyShow);
				WinTipItem tip = OpenWin<WinTipItem>(EM_WinType.WinEquipItemTip);
				Assert.Equal("Job: Warrior", Text(tip, "m_Head/m_limit"));
				UtilTip.F_CloseAllTip();
				Frames(2);

				UtilTip.F_ShowTip(model.F_GetPackItem(36L), EM_ItemTipType.ItemOnlyShow);
				tip = OpenWin<WinTipItem>(EM_WinType.WinEquipItemTip);
				Assert.Equal("[ff0000]Job: Wizard[-]", Text(tip, "m_Head/m_limit"));
			}
			finally
			{
				UtilTip.F_CloseAllTip();
				Frames(2);
				ShippedBag();
			}
		}

		// Bag: wearing (106101) moves the sword to the player's main hand; taking it off (106102) empties the slot.
		[Fact]
		public void WearAndTakeOffFromServerFollowInTheWornEquipment()
		{
			LoadShippedItems();
			ShippedBag(Item(33, 3, 3, 1));
			UserModel user = BattleMgr.GetInstance().V_UserModel;
			List<object> changed = new List<object>();
			Notifier.StandardDelegate onChange = args => changed.Add(args.Length > 0 ? args[0] : null);
			user.AddEventHandlerEx(EM_PlayerEvent.EquInfoChange, onChange);
			try
			{
				WearEquipItemMessage wear = new WearEquipItemMessage();
				wear.equip = new EquipInfo { itemId = 33, itemModelId = 3 };
				wear.posite = (int)EM_EquWearType.MainHand;
				Deliver(wear);
				Assert.Equal(33, user.GetAllEquips()[EM_EquWearType.MainHand].V_ID);
				Assert.Equal("Short Sword", user.F_GetEquipItemByID(33).V_Cfg.q_name);

				// Taking off another id leaves the slot as it is.
				Deliver(new UnwearEquipItemMessage { itemId = 99, gridId = 3, pos = (byte)EM_EquWearType.MainHand });
				Assert.True(user.GetAllEquips().ContainsKey(EM_EquWearType.MainHand));
				Deliver(new UnwearEquipItemMessage { itemId = 33, gridId = 3, pos = (byte)EM_EquWearType.MainHand });
				Assert.False(user.GetAllEquips().ContainsKey(EM_EquWearType.MainHand));
				Assert.Contains((int)EM_EquWearType.MainHand, changed);
			}
			finally
			{
				user.RemoveEventHandleEx(EM_PlayerEvent.EquInfoChange, onChange);
			}
		}

		// Bag: the wear and take-off buttons send WearEquip 106201 (the item's part) and UnwearEquip 106202;
		// the Feather Wing (q_type 20, a wing) is worn as the sword is, on the wing's part.
		[Fact]
		public void EquipTipWearsAndWornTipTakesOff()
		{
			LoadShippedItems();
			Scene();
			ShippedBag(Item(34, 3, 3, 1), Item(39, 5, 4, 1));
			try
			{
				UtilTip.F_ShowTip(BagMgr.GetInstance().V_BagModel.F_GetPackItem(34L), EM_ItemTipType.EquipShow);
				WinTipItem tip = OpenWin<WinTipItem>(EM_WinType.WinEquipItemTip);
				Assert.False(tip.transform.Find("m_BtnUse").gameObject.activeSelf);
				WearEquipMessage wear = Sent<WearEquipMessage>(() => Click(tip, "m_BtnWear"));
				Assert.Equal(34, wear.itemId);
				Assert.Equal((byte)EM_EquWearType.MainHand, wear.pos);
				Frames(2);

				UtilTip.F_ShowTip(BagMgr.GetInstance().V_BagModel.F_GetPackItem(39L), EM_ItemTipType.EquipShow);
				tip = OpenWin<WinTipItem>(EM_WinType.WinEquipItemTip);
				Assert.False(tip.transform.Find("m_BtnUse").gameObject.activeSelf);
				wear = Sent<WearEquipMessage>(() => Click(tip, "m_BtnWear"));
				Assert.Equal((39L, (byte)EM_EquWearType.Wing), (wear.itemId, wear.pos));
				Frames(2);

				CEquipItem worn = new CEquipItem(new EquipInfo { itemId = 34, itemModelId = 3 });
				UtilTip.F_ShowTip(worn, EM_ItemTipType.FromBagEquip, true, true);
				tip = OpenWin<WinTipItem>(EM_WinType.WinEquipItemTip);
				Assert.False(tip.transform.Find("m_BtnSell").gameObject.activeSelf);
				UnwearEquipMessage off = Sent<UnwearEquipMessage>(() => Click(tip, "m_BtnTakeOff"));
				Assert.Equal(34, off.itemId);
			}
			finally
			{
				UtilTip.F_CloseAllTip();
				Frames(2);
			}
		}

		// Warehouse: a store item's tip (TakeOut, its cell) takes it out (ReqStoreToBag with the store cell).
		[Fact]
		public void StoreItemTipTakesTheItemOut()
		{
			LoadShippedItems();
			Scene();
			Deliver(new ResStoreItemInfosMessage { cellnum = 20, items = new List<ItemInfo> { Item(38, 2, 7, 3) } });
			CItemBase stored = BagMgr.GetInstance().V_StoreModel.V_StoreItems[7];
			try
			{
				UtilTip.F_ShowTip(stored, EM_ItemTipType.TakeOut, 7);
				WinTipItem tip = OpenWin<WinTipItem>(EM_WinType.WinEquipItemTip);
				Assert.False(tip.transform.Find("m_BtnSell").gameObject.activeSelf);
				ReqStoreToBagMessage take = Sent<ReqStoreToBagMessage>(() => Click(tip, "m_BtnTakeOut"));
				Assert.Equal(7, take.storeCellId);
			}
			finally
			{
				UtilTip.F_CloseAllTip();
				Frames(2);
			}
		}

		// Bag: a split must leave at least one piece, so a split of the whole stack sends nothing.
		[Fact]
		public void SplitOfTheWholeStackIsNotSent()
		{
			LoadShippedItems();
			ShippedBag(Item(35, 2, 2, 3));
			ReqSplitGoodsMessage split = Sent<ReqSplitGoodsMessage>(() =>
			{
				BagMgr.GetInstance().V_BagpackNetLogic.F_RequestSplitItem(35, 3);
				BagMgr.GetInstance().V_BagpackNetLogic.F_RequestSplitItem(35, 0);
				BagMgr.GetInstance().V_BagpackNetLogic.F_RequestSplitItem(35, 2);
			});
			Assert.Equal(2, split.num);
		}

		// Bag: an opened cell (104110) raises the cell count only when the server reports success.
		[Fact]
		public void OpenCellResultCountsOnlyOnSuccess()
		{
			LoadShippedItems();
			ShippedBag();
			BagModel model = BagMgr.GetInstance().V_BagModel;
			Deliver(new ResOpenCellResultMessage { cellId = 27, isSuccess = 0 });
			Assert.Equal(25, model.F_GetCellNum());
			Deliver(new ResOpenCellResultMessage { cellId = 27, isSuccess = 1 });
			Assert.Equal(27, model.F_GetCellNum());
		}

		// Bag: cell views get the cell first, for an added, changed and removed item.
		[Fact]
		public void BagCellEventsNameTheCell()
		{
			LoadShippedItems();
			ShippedBag(Item(36, 1, 1, 5));
			BagModel model = BagMgr.GetInstance().V_BagModel;
			List<object> cells = new List<object>();
			Notifier.StandardDelegate onCell = args => cells.Add(args[0]);
			model.AddEventHandlerEx(EM_BagEventType.AddBagItem2, onCell);
			model.AddEventHandlerEx(EM_BagEventType.ChangeBagItem2, onCell);
			model.AddEventHandlerEx(EM_BagEventType.RemoveBagItem2, onCell);
			try
			{
				Deliver(new ResItemAddMessage { item = Item(37, 2, 4, 1) });
				Deliver(new ResItemChangeMessage { item = Item(36, 1, 1, 3) });
				Deliver(new ResItemRemoveMessage { itemId = 37 });
			}
			finally
			{
				model.RemoveEventHandleEx(EM_BagEventType.AddBagItem2, onCell);
				model.RemoveEventHandleEx(EM_BagEventType.ChangeBagItem2, onCell);
				model.RemoveEventHandleEx(EM_BagEventType.RemoveBagItem2, onCell);
			}
			Assert.Equal(new object[] { 4, 1, 4 }, cells.ToArray());
			Assert.Equal(3, model.F_GetPackItem(36L).V_Num);
		}

		// Auction: a listing's detail (740007, someone else's) opens the buy tip; its buy button is refused
		// above the gold (the buy-gold alert instead) and otherwise buys one piece (ReqMarketingBuy 740201).
		[Fact]
		public void AuctionBuyTipChecksTheGoldAndBuys()
		{
			LoadShippedItems();
			Scene();
			BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.GOLD, 100);
			try
			{
				ReqMarketingBuyMessage buy = Sent<ReqMarketingBuyMessage>(() =>
				{
					Deliver(new ResMarketingQueryDetailMessage { param = 0, detail = Listing(8801, 120) });
					WinTipItem tip = OpenWin<WinTipItem>(EM_WinType.WinEquipItemTip);
					Assert.Equal(EM_ItemTipType.AuctionBuy, tip.V_TipType);
					Assert.False(tip.transform.Find("m_BtnUse").gameObject.activeSelf);
					Click(tip, "m_BtnBuy");     // 120 gold > 100: refused
					Frames(2);
					Deliver(new ResMarketingQueryDetailMessage { param = 0, detail = Listing(8802, 60) });
					Click(OpenWin<WinTipItem>(EM_WinType.WinEquipItemTip), "m_BtnBuy");
				});
				Assert.Equal(8802, buy.goodsid);
				Assert.Equal(1, buy.num);
				Assert.Equal(8802, AuctionMgr.GetInstance().V_Model.V_BugItemId);
			}
			finally
			{
				UtilTip.F_CloseAllTip();
				Frames(2);
			}
		}

		/// <summary>A listing of four Mana Potions by another player.</summary>
		private static MarketingCellInfoBean Listing(long pId, int pPrice)
		{
			return new MarketingCellInfoBean { itemId = pId, roleId = 424242, playerName = "seller", unitprice = pPrice / 4, price = pPrice, itemdata = Item(pId, 2, 0, 4) };
		}

		// Flash sale: the window's tab opens the sale page, which asks for the goods list (ReqMSGoodsList 741001); the answer (741101) fills its rows.
		[Fact]
		public void FlashSaleListRequestAndAnswerFillThePanel()
		{
			LoadShippedItems();
			Scene();
			MU.UI.activity.WinFlashSale win = null;
			MU.UI.activity.PanelFlashSale panel = null;
			// The window's tab grid opens the sale page once the window's slide-in ends; the page then
			// finds its window, registers with it and asks for the goods (the sent frame is waited for).
			Sent<ReqMSGoodsListMessage>(() =>
			{
				win = OpenWin<MU.UI.activity.WinFlashSale>(EM_WinType.WinFlashSale);
				for (int i = 0; i < 100 && panel == null; i++)
				{
					Thread.Sleep(30);
					Frames(1);
					panel = win.GetComponentInChildren<MU.UI.activity.PanelFlashSale>();
				}
			});
			try
			{
				Assert.NotNull(panel);
				ResMSGoodsListMessage list = new ResMSGoodsListMessage();
				list.leftSeconds = 60;
				list.goods.Add(new GoodsItemInfo { id = 7, goods = "1,0,0,0,2", price = 100, realPrice = 50, buyLimit = 3, pos = 1 });
				Deliver(list);
				MU.UI.activity.FlashSaleItem row = panel.transform.Find("m_Grid").GetComponentInChildren<MU.UI.activity.FlashSaleItem>();
				Assert.NotNull(row);
				Assert.Equal("[fffffe]Apple[-]", row.transform.Find("m_NameLabel").GetComponent<UILabel>().text);
				Assert.Equal("50", row.transform.Find("m_RealPriceLabel").GetComponent<UILabel>().text);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinFlashSale);
				Frames(2);
			}
		}

		// The next flash sale's preview (WinNextFlashSalePreview, 741004 -> 741101 marked preview) shows its good as its one row:
		// the row template it copies (m_ItemPrefab) stays hidden.
		[Fact]
		public void FlashSalePreviewShowsOneRowPerGood()
		{
			LoadShippedItems();
			Scene();
			MU.UI.activity.WinNextFlashSalePreview win = null;
			Sent<ReqPreviewMSGoodsListMessage>(() => win = OpenWin<MU.UI.activity.WinNextFlashSalePreview>(EM_WinType.WinNextFlashSalePreview));
			try
			{
				ResMSGoodsListMessage list = new ResMSGoodsListMessage { preview = true, refreshSeconds = 600 };
				list.goods.Add(new GoodsItemInfo { id = 8, goods = "2,0,0,0,1", price = 80, realPrice = 40, buyLimit = 2, pos = 1 });
				Deliver(list);
				MU.UI.activity.FlashSaleItem[] rows = win.GetComponentsInChildren<MU.UI.activity.FlashSaleItem>();
				Assert.Single(rows);
				Assert.Equal("[fffffe]Mana Potion[-]", rows[0].transform.Find("m_NameLabel").GetComponent<UILabel>().text);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinNextFlashSalePreview);
				Frames(2);
			}
		}

		// Compound: the server's compound result (103894) reaches the open compound window; only success plays the sound.
		[Fact]
		public void CompoundResultReachesTheCompoundWindow()
		{
			LoadShippedItems();
			Scene();
			CompoundMgr.GetInstance();
			OpenWin<MU.UI.Compound.WinCompound>(EM_WinType.WinCompound);
			List<object> sounds = new List<object>();
			Notifier.StandardDelegate onSound = args => sounds.Add(args[0]);
			EventMgr.GetInstance().AddEventHandler(EM_EventType.PlaySound.ToString(), onSound);
			try
			{
				Deliver(new ResComposeItemToClientMessage { result = 0 });
				Assert.Empty(sounds);
				Deliver(new ResComposeItemToClientMessage { result = 1 });
				Assert.Equal(new object[] { EM_EventSoundType.CommomComplete }, sounds.ToArray());
			}
			finally
			{
				EventMgr.GetInstance().RemoveEventHandler(EM_EventType.PlaySound.ToString(), onSound);
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinCompound);
				Frames(2);
			}
		}

		// Equipment making: a tap on the strengthen button sends ReqStrengItem (130201, one try), holding it
		// sends the tries that fill the bar at once; the answer (130101) raises the worn sword's level on the panel.
		[Fact]
		public void StrengthenTapSendsOneTryAndTheAnswerRaisesTheLevel()
		{
			LoadShippedItems();
			Scene();
			ShippedBag(Item(1, 1, 1, 5));
			Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = 35, itemModelId = 3 }, posite = (int)EM_EquWearType.MainHand });
			MU.UI.EquipMake.WinEquipMake win = OpenWin<MU.UI.EquipMake.WinEquipMake>(EM_WinType.WinEquipMake);
			try
			{
				MU.UI.EquipMake.PanelEquipStrength panel = null;
				for (int i = 0; i < 30 && (panel == null || Time.time < 0.5f); i++)
				{
					Thread.Sleep(30);
					Frames(1);
					panel = win.GetComponentInChildren<MU.UI.EquipMake.PanelEquipStrength>();
				}
				Assert.NotNull(panel);
				Assert.Equal("0", panel.transform.Find("m_NotFullPanel/m_CurLvLabel").GetComponent<UILabel>().text);
				GameObject btn = panel.transform.Find("m_StrengthBtn").gameObject;
				ReqStrengItemToServerMessage req = Sent<ReqStrengItemToServerMessage>(() =>
				{
					UICamera.Notify(btn, "OnPress", true);
					UICamera.Notify(btn, "OnPress", false);
				});
				Assert.Equal(35, req.itemid);
				Assert.Equal(1, req.num);

				// Held down (a frame later), the tries are counted (one Apple each) until they fill the bar
				// (30 at 10 a try) and go out together in one request.
				Thread.Sleep(50);
				Frames(1);
				ReqStrengItemToServerMessage held = Sent<ReqStrengItemToServerMessage>(() =>
				{
					UICamera.Notify(btn, "OnPress", true);
					for (int i = 0; i < 60; i++)
					{
						Thread.Sleep(20);
						Frames(1);
						// GameEnter's Update drives the timers.
						Core.Timer.TimerHeap.Tick();
					}
				});
				UICamera.Notify(btn, "OnPress", false);
				Assert.Equal(35, held.itemid);
				Assert.Equal(3, held.num);

				Deliver(new ResStrengItemToClientMessage { equipInfo = new EquipInfo { itemId = 35, itemModelId = 3, itemLevel = 1 } });
				Assert.Equal(1, BattleMgr.GetInstance().V_UserModel.F_GetEquipItemByID(35).V_StrengLv);
				Assert.Equal("1", panel.transform.Find("m_NotFullPanel/m_CurLvLabel").GetComponent<UILabel>().text);
				Assert.Equal("2", panel.transform.Find("m_NotFullPanel/m_NextLvLabel").GetComponent<UILabel>().text);
				// The row's name carries the level inside its quality colour tag.
				Assert.Equal("[fffffe]Short Sword+1[-]", panel.GetComponentInChildren<EquipMakeItemView>().transform.Find("m_NameLabel").GetComponent<UILabel>().text);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinEquipMake);
				Frames(2);
			}
		}

		// Equipment making: with two worn swords and auto-strengthen on, a try counted for the first sword (10/30,
		// not yet sent) goes out for that sword (130201: its id, one try) when the second sword's row is touched.
		[Fact]
		public void AutoStrengthenTriesCountedGoOutForTheirItemWhenAnotherIsPicked()
		{
			LoadShippedItems();
			Scene();
			ShippedBag(Item(1, 1, 1, 5));
			Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = 35, itemModelId = 3 }, posite = (int)EM_EquWearType.MainHand });
			Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = 36, itemModelId = 3 }, posite = (int)EM_EquWearType.SecondHand });
			MU.UI.EquipMake.WinEquipMake win = OpenWin<MU.UI.EquipMake.WinEquipMake>(EM_WinType.WinEquipMake);
			try
			{
				MU.UI.EquipMake.PanelEquipStrength panel = null;
				Until(() => (panel = win.GetComponentInChildren<MU.UI.EquipMake.PanelEquipStrength>()) != null && panel.GetComponentsInChildren<EquipMakeItemView>().Length == 2);
				EquipMakeItemView first = Array.Find(panel.GetComponentsInChildren<EquipMakeItemView>(), r => r.V_Item.V_ID == 35);
				EquipMakeItemView second = Array.Find(panel.GetComponentsInChildren<EquipMakeItemView>(), r => r.V_Item.V_ID == 36);
				UICamera.Notify(first.gameObject, "OnClick", null);
				Click(panel, "m_AutoStrengthTog");
				Until(() => panel.transform.Find("m_BlessLabel").GetComponent<UILabel>().text == "10/30");
				Assert.Equal("10/30", panel.transform.Find("m_BlessLabel").GetComponent<UILabel>().text);
				ReqStrengItemToServerMessage req = Sent<ReqStrengItemToServerMessage>(() => UICamera.Notify(second.gameObject, "OnClick", null));
				Assert.Equal(35, req.itemid);
				Assert.Equal(1, req.num);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinEquipMake);
				Frames(2);
				Deliver(new UnwearEquipItemMessage { itemId = 36, gridId = 9, pos = (byte)EM_EquWearType.SecondHand });
			}
		}
		#endregion
	}
}
