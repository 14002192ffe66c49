using System;
using Core.Panel;
using MU.Common;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Soul;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Jobs that read the data the project ships in Assets: the windows opened through
	/// UIManager with the shipped tables and localization, as the host shows them.
	/// </summary>
	public class ShippedDataJobTests
	{

		// The soul equipment page with a worn piece of a stage (the shipped Guard Helm: stage 4, worn
		// in the helmet slot, kind 4) reads that stage's seven rows of q_soul_equip: with no stars yet
		// it shows the stage in its title and lists the stage's bonuses (from row 22 on). The filled slot
		// shows its take-off button and stage line (`Stage 4 0 stars`), not its add button; the empty
		// weapon slot its add button alone (SoulEquipItem).
		[Fact]
		public void SoulPageOfAStagedHelmShowsItsStageAndItsBonuses()
		{
			LoadTables(Shipped("q_item"), Shipped("q_soul_equip"), Shipped("q_systemmessage"));
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			if (DBMgr.GetInstance().V_SoulEquipConfigDB.F_GetSoulEquip().Count == 0)
			{
				DBMgr.GetInstance().V_SoulEquipConfigDB.F_InitConfigInfo();
			}
			EnterAs(9801);
			ResGetSoulEquipDataMessage msg = new ResGetSoulEquipDataMessage();
			SoulEquipLabelInfo page = new SoulEquipLabelInfo { labelIndex = 0 };
			page.equips.Add(new EquipInfo { itemId = 81, itemModelId = 4 });
			msg.labelsInfo.Add(page);
			msg.labelsInfo.Add(new SoulEquipLabelInfo { labelIndex = 1 });
			Deliver(msg);

			// As the main UI's soul equipment button opens it (MainUIBtns.F_ShowSoulEquip).
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinSoulEquip, false, w => (w as WinSoulEquip).F_ShowIndexTab((int)EM_SoulEquipTap.SoulEquipType));
			Frames(12);
			BaseWindow win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSoulEquip);
			Assert.NotNull(win);
			try
			{
				PanelSoulEquip panel = win.GetComponentInChildren<PanelSoulEquip>(true);
				// The tab opens once the window's open effect has played.
				DateTime end = DateTime.Now.AddSeconds(3);
				while (!(panel.V_Isloaded && panel.gameObject.activeInHierarchy) && DateTime.Now < end)
				{
					Frames(1);
					System.Threading.Thread.Sleep(10);
				}
				Frames(3);
				Assert.Equal("Guard Helm", Text(panel, "soulEquipItemList/4/m_NameLabel"));
				Func<string, bool> shows = path => panel.transform.Find(path).gameObject.activeInHierarchy;
				Assert.True(shows("soulEquipItemList/4/m_btn_Remove") && shows("soulEquipItemList/4/m_txt_stageAndStar"));
				Assert.Equal("Stage 4 0 stars", Text(panel, "soulEquipItemList/4/m_txt_stageAndStar"));
				Assert.False(shows("soulEquipItemList/4/m_btn_Add"));
				Assert.True(shows("soulEquipItemList/1/m_btn_Add"));
				Assert.False(shows("soulEquipItemList/1/m_btn_Remove") || shows("soulEquipItemList/1/m_txt_stageAndStar"));
				Assert.StartsWith("Stage 四", Text(panel, "m_txt_detailTitle"));
				SoulEquipAtributeShow[] rows = panel.GetComponentsInChildren<SoulEquipAtributeShow>();
				Assert.Equal(7, rows.Length);
				Assert.Equal(22, rows[0].V_CurSoulEquip.q_id);
				Assert.Equal("[999999]Stage 四 [-]", rows[0].transform.Find("m_txt_attributeStage").GetComponent<UILabel>().text);

				// The Guard Blade worn with 10 stars reaches row 22; taken off, row 22 is listed again and no row stays green.
				EquipInfo blade = new EquipInfo { itemId = 82, itemModelId = 8 };
				blade.itemAttributes.Add(new EquipAttribute { attributeType = 1, param = 10 });
				Deliver(new ResWearSoulEquipMessage { label = 0, equip = blade });
				Assert.Equal("[1eff00]10 stars[-]", Text(panel, "m_CurAttribute/m_txt_attributeTotalStar"));
				Deliver(new ResUnloadSoulEquipMessage { label = 0, kind = 1 });
				Assert.Equal(22, panel.GetComponentsInChildren<SoulEquipAtributeShow>()[0].V_CurSoulEquip.q_id);
				Assert.DoesNotContain(panel.transform.Find("m_parent").GetComponentsInChildren<UILabel>(), l => l.text.StartsWith("[1eff00]"));
				// The add button of a kind the bag lacks (the off hand, 2) shows q_systemmessage 143001.
				UICamera.Notify(panel.transform.Find("soulEquipItemList/2/m_btn_Add").gameObject, "OnClick", null);
				Assert.True(Shown("You have no equipment of that part in the bag"));
				// With the blade in the bag and a Short Sword worn on the body, slot 1's add
				// button lists the bag's blade only, its row template hidden.
				Deliver(new ResItemInfosMessage { cellNum = 25, items = { new ItemInfo { itemId = 82, itemModelId = 8, num = 1, gridId = 1 } } });
				Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = 83, itemModelId = 3 }, posite = 1 });
				Click(panel, "soulEquipItemList/1/m_btn_Add");
				WinSoulEquipSelect select = WaitFor<WinSoulEquipSelect>(EM_WinType.WinSoulEquipSelect);
				Assert.Equal("Guard Blade", Text(Assert.Single(select.GetComponentsInChildren<SoulEquipSelectItem>()), "m_NameLabel"));
			}
			finally
			{
				Close(EM_WinType.WinSoulEquipSelect);
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinSoulEquip);
				Frames(2);
			}
		}

		// The wardrobe opened on the armor outfits lists the shipped q_fashion_attribute rows the
		// player's job can wear, by their items' names, the higher quality first.
		[Fact]
		public void WardrobeListsTheShippedArmorOutfits()
		{
			LoadTables(Shipped("q_item"), Shipped("q_fashion_attribute"), Shipped("q_fashion_wardrobe"), Shipped("q_systemsetting"), Shipped("q_system_screen"));
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			UtilItem.InitUtilItemData();
			DBMgr.GetInstance().V_FashionAttributeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FashionAttributeDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_FashionWardrobeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FashionWardrobeDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			EnterAs(9802);
			// A new wardrobe: no outfit active or worn (the list puts those first).
			Deliver(new ResFashionDataMessage { wardrobeLevel = 1 });

			FashionMgr.GetInstance().Model.StorageType = EM_EquWearType.Armor;
			UIManager.GetInstance().F_ShowWin(EM_WinType.FashionStorage);
			Frames(12);
			BaseWindow win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.FashionStorage);
			Assert.NotNull(win);
			try
			{
				Assert.Equal("Azure Robe", Text(win, "m_scrollList/m_Grid/00000/m_ItemObj(Clone)/_labelName"));
				Assert.Equal("Crimson Robe", Text(win, "m_scrollList/m_Grid/00001/m_ItemObj(Clone)/_labelName"));
				Assert.False(win.transform.Find("m_cannotSearch").gameObject.activeSelf);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.FashionStorage);
				Frames(2);
			}
		}

		// The main UI's Christmas button opens the web page of q_global 2502 through the SDK's
		// web view, whose call the Android stand-in logs with the address.
		[Fact]
		public void TheMainUIsChristmasButtonOpensItsPageInTheWebView()
		{
			LoadTables(Shipped("q_global"), Shipped("q_item"));
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			EnterAs(9803);
			MU.UI.MainUIView main = Open<MU.UI.MainUIView>(EM_WinType.MainUIView);
			System.IO.TextWriter console = Console.Out;
			System.IO.StringWriter log = new System.IO.StringWriter();
			try
			{
				Console.SetOut(log);
				Click(main, "m_PanelActivityIcon/m_BtnChristmasEntrance");
				Console.SetOut(console);
				Assert.Contains("Android plugin call: SDKOpenQQVip(http://127.0.0.1:9101/christmas.html)", log.ToString());
			}
			finally
			{
				Console.SetOut(console);
				Close(EM_WinType.MainUIView);
			}
		}

		// A system tip (as the windows' refusals show it) is one line, a copy of the tip's line
		// template, which stays hidden beside it.
		[Fact]
		public void ASystemTipShowsOneLineBesideItsHiddenTemplate()
		{
			EnterAs(9804);
			UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
			Frames(2);
			try
			{
				UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { "No guild boss challenges are left this week" }, false, true);
				Assert.True(Shown("No guild boss challenges are left this week"));
				BaseTips tips = UIManager.GetInstance().F_GetTipsByType(EM_TipsType.SystemTips);
				Assert.Equal("No guild boss challenges are left this week", Text(Assert.Single(tips.GetComponentsInChildren<MU.UI.SystemTip.SystemTipsItem1>()), "m_Text"));
			}
			finally
			{
				UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
				Frames(2);
			}
		}
	}
}
