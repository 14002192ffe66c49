using System;
using System.IO;
using System.Threading;
using Core.Panel;
using MU.Bag;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.EquipMake;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Items and trade, the jobs of scenarios/items-wingrefine.txt and items-split.txt: the equip-make
	/// window's wing refine tab and the bag's split window, through their prefabs as the host shows them.
	/// </summary>
	public partial class ItemsTests
	{
		/// <summary>The shipped tables the equip-make tabs read: items, strengthen and wing refine rows, system messages.</summary>
		private static void LoadMakeTables()
		{
			string tables = Path.Combine(Path.GetTempPath(), "itemsmake-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(tables);
			try
			{
				foreach (string table in new[] { "q_item", "q_item_strength", "q_wing_refine", "q_equip_promote", "q_suit_new", "q_refine_attr", "q_global", "q_systemmessage" })
				{
					File.Copy(Path.Combine(Application.dataPath, "Config", table + ".txt"), Path.Combine(tables, table + ".txt"));
				}
				string file = Path.Combine(tables, "cfg.bytes");
				ConfigPacker.Pack(tables, file);
				bool loaded = false;
				CfgManager.GetInstance().loadCfg(file, () => loaded = true);
				Assert.True(loaded);
				DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
				DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
				DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			}
			finally
			{
				Directory.Delete(tables, true);
			}
			BattleMgr.GetInstance().F_InitScenceMgr();
		}

		/// <summary>A touch on the tab's toggle once the window's open effect has finished; waits for its panel.</summary>
		private static T OpenTab<T>(BaseWindow pWin, string pTab) where T : Component
		{
			string tab = "m_TabBtnList/m_AllTabBtn/" + pTab;
			// The tabs answer once the window's open effect has finished.
			for (int i = 0; i < 60 && !pWin.V_IsEffectFinish; i++)
			{
				Thread.Sleep(30);
				Frames(1);
			}
			Assert.True(pWin.V_IsEffectFinish);
			Click(pWin, tab + "/TabBtn");
			T panel = null;
			for (int i = 0; i < 30 && panel == null; i++)
			{
				Frames(1);
				Transform obj = pWin.transform.Find(tab + "/TabPanelObj");
				panel = obj != null && obj.gameObject.activeInHierarchy ? obj.GetComponent<T>() : null;
			}
			Assert.NotNull(panel);
			return panel;
		}

		private static string Text(Component pRoot, string pChild)
		{
			Transform t = pRoot.transform.Find(pChild);
			Assert.NotNull(t);
			return t.GetComponent<UILabel>().text;
		}

		// Equipment making, wing refine: the tab shows the worn wing's refine value and its material
		// (3 Mana Potions of the q_wing_refine row); the refine button sends ReqWingRefine (736010) for
		// the wing; the answer (736120) raises the value. With the potions spent, the button refuses
		// with system message Normal_RefineWing3 and sends nothing.
		[Fact]
		public void WingRefineSendsTheWornWingAndRefusesWithoutTheMaterial()
		{
			LoadMakeTables();
			Scene();
			ShippedBag(Item(37, 2, 2, 3));
			Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = 36, itemModelId = 5, refineHp = 200 }, posite = (int)EM_EquWearType.Wing });
			WinEquipMake win = OpenWin<WinEquipMake>(EM_WinType.WinEquipMake);
			try
			{
				PanelWingRefine panel = OpenTab<PanelWingRefine>(win, "WingRefine");
				Assert.Equal("20%", Text(panel, "m_InfoObj/m_RefineValLabel"));
				Assert.Equal("3/3", Text(panel, "m_CastItems/Cast1/m_NumLabel"));

				ReqWingRefineMessage req = Sent<ReqWingRefineMessage>(() => Click(panel, "m_RefineBtn"));
				Assert.Equal(36, req.equipId);
				Deliver(new ResItemRemoveMessage { itemId = 37 });
				Deliver(new ResWingRefineMessage { equipInfo = new EquipInfo { itemId = 36, itemModelId = 5, refineHp = 300 } });
				Assert.Equal("30%", Text(panel, "m_InfoObj/m_RefineValLabel"));
				Assert.Equal("[ff0000]0[-]/3", Text(panel, "m_CastItems/Cast1/m_NumLabel"));

				string refusal = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig((int)ESystemMessageType.Normal_RefineWing3).q_system_message;
				Click(panel, "m_RefineBtn");
				Frames(12);
				Assert.Contains(UnityEngine.Object.FindObjectsOfType<UILabel>(), l => l.text == refusal);
			}
			finally
			{
				// The window reopens on the tab shown last: back to the first (strengthen) tab.
				win.F_ShowIndexTab(0);
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinEquipMake);
				// Its part empty again: the tabs select the worn equipment they list first.
				TakeOff(36, EM_EquWearType.Wing);
				Frames(2);
			}
		}

		// Equipment making, purify: the tab selects the worn sword and shows its first track's next
		// level (75.5% for 2 Apples, +2.5%); the purify button sends ReqEquipPromote (130216) for the
		// sword's first track; the sword worn again at level 1 (106101) shows level 2's rate and cost
		// (4 Apples). With 3 Apples the button refuses: the Apple's where-to-get tip opens, nothing is sent.
		[Fact]
		public void PurifySendsTheSelectedTrackAndRefusesWithoutTheMaterial()
		{
			LoadMakeTables();
			Scene();
			ShippedBag(Item(39, 1, 1, 5));
			Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = 40, itemModelId = 3 }, posite = (int)EM_EquWearType.MainHand });
			WinEquipMake win = OpenWin<WinEquipMake>(EM_WinType.WinEquipMake);
			try
			{
				PanelEquipPurify panel = OpenTab<PanelEquipPurify>(win, "Purify");
				for (int i = 0; i < 30 && Text(panel, "m_SuccessLabel1") != "75.5%"; i++)
				{
					Thread.Sleep(10);
					Frames(1);
				}
				Assert.Equal("75.5%", Text(panel, "m_SuccessLabel1"));
				Assert.Equal("+2.5%", Text(panel, "m_AttrVal1"));
				Assert.Equal("Base attributes", Text(panel, "m_AttrNameLabel1"));
				Assert.Equal("5/2", Text(panel, "m_CastItem1/m_NumLabel"));

				ReqEquipPromoteMessage req = Sent<ReqEquipPromoteMessage>(() => Click(panel, "m_PurifyBtn"));
				Assert.Equal(40, req.equipId);
				Assert.Equal((byte)EM_EquipPurifyType.ShenBing, req.type);
				Assert.Equal(0, req.useDiamond);
				Deliver(new ResItemChangeMessage { item = Item(39, 1, 1, 3) });
				Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = 40, itemModelId = 3, promoteDivine = 1 }, posite = (int)EM_EquWearType.MainHand });
				Deliver(new ResEquipPromoteMessage { equipId = 40, type = 1, result = 1 });
				Assert.Equal("50%", Text(panel, "m_SuccessLabel1"));
				Assert.Equal("2.5%", Text(panel, "m_LastAttrVal1"));
				Assert.Equal("[ff0000]3[-]/4", Text(panel, "m_CastItem1/m_NumLabel"));

				Click(panel, "m_PurifyBtn");
				MU.UI.Tip.WinTipItem tip = OpenWin<MU.UI.Tip.WinTipItem>(EM_WinType.WinEquipItemTip);
				Assert.Contains(tip.GetComponentsInChildren<UILabel>(), l => l.text.Contains("Apple"));
			}
			finally
			{
				MU.UI.UtilTip.F_CloseAllTip();
				win.F_ShowIndexTab(0);
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinEquipMake);
				// Its part empty again: the tabs select the worn equipment they list first.
				TakeOff(40, EM_EquWearType.MainHand);
				Frames(2);
			}
		}

		// Equipment making, suit: the tab lists the worn Knight Mail (quality 5, one rare star, as
		// global 691 allows) with the first Knight Set step's cost (2 Apples); the forge button sends
		// ReqforgeNewSuit (600001) for the mail as an epic suit; the mail worn again in the set (106101)
		// and the result (600021) show the next step's extra cost (4 Apples) and the step in the mail's name
		// (Epic Knight Mail (stage 1)). With 3 Apples the button refuses: the Apple's where-to-get tip opens.
		[Fact]
		public void SuitForgeSendsTheMailAndRefusesWithoutTheMaterial()
		{
			LoadMakeTables();
			Scene();
			ShippedBag(Item(41, 1, 1, 5));
			EquipInfo mail = new EquipInfo { itemId = 42, itemModelId = 6 };
			mail.itemAttributes.Add(new EquipAttribute { attributeType = 1, attributeValue = 10 });
			Deliver(new WearEquipItemMessage { equip = mail, posite = (int)EM_EquWearType.Armor });
			WinEquipMake win = OpenWin<WinEquipMake>(EM_WinType.WinEquipMake);
			try
			{
				PanelEquipSuit panel = OpenTab<PanelEquipSuit>(win, "Suit");
				for (int i = 0; i < 30 && Text(panel, "m_CastItems/Cast1/m_NumLabel") != "5/2"; i++)
				{
					Thread.Sleep(10);
					Frames(1);
				}
				Assert.Equal("5/2", Text(panel, "m_CastItems/Cast1/m_NumLabel"));
				Assert.Contains("Knight Mail", Text(panel, "m_NameLabel"));

				ReqforgeNewSuit req = Sent<ReqforgeNewSuit>(() => Click(panel, "m_SuitBtn"));
				Assert.Equal(42, req.equipId);
				Assert.Equal((int)EM_EquipSuitType.BaseSuit, req.type);
				Deliver(new ResItemChangeMessage { item = Item(41, 1, 1, 3) });
				EquipInfo forged = new EquipInfo { itemId = 42, itemModelId = 6, newSuitEpicId = 101 };
				forged.itemAttributes.Add(new EquipAttribute { attributeType = 1, attributeValue = 10 });
				Deliver(new WearEquipItemMessage { equip = forged, posite = (int)EM_EquWearType.Armor });
				Deliver(new ResForgeNewSuit { equipId = 42 });
				// The panel shows the new step once the forge effect has played (global 736: 0.5 s).
				for (int i = 0; i < 60 && Text(panel, "m_CastItems/Cast1/m_NumLabel") != "[ff0000]3[-]/4"; i++)
				{
					Thread.Sleep(20);
					Frames(1);
				}
				Assert.Equal("[ff0000]3[-]/4", Text(panel, "m_CastItems/Cast1/m_NumLabel"));
				Assert.Equal("[ff0000]Epic Knight Mail (stage 1)[-]", Text(panel, "m_NameLabel"));

				Click(panel, "m_SuitBtn");
				MU.UI.Tip.WinTipItem tip = OpenWin<MU.UI.Tip.WinTipItem>(EM_WinType.WinEquipItemTip);
				Assert.Contains(tip.GetComponentsInChildren<UILabel>(), l => l.text.Contains("Apple"));
			}
			finally
			{
				MU.UI.UtilTip.F_CloseAllTip();
				win.F_ShowIndexTab(0);
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinEquipMake);
				// Its part empty again: the tabs select the worn equipment they list first.
				TakeOff(42, EM_EquWearType.Armor);
				Frames(2);
			}
		}

		// Equipment making, refine: with the main hand open for refining (ResNewRefineInfo 600292),
		// the tab lists the worn sword with its material (3 Apples, global 9378) and its first refine
		// property not yet rolled; the refine button sends ReqNewRefineEquip (600201) for the sword; the
		// sword worn again with its roll (106101: attribute 67 at 25%) shows the roll. With 2 Apples the
		// button refuses: the Apple's where-to-get tip opens. Another sword worn in the main hand (a new
		// equip id) takes over the part's row: no second row is made and the old sword's row goes.
		[Fact]
		public void RefineSendsTheSelectedPartAndRefusesWithoutTheMaterial()
		{
			LoadMakeTables();
			Scene();
			ShippedBag(Item(43, 1, 1, 5));
			Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = 44, itemModelId = 3 }, posite = (int)EM_EquWearType.MainHand });
			Deliver(new ResNewRefineInfo { usedFreeTime = 0, refineOpen = "1_0" });
			WinEquipMake win = OpenWin<WinEquipMake>(EM_WinType.WinEquipMake);
			try
			{
				PanelEquipRefine panel = OpenTab<PanelEquipRefine>(win, "Refine");
				Assert.Equal("5/3", Text(panel, "m_RefineMat/m_NumLabel"));
				Transform row = panel.transform.Find("m_PropertyGrid").GetChild(0);
				Assert.DoesNotContain("%", row.Find("m_Value2").GetComponent<UILabel>().text);

				ReqNewRefineEquip req = Sent<ReqNewRefineEquip>(() => Click(panel, "m_RefineBtn"));
				Assert.Equal(44, req.equipId);
				Deliver(new ResItemChangeMessage { item = Item(43, 1, 1, 2) });
				Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = 44, itemModelId = 3, newRefineInfo = "67_2500" }, posite = (int)EM_EquWearType.MainHand });
				Assert.Contains("25.00%", row.Find("m_Value2").GetComponent<UILabel>().text);
				Assert.Equal("[ff0000]2[-]/3", Text(panel, "m_RefineMat/m_NumLabel"));

				Click(panel, "m_RefineBtn");
				MU.UI.Tip.WinTipItem tip = OpenWin<MU.UI.Tip.WinTipItem>(EM_WinType.WinEquipItemTip);
				Assert.Contains(tip.GetComponentsInChildren<UILabel>(), l => l.text.Contains("Apple"));

				int rows = panel.GetComponentsInChildren<EquipRefineItem>().Length;
				Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = 45, itemModelId = 3 }, posite = (int)EM_EquWearType.MainHand });
				Frames(2);
				EquipRefineItem[] after = panel.GetComponentsInChildren<EquipRefineItem>();
				Assert.Equal(rows, after.Length);
				Assert.Contains(after, r => r.V_EquipId == 45);
				Assert.DoesNotContain(after, r => r.V_EquipId == 44);
			}
			finally
			{
				MU.UI.UtilTip.F_CloseAllTip();
				win.F_ShowIndexTab(0);
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinEquipMake);
				// Its part empty again: the tabs select the worn equipment they list first.
				TakeOff(44, EM_EquWearType.MainHand);
				TakeOff(45, EM_EquWearType.MainHand);
				Frames(2);
			}
		}

		// Equipment making, refine: the server's question whether to move the refine to the new
		// equipment (130107) asks in a two-button alert; cancel sends no exchange (600202), OK sends it
		// with the old equipment first.
		[Fact]
		public void ReplaceRefineQuestionExchangesOnlyWhenThePlayerAgrees()
		{
			LoadMakeTables();
			Scene();
			try
			{
				Deliver(new ResQueryReplaceRefineMessage { equipId1 = 44, equipId2 = 45 });
				Until(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert) != null);
				Frames(3);
				BaseAlert alert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert);
				Assert.DoesNotContain(SentIds(() => { Click(alert, "m_btn_cancel"); Frames(3); }), id => id == 600202);

				Deliver(new ResQueryReplaceRefineMessage { equipId1 = 44, equipId2 = 45 });
				Until(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert) != null);
				Frames(3);
				alert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert);
				ReqExchangeRefineAttr req = Sent<ReqExchangeRefineAttr>(() => { Click(alert, "m_btn_sure"); Frames(3); });
				Assert.Equal(44, req.oldEquipId);
				Assert.Equal(45, req.newEequipId);
			}
			finally
			{
				UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemTwoAlert);
				Frames(2);
			}
		}

		// Bag split: the tip's split button opens the split window on the stack; the slider (its
		// onChange tells the window) starts at one piece, the + button moves it up one, and OK sends
		// ReqSplitGoods (104206) with the count the window shows.
		[Fact]
		public void SplitWindowSendsTheCountItsSliderShows()
		{
			LoadShippedItems();
			Scene();
			ShippedBag(Item(38, 2, 2, 3));
			try
			{
				MU.UI.UtilTip.F_ShowTip(BagMgr.GetInstance().V_BagModel.F_GetPackItem(38L), EM_ItemTipType.ItemOnlyShow);
				MU.UI.Tip.WinTipItem tip = OpenWin<MU.UI.Tip.WinTipItem>(EM_WinType.WinEquipItemTip);
				Click(tip, "m_BtnSplit");
				MU.UI.Bag.WinSplitItem win = OpenWin<MU.UI.Bag.WinSplitItem>(EM_WinType.WinSplitItem);
				Assert.Equal("1", Text(win, "m_NumInput"));
				Click(win, "m_BtnAdd");
				Assert.Equal("2", Text(win, "m_NumInput"));
				Click(win, "m_BtnAdd");
				Assert.Equal("2", Text(win, "m_NumInput"));
				ReqSplitGoodsMessage split = Sent<ReqSplitGoodsMessage>(() => Click(win, "m_BtnOk"));
				Assert.Equal(38, split.itemId);
				Assert.Equal(2, split.num);
			}
			finally
			{
				MU.UI.UtilTip.F_CloseAllTip();
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinSplitItem);
				Frames(2);
			}
		}
	}
}
