using System.Collections.Generic;
using System.Linq;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using MU.UI.RoleInfo;
using MU.UI.rune;
using MU.UI.Totem;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.GrowthGuildSlipTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Growth windows that the game's prefabs join: the totem page's equip window and its
	/// add-count window, the talisman page's rule, pill and resolve windows, the diamond skill tip, the
	/// title kinds, the outfit page, wardrobe and preview, the rune windows' buttons, and the shield skill
	/// window's learning.
	/// </summary>
	[Collection("socket")]
	public class GrowthWindowTests : System.IDisposable
	{
		public void Dispose()
		{
			DBMgr.GetInstance().V_ShieldConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TitleConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FashionAttributeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FashionWardrobeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_RuneConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TalismanDB.F_UnLoadNoUseConfigInfo();
		}

		/// <summary>Totem 2 (Frost) with its five equipments worn, a Totem Essence in the totem pack, 3 Spirit Stones in the bag; the totem window open on it.</summary>
		private static BaseWindow FrostTotem()
		{
			LoadShippedTables("q_global", "q_item", "q_totem", "q_totem_equip", "q_totem_strength", "q_totem_skill", "q_systemmessage");
			DBMgr.GetInstance().V_TotemConfigDB.F_UnLoadNoUseConfigInfo();
			// The list of totem ids is built once (an unload keeps it): build it again from the q_totem loaded here.
			typeof(MU.Data.Config.CTotemConfigDB).GetField("allTotemIds", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.SetValue(DBMgr.GetInstance().V_TotemConfigDB, null);
			DBMgr.GetInstance().V_TotemConfigDB.F_InitConfigInfo();
			EnterAs(5201);
			FunctionOpenMgr.GetInstance().V_Model.F_AddOpenFunction(EM_QFunction.Totem, false);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 900006, itemModelId = 7001, gridId = 1, num = 3 });
			Deliver(bag);
			ResTotemMessage msg = new ResTotemMessage();
			msg.labels.Add(new TotemLabelInfo { totemId = 1, status = 1 });
			TotemLabelInfo frost = new TotemLabelInfo { totemId = 2, status = 0 };
			for (int i = 1; i <= 5; i++)
			{
				frost.infos.Add(new TotemEquipInfo { id = 600 + i, modelId = 6000 + i });
			}
			msg.labels.Add(frost);
			msg.backpack.Add(new TotemEquipInfo { id = 701, modelId = 6101 });
			Deliver(msg);
			TotemMgr.GetInstance().V_Model.V_WantOpenTotemId = 2;
			BaseWindow totem = Open<BaseWindow>(EM_WinType.WinTotem);
			// The window shows its tabs once its opening effect has finished.
			Transform page = totem.transform.Find("m_TabBtnList/m_AllTabBtn/Totem/TabPanelObj");
			Until(() => page.gameObject.activeInHierarchy);
			Frames(4);
			return totem;
		}

		// The totem page's equip button opens WinTotemEquipView on the chosen totem: its five slots show the worn
		// Frost equipments, the pack list the Totem Essence, and the quality option 4 (Purple) keeps the essence out.
		[Fact]
		public void TotemEquipWindowShowsTheWornSlotsAndFiltersThePack()
		{
			BaseWindow totem = FrostTotem();
			try
			{
				Click(totem, "m_TabBtnList/m_AllTabBtn/Totem/TabPanelObj/m_EquipBtn");
				WinTotemEquipView win = WaitFor<WinTotemEquipView>(EM_WinType.WinTotemEquipView);
				Assert.Equal("Frost Claw", Text(win, "m_TotemEquipView/m_TotemEquipSlotList/0/m_EquipItem/m_NameLabel"));
				Assert.Equal("Frost Heart", Text(win, "m_TotemEquipView/m_TotemEquipSlotList/4/m_EquipItem/m_NameLabel"));
				Transform row = win.transform.Find("m_TotemEquipView/m_ScrollItemList/m_Grid/00000/m_ItemObj(Clone)");
				Assert.Equal("Totem Essence", row.Find("m_NameLabel").GetComponent<UILabel>().text);

				Click(win, "m_TotemEquipView/m_JieShuGrid/4");
				Frames(4);
				Assert.Equal("Purple", Text(win, "m_TotemEquipView/m_JieShuLabel"));
				Assert.False(row.gameObject.activeSelf);
			}
			finally
			{
				Close(EM_WinType.WinTotemEquipView, EM_WinType.WinTotem);
			}
		}

		// The equip button on a totem that wears nothing (Flame, the first row) shows each empty slot with the quality it
		// takes (q_totem's q_equip_quality 3: q_global 834's `Blue`, in that quality's colour).
		[Fact]
		public void TotemEquipWindowNamesTheQualityOfEachEmptySlot()
		{
			BaseWindow totem = FrostTotem();
			try
			{
				Click(totem, "m_TabBtnList/m_AllTabBtn/Totem/TabPanelObj/m_Grid/m_ItemPrefab(Clone)");
				Click(totem, "m_TabBtnList/m_AllTabBtn/Totem/TabPanelObj/m_EquipBtn");
				WinTotemEquipView win = WaitFor<WinTotemEquipView>(EM_WinType.WinTotemEquipView);
				Assert.Equal("[00c0ff]Wear a Blue claw here[-]", Text(win, "m_TotemEquipView/m_TotemEquipSlotList/0/m_NotEquipLabel"));
				Assert.Equal("[00c0ff]Wear a Blue heart here[-]", Text(win, "m_TotemEquipView/m_TotemEquipSlotList/4/m_NotEquipLabel"));
			}
			finally
			{
				Close(EM_WinType.WinTotemEquipView, EM_WinType.WinTotem);
			}
		}

		// The add-count button opens WinAddActivatableTotemCnt on the next step's cost (q_global 977: one Spirit
		// Stone for one totem more); its button asks for it (528305). Once granted (a stone spent, 528317) the window
		// shows the step after (three stones) and its button, with two stones left, is refused (q_systemmessage 207016).
		[Fact]
		public void TotemAddCountWindowShowsItsCostAndAsksForIt()
		{
			BaseWindow totem = FrostTotem();
			try
			{
				Click(totem, "m_TabBtnList/m_AllTabBtn/Totem/TabPanelObj/m_AddCntBtn");
				WinAddActivatableTotemCnt win = WaitFor<WinAddActivatableTotemCnt>(EM_WinType.WinTotemAddTotemCnt);
				Assert.Equal("Spend Spirit StoneX1 to activate 1 more totem", Text(win, "m_Desc"));
				Assert.Equal("3/1", Text(win, "m_ItemList/0/m_CountLbl"));
				Sent<ReqExtendTotemCountMessage>(528305, () => Click(win, "m_BtnOk"));
				Deliver(new ResItemChangeMessage { item = new ItemInfo { itemId = 900006, itemModelId = 7001, gridId = 1, num = 2 } });
				Deliver(new ResExtendTotemCountMessage { extendCount = 1 });
				Assert.Equal("Spend Spirit StoneX3 to activate 1 more totem", Text(win, "m_Desc"));
				Assert.Equal("2/3", Text(win, "m_ItemList/0/m_CountLbl"));
				Assert.DoesNotContain(SentIds(() => Click(win, "m_BtnOk")), id => id == 528305);
				Assert.True(Shown("Not enough items to activate another totem"));
			}
			finally
			{
				Close(EM_WinType.WinTotemAddTotemCnt, EM_WinType.WinTotem);
			}
		}

		/// <summary>The shipped outfits (Azure Robe of quality 5, Crimson Robe of 3) and the wardrobe's filter options.</summary>
		private static void Wardrobe(long playerId)
		{
			LoadShippedTables("q_global", "q_item", "q_fashion_attribute", "q_fashion_wardrobe", "q_systemsetting", "q_system_screen", "q_systemmessage");
			MU.Common.UtilItem.InitUtilItemData();
			DBMgr.GetInstance().V_FashionAttributeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FashionAttributeDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_FashionWardrobeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FashionWardrobeDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			EnterAs(playerId);
		}

		// The title window's kind tabs: pressing the second kind (Guild) lists its title, Warlord.
		[Fact]
		public void TitleKindTabListsThatKindsTitles()
		{
			LoadShippedTables("q_global", "q_item", "q_title");
			DBMgr.GetInstance().V_TitleConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TitleConfigDB.F_InitConfigInfo();
			EnterAs(5203);
			WinRoleTitle win = Open<WinRoleTitle>(EM_WinType.WinRoleTitle);
			try
			{
				Transform guild = win.transform.Find("m_KindGrid").GetChild(1);
				Assert.Equal("Guild", guild.Find("m_KindLabel1").GetComponent<UILabel>().text);
				UICamera.Notify(guild.gameObject, "OnPress", true);
				Assert.Equal(new[] { 201 }, win.V_ShowTitleIds);
				Assert.Equal("Warlord", win.transform.Find("m_TitleGrid").GetChild(0).GetComponent<UILabel>().text);
			}
			finally
			{
				Close(EM_WinType.WinRoleTitle);
			}
		}

		// The wardrobe's quality filter: Purple keeps the Azure Robe (quality 5) out and names itself; a touch on
		// the listed Crimson Robe opens its tip.
		[Fact]
		public void WardrobeQualityFilterKeepsTheHigherOutfitOutAndAnOutfitShowsItsTip()
		{
			Wardrobe(5204);
			FashionMgr.GetInstance().Model.StorageType = EM_EquWearType.Armor;
			BaseWindow win = Open<BaseWindow>(EM_WinType.FashionStorage);
			try
			{
				Click(win, "m_levelFilterButtonHide");
				Frames(4);
				Click(win, "m_levelScrollList/m_Grid/00002/m_ItemObj(Clone)");
				Frames(4);
				Assert.Equal("Purple", Text(win, "m_levelFilterTitle"));
				Assert.Equal("Crimson Robe", Text(win, "m_scrollList/m_Grid/00000/m_ItemObj(Clone)/_labelName"));
				Assert.DoesNotContain(win.transform.Find("m_scrollList").GetComponentsInChildren<UILabel>(), l => l.text == "Azure Robe");

				Click(win, "m_scrollList/m_Grid/00000/m_ItemObj(Clone)");
				BaseWindow tip = WaitFor<BaseWindow>(EM_WinType.WinEquipItemTip);
				Assert.Contains("Crimson Robe", Text(tip, "m_Head/m_nameLabel"));
			}
			finally
			{
				Close(EM_WinType.WinEquipItemTip, EM_WinType.FashionStorage);
			}
		}

		// The outfit preview: a touched row is selected and the attribute button shows its tip; the weapon tab
		// names its list and shows none of the armor outfits.
		[Fact]
		public void FashionPreviewRowShowsItsAttributesAndTheWeaponTabItsOwnList()
		{
			Wardrobe(5205);
			BaseWindow win = Open<BaseWindow>(EM_WinType.FashionPreview);
			try
			{
				Transform row = win.transform.Find("m_scrollList/m_Grid/00001/m_ItemObj(Clone)");
				Assert.Equal("Azure Robe", row.Find("_labelName").GetComponent<UILabel>().text);
				UICamera.Notify(row.gameObject, "OnClick", null);
				Assert.True(win.transform.Find("m_btnSprite").GetComponent<UIButton>().isEnabled);
				Click(win, "m_btnSprite");
				BaseWindow tip = WaitFor<BaseWindow>(EM_WinType.WinEquipItemTip);
				Assert.Contains("Azure Robe", Text(tip, "m_Head/m_nameLabel"));
				Close(EM_WinType.WinEquipItemTip);

				Click(win, "MainHand");
				Frames(4);
				Assert.Equal("Weapon outfits", Text(win, "m_titile"));
				Assert.DoesNotContain(win.transform.Find("m_scrollList").GetComponentsInChildren<UILabel>(), l => l.text.Contains("Robe"));
			}
			finally
			{
				Close(EM_WinType.WinEquipItemTip, EM_WinType.FashionPreview);
			}
		}

		// The outfit page: a weapon slot opens the wardrobe of weapon outfits; the armor slot's icon shows the worn
		// Crimson Robe's tip.
		[Fact]
		public void OutfitPageSlotsOpenTheirWardrobeAndTheWornOutfitsTip()
		{
			Wardrobe(5206);
			ResFashionDataMessage data = new ResFashionDataMessage { exp = 90, wardrobeLevel = 2, show = true, armorFashion = 8101 };
			data.activeFashionIdList.Add(101);
			data.activeFashionLevelList.Add(1);
			Deliver(data);
			BaseWindow role = Open<BaseWindow>(EM_WinType.WinRole);
			WindowPagesTests.Tab(role, "Fashion");
			try
			{
				Click(role, "m_TabBtnList/m_AllTabBtn/Fashion/TabPanelObj/_iconWeapon");
				BaseWindow storage = WaitFor<BaseWindow>(EM_WinType.FashionStorage);
				Assert.Equal("Weapon outfits", Text(storage, "m_title"));
				Close(EM_WinType.FashionStorage);

				Click(role, "m_TabBtnList/m_AllTabBtn/Fashion/TabPanelObj/_iconArmor/m_Icon");
				BaseWindow tip = WaitFor<BaseWindow>(EM_WinType.WinEquipItemTip);
				Assert.Contains("Crimson Robe", Text(tip, "m_Head/m_nameLabel"));
			}
			finally
			{
				Close(EM_WinType.WinEquipItemTip, EM_WinType.FashionStorage, EM_WinType.WinRole);
			}
		}

		/// <summary>The wardrobe data: the Crimson Robe (outfit 101) worn at the tier given, the wardrobe at the level and exp given.</summary>
		private static void WardrobeData(int pLevel, int pExp, int pTier)
		{
			ResFashionDataMessage data = new ResFashionDataMessage { exp = pExp, wardrobeLevel = pLevel, show = true, armorFashion = 8101 };
			data.activeFashionIdList.Add(101);
			data.activeFashionLevelList.Add(pTier);
			Deliver(data);
		}

		// The outfit page's resolve button (FashionInfo.OnResolve): with the Crimson Robe at its top tier 3 and a
		// second one in the bag, WinFashionResolve lists it with its exp (q_resolve_exp 10), and its button asks to
		// break it down (731503 with the robe's id).
		[Fact]
		public void OutfitResolveListsTheBagsTopTierOutfitAndBreaksItDown()
		{
			Wardrobe(5213);
			WardrobeData(2, 90, 3);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 900301, itemModelId = 8101, gridId = 8, num = 1 });
			Deliver(bag);
			BaseWindow role = Open<BaseWindow>(EM_WinType.WinRole);
			WindowPagesTests.Tab(role, "Fashion");
			try
			{
				Click(role, "m_TabBtnList/m_AllTabBtn/Fashion/TabPanelObj/m_BtnResolve");
				BaseWindow win = WaitFor<BaseWindow>(EM_WinType.FashionResolve);
				Assert.Equal("Crimson Robe", Text(win, "m_scrollList/m_Grid/00000/m_ItemObj(Clone)/_labelName"));
				Assert.Equal("10", Text(win, "m_resolveExp"));
				Assert.Equal(new List<long> { 900301 }, Sent<ReqSwallowFashionMessage>(731503, () => Click(win, "m_BtnResolve")).list);
			}
			finally
			{
				Close(EM_WinType.FashionResolve, EM_WinType.WinRole);
				Deliver(new ResItemInfosMessage { cellNum = 25 });
			}
		}

		// The resolve's refusals: with no outfit to break down, 190001; with the wardrobe at its top level (3, the
		// last q_fashion_wardrobe row, with its 400 exp), 190004, the bag's top-tier robe notwithstanding.
		[Fact]
		public void OutfitResolveIsRefusedWithNoOutfitOrAtTheWardrobesTopLevel()
		{
			Wardrobe(5214);
			WardrobeData(2, 90, 1);
			Deliver(new ResItemInfosMessage { cellNum = 25 });
			BaseWindow role = Open<BaseWindow>(EM_WinType.WinRole);
			WindowPagesTests.Tab(role, "Fashion");
			try
			{
				Click(role, "m_TabBtnList/m_AllTabBtn/Fashion/TabPanelObj/m_BtnResolve");
				Assert.True(Shown("You have no outfit to break down"));
				UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
				Frames(2);
				WardrobeData(3, 400, 3);
				ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
				bag.items.Add(new ItemInfo { itemId = 900301, itemModelId = 8101, gridId = 8, num = 1 });
				Deliver(bag);
				Click(role, "m_TabBtnList/m_AllTabBtn/Fashion/TabPanelObj/m_BtnResolve");
				Assert.True(Shown("The wardrobe is at its top level"));
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.FashionResolve));
			}
			finally
			{
				Close(EM_WinType.FashionResolve, EM_WinType.WinRole);
				Deliver(new ResItemInfosMessage { cellNum = 25 });
			}
		}

		// The resolve's answer (731610: 100 exp at level 2, from 90) floats the exp gained over the outfit page
		// (FashionInfo.FloatAddExp): SystemAddExpTips with design_fashion_desc3, `Wardrobe exp +10`.
		[Fact]
		public void OutfitResolveAnswerFloatsTheWardrobeExpGained()
		{
			Wardrobe(5218);
			WardrobeData(2, 90, 3);
			BaseWindow role = Open<BaseWindow>(EM_WinType.WinRole);
			WindowPagesTests.Tab(role, "Fashion");
			try
			{
				Deliver(new ResFashionMiscChangeMessage { exp = 100, wardrobeLevel = 2 });
				Transform line = null;
				Until(() => (line = UIManager.GetInstance().F_GetTipsByType(EM_TipsType.SystemAddExpTips)?.transform.Find("m_Parent/m_ExpItem(Clone)/m_Text")) != null);
				Assert.Equal("Wardrobe exp +10", line.GetComponent<UILabel>().text);
			}
			finally
			{
				UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemAddExpTips);
				Close(EM_WinType.WinRole);
			}
		}

		// WinFashionResolve's rows: a touch on the first of two Crimson Robes unticks it (FashionResolveUnit.OnSelectChange)
		// and its toggle's change counts the ticked rows again (FashionResolve.OnItemSelectChange): `10`, and the
		// break-down asks for the second robe alone.
		[Fact]
		public void OutfitResolveRowTouchedIsLeftOutOfTheExpAndTheRequest()
		{
			Wardrobe(5219);
			WardrobeData(2, 90, 3);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 900301, itemModelId = 8101, gridId = 8, num = 1 });
			bag.items.Add(new ItemInfo { itemId = 900302, itemModelId = 8101, gridId = 9, num = 1 });
			Deliver(bag);
			BaseWindow role = Open<BaseWindow>(EM_WinType.WinRole);
			WindowPagesTests.Tab(role, "Fashion");
			try
			{
				Click(role, "m_TabBtnList/m_AllTabBtn/Fashion/TabPanelObj/m_BtnResolve");
				BaseWindow win = WaitFor<BaseWindow>(EM_WinType.FashionResolve);
				Assert.Equal("20", Text(win, "m_resolveExp"));
				Click(win, "m_scrollList/m_Grid/00000/m_ItemObj(Clone)");
				Assert.Equal("10", Text(win, "m_resolveExp"));
				Assert.Equal(new List<long> { 900302 }, Sent<ReqSwallowFashionMessage>(731503, () => Click(win, "m_BtnResolve")).list);
			}
			finally
			{
				Close(EM_WinType.FashionResolve, EM_WinType.WinRole);
				Deliver(new ResItemInfosMessage { cellNum = 25 });
			}
		}

		// The wardrobe's search (its input's submit, FashionStorage.OnSearchFilterSelected): `Azure` lists the Azure
		// Robe alone; an empty search shows 190006.
		[Fact]
		public void WardrobeSearchListsTheOutfitsNamedAndAnEmptySearchIsRefused()
		{
			Wardrobe(5215);
			FashionMgr.GetInstance().Model.StorageType = EM_EquWearType.Armor;
			BaseWindow win = Open<BaseWindow>(EM_WinType.FashionStorage);
			try
			{
				UIInput input = win.transform.Find("m_searchMessage").GetComponent<UIInput>();
				input.value = "Azure";
				input.Submit();
				Frames(4);
				Assert.Equal("Azure Robe", Text(win, "m_scrollList/m_Grid/00000/m_ItemObj(Clone)/_labelName"));
				Assert.DoesNotContain(win.transform.Find("m_scrollList").GetComponentsInChildren<UILabel>(), l => l.text == "Crimson Robe");
				input.value = string.Empty;
				input.Submit();
				Assert.True(Shown("Enter an outfit name to search"));
			}
			finally
			{
				Close(EM_WinType.FashionStorage);
			}
		}

		/// <summary>The rune page (its embed tab) on the shipped runes and recipes (and pTables): 3 slots open, slot 1 holds Fire rune 501, the pack Ice 502 and Fire 503, 150 rune exp.</summary>
		internal static WinRune RunePage(long playerId, params string[] pTables)
		{
			LoadShippedTables(new[] { "q_global", "q_item", "q_rune", "q_systemmessage", "q_equip_compose", "q_active" }.Concat(pTables).ToArray());
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CompoundDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_UnLoadNoUseConfigInfo();
			MU.Common.UtilItem.InitUtilItemData();
			DBMgr.GetInstance().V_RuneConfigDB.F_UnLoadNoUseConfigInfo();
			// The pack's size (q_global 2121) is read once: read it again from the q_global loaded here.
			typeof(MU.Scence.Battle.Model.RuneModel).GetField("m_MaxNum", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.SetValue(RuneMgr.GetInstance().V_Model, -1);
			EnterAs(playerId);
			Close(EM_WinType.WinRuneList, EM_WinType.WinRune);
			ResAllRuneInfoMessage all = new ResAllRuneInfoMessage { enabledHoles = 3, runeExp = 150 };
			all.embedInfos.Add(new RuneInfo { position = 1, id = 501, modelId = 1001 });
			all.packInfos.Add(new RuneInfo { id = 502, modelId = 2001 });
			all.packInfos.Add(new RuneInfo { id = 503, modelId = 1002 });
			Deliver(all);
			WinRune win = Open<WinRune>(EM_WinType.WinRune);
			RuneTab(win, "Embed");
			return win;
		}

		/// <summary>
		/// Touches a tab of the rune window once its open effect has finished (the window reopens on the tab shown
		/// last) and waits for its page.
		/// </summary>
		internal static Transform RuneTab(WinRune win, string tab)
		{
			Until(() => win.V_IsEffectFinish);
			Click(win, "m_TabBtnList/m_AllTabBtn/" + tab + "/TabBtn");
			Transform page = win.transform.Find("m_TabBtnList/m_AllTabBtn/" + tab + "/TabPanelObj");
			Until(() => page.gameObject.activeInHierarchy);
			Frames(2);
			return page;
		}

		private const string RUNE_SLOTS = "m_TabBtnList/m_AllTabBtn/Embed/TabPanelObj/m_PosTransList/";

		// The rune page's level-up button asks to level the chosen slot's rune (731104 with its id); the server's
		// slot change shows it at level 2.
		[Fact]
		public void RuneLevelUpAsksForTheChosenSlotsRune()
		{
			WinRune win = RunePage(5207);
			try
			{
				Click(win, RUNE_SLOTS + "pos1/m_EmbedItemPrefab(Clone)");
				ReqUpgradeRuneMessage sent = Sent<ReqUpgradeRuneMessage>(731104, () => Click(win, "m_TabBtnList/m_AllTabBtn/Embed/TabPanelObj/m_lvUpBtn"));
				Assert.Equal(501L, sent.runeId);
				Deliver(new ResEmbedRuneChangedMessage { position = 1, id = 501, modelId = 1002 });
				Frames(2);
				Assert.Equal("Lv.2", Text(win, RUNE_SLOTS + "pos1/m_EmbedItemPrefab(Clone)/m_LvLabel"));
			}
			finally
			{
				Close(EM_WinType.WinRune);
			}
		}

		// The lottery result's draw-again button asks for one more draw (731107, a single draw); the ten-draw
		// button with no room in the rune pack is refused with q_systemmessage 138007 and asks nothing.
		[Fact]
		public void LotteryResultDrawsAgainAndRefusesTenWithoutRoom()
		{
			WinRune win = RunePage(5208);
			try
			{
				RuneTab(win, "Lottery");
				ResRuneLotteryMessage drawn = new ResRuneLotteryMessage { lottery = true, runeExp = 300, runeFragmentNum = 110, crystal = 40 };
				drawn.runeModelIds.Add(1003);
				Deliver(drawn);
				WinRuneLotteryResult result = WaitFor<WinRuneLotteryResult>(EM_WinType.WinRuneLotteryResult);
				Assert.DoesNotContain(SentIds(() => Click(result, "m_LotteryObjs/LotteryTenBtn")), id => id == 731107);
				Assert.True(Shown("The rune pack has no room for that many runes"));
				ReqRuneLotteryMessage again = Sent<ReqRuneLotteryMessage>(731107, () => Click(result, "m_LotteryObjs/m_LotteryBtn"));
				Assert.True(again.isSingleLottery);
			}
			finally
			{
				RuneTab(win, "Embed");
				Close(EM_WinType.WinRuneLotteryResult, EM_WinType.WinRune);
			}
		}

		// A drawn Rune of Frostfire (q_rune 3501, its own q_item row) shows its own item tip when touched in the lottery result.
		[Fact]
		public void LotteryResultShowsTheDrawnFrostfireRunesTip()
		{
			WinRune win = RunePage(5214);
			try
			{
				RuneTab(win, "Lottery");
				ResRuneLotteryMessage drawn = new ResRuneLotteryMessage { lottery = true, runeExp = 300, runeFragmentNum = 110, crystal = 40 };
				drawn.runeModelIds.Add(3501);
				Deliver(drawn);
				WinRuneLotteryResult result = WaitFor<WinRuneLotteryResult>(EM_WinType.WinRuneLotteryResult);
				Click(result, "m_Grid/m_LotteryResultItem(Clone)");
				BaseWindow tip = WaitFor<BaseWindow>(EM_WinType.WinEquipItemTip);
				Assert.Equal("Rune of Frostfire", Text(tip, "m_Head/m_nameLabel"));
			}
			finally
			{
				RuneTab(win, "Embed");
				Close(EM_WinType.WinEquipItemTip, EM_WinType.WinRuneLotteryResult, EM_WinType.WinRune);
			}
		}

		// With rune compound closed (function 1507) the pack's compound button is refused with q_systemmessage 999030
		// and the compound tab stays shut.
		[Fact]
		public void RunePackCompoundIsRefusedWhileTheFunctionIsClosed()
		{
			WinRune win = RunePage(5215);
			try
			{
				Click(RuneTab(win, "Pack"), "m_BtnsGo/m_CompoundBtnGo");
				Assert.True(Shown("This feature is not open yet"));
				Assert.False(win.transform.Find("m_TabBtnList/m_AllTabBtn/Compound/TabPanelObj").gameObject.activeInHierarchy);
			}
			finally
			{
				RuneTab(win, "Embed");
				Close(EM_WinType.WinRune);
			}
		}

		// The rune list's buttons: get runes closes the rune windows for the tower; with rune compound open the
		// compound button shows and closes the list for the rune window's compound tab, which shows in place of the chart.
		[Fact]
		public void RuneListGetsRunesAtTheTowerAndGoesToCompound()
		{
			WinRune win = RunePage(5209);
			try
			{
				FunctionOpenMgr.GetInstance().V_Model.F_AddOpenFunction(EM_QFunction.RuneCompound, false);
				Click(win, RUNE_SLOTS + "pos0/m_EmbedItemPrefab(Clone)");
				Click(win, "m_TabBtnList/m_AllTabBtn/Embed/TabPanelObj/m_EmbedBtnObj");
				WinRuneList list = WaitFor<WinRuneList>(EM_WinType.WinRuneList);
				Assert.True(list.transform.Find("m_BtnsGo/m_CompoundBtnGo").gameObject.activeSelf);
				Click(list, "m_BtnsGo/m_CompoundBtnGo");
				Frames(4);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRuneList));
				Assert.True(win.transform.Find("m_TabBtnList/m_AllTabBtn/Compound/TabPanelObj").gameObject.activeInHierarchy);
				Assert.False(win.transform.Find("m_TabBtnList/m_AllTabBtn/Embed/TabPanelObj").gameObject.activeInHierarchy);

				RuneTab(win, "Embed");
				Click(win, RUNE_SLOTS + "pos0/m_EmbedItemPrefab(Clone)");
				Click(win, "m_TabBtnList/m_AllTabBtn/Embed/TabPanelObj/m_EmbedBtnObj");
				list = WaitFor<WinRuneList>(EM_WinType.WinRuneList);
				Click(list, "m_BtnsGo/GetRuneBtn");
				WaitFor<BaseWindow>(EM_WinType.WinTower);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRune));
			}
			finally
			{
				FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(EM_QFunction.RuneCompound, false);
				Close(EM_WinType.WinTower, EM_WinType.WinRuneList, EM_WinType.WinRune);
			}
		}

		// The compound tab is tied to rune compound (function 1507, q_active's page RuneCompound) as
		// TabPanelGrid ties a tab to its feature: while 1507 is closed a touch on it leaves the lottery page shown.
		[Fact]
		public void RuneCompoundTabStaysShutWhileItsFunctionIsClosed()
		{
			WinRune win = RunePage(5216);
			try
			{
				RuneTab(win, "Lottery");
				Click(win, "m_TabBtnList/m_AllTabBtn/Compound/TabBtn");
				Frames(4);
				Assert.False(win.transform.Find("m_TabBtnList/m_AllTabBtn/Compound/TabPanelObj").gameObject.activeInHierarchy);
				Assert.True(win.transform.Find("m_TabBtnList/m_AllTabBtn/Lottery/TabPanelObj").gameObject.activeInHierarchy);
			}
			finally
			{
				RuneTab(win, "Embed");
				Close(EM_WinType.WinRune);
			}
		}

		// With rune compound open (function 1507) the pack's compound button opens the compound tab; a touch on its
		// recipe (q_equip_compose 1502) shows the Rune of Frostfire it makes and the pack's Fire and Ice runes it takes,
		// compound asks for it with their ids (103893); once the server took both (731343) the result (103894) shows the
		// recipe anew: the embedded Fire rune counts for the Fire rune, the Ice rune is missing.
		[Fact]
		public void RuneCompoundPageCompoundsTheChosenRecipe()
		{
			WinRune win = RunePage(5210);
			FunctionOpenMgr.GetInstance().V_Model.F_AddOpenFunction(EM_QFunction.RuneCompound, false);
			try
			{
				Click(RuneTab(win, "Pack"), "m_BtnsGo/m_CompoundBtnGo");
				Transform page = win.transform.Find("m_TabBtnList/m_AllTabBtn/Compound/TabPanelObj");
				Until(() => page.gameObject.activeInHierarchy);
				Frames(2);
				UICamera.Notify(page.Find("m_Table/m_ParentItemPrefab(Clone)/m_Grid/m_ExpandItemPrefab(Clone)").gameObject, "OnPress", true);
				Assert.Equal("[00ff00]Rune of Frostfire lv.1[-]", Text(page, "m_Icon/m_NameLabel"));
				Assert.Equal("[ffffff]Rune of Fire lv.2[-]", Text(page, "m_PosList/1/1/m_NameLabel"));
				Assert.Equal("1/1", Text(page, "m_PosList/2/2/m_NumLabel"));

				ReqComposeEquipToServerMessage sent = Sent<ReqComposeEquipToServerMessage>(103893, () => Click(page, "m_GoCompoundBtn"));
				Assert.Equal(1502, sent.compose_id);
				Assert.Equal(new System.Collections.Generic.List<long> { 503, 502 }, sent.equipIds);
				Deliver(new ResRuneRemovedMessage { runeId = 502 });
				Deliver(new ResRuneRemovedMessage { runeId = 503 });
				Deliver(new ResComposeItemToClientMessage { result = 1 });
				Assert.Equal("[ffffff]Rune of Fire lv.1[-]", Text(page, "m_PosList/1/1/m_NameLabel"));
				Assert.Equal("1/1", Text(page, "m_PosList/1/1/m_NumLabel"));
				Assert.Equal("[ff0000]0[-]/1", Text(page, "m_PosList/2/2/m_NumLabel"));
			}
			finally
			{
				FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(EM_QFunction.RuneCompound, false);
				RuneTab(win, "Embed");
				Close(EM_WinType.WinRune);
			}
		}

		// The elite progress the login asks for (700237, answered by 700038) reaches the dungeon model,
		// which the rune recipes read: while Orthanc Floor 1 (q_dungeon_base 6001, the Frostfire recipe's q_dungeonid) is being
		// challenged the recipe shows its lock look and text, and a touch shows how to unlock it and chooses nothing; with
		// the floor cleared (6002 challenged) the recipe opens and a touch chooses it.
		[Fact]
		public void EliteProgressLocksTheRuneRecipeUntilItsFloorIsCleared()
		{
			const string NODE = "m_Table/m_ParentItemPrefab(Clone)/m_Grid/m_ExpandItemPrefab(Clone)";
			FunctionOpenMgr.GetInstance().V_Model.F_AddOpenFunction(EM_QFunction.RuneCompound, false);
			try
			{
				WinRune win = RunePage(5217, "q_dungeon_base");
				DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
				Deliver(new ResElitePanelMessage { maxEliteId = 0, challengingEliteId = 6001 });
				Transform page = RuneTab(win, "Compound");
				Assert.True(page.Find(NODE + "/m_LockGo").gameObject.activeInHierarchy);
				Assert.False(page.Find(NODE + "/m_DisactiveObjs/m_DicactiveNameLabel").gameObject.activeInHierarchy);
				Assert.Equal("Unlocks once Orthanc Floor 1 is cleared", Text(page, NODE + "/m_LockGo/m_LockDesc"));
				UICamera.Notify(page.Find(NODE).gameObject, "OnPress", true);
				Assert.True(Shown("Clear Orthanc Floor 1 of the elite challenge to make this rune"));
				Assert.Equal("", Text(page, "m_Icon/m_NameLabel"));
				RuneTab(win, "Embed");

				win = RunePage(5217, "q_dungeon_base");
				DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
				Deliver(new ResElitePanelMessage { maxEliteId = 6001, challengingEliteId = 6002 });
				page = RuneTab(win, "Compound");
				Assert.False(page.Find(NODE + "/m_LockGo").gameObject.activeInHierarchy);
				UICamera.Notify(page.Find(NODE).gameObject, "OnPress", true);
				Assert.Equal("[00ff00]Rune of Frostfire lv.1[-]", Text(page, "m_Icon/m_NameLabel"));
			}
			finally
			{
				FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(EM_QFunction.RuneCompound, false);
				WinRune win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRune) as WinRune;
				if (win != null)
				{
					RuneTab(win, "Embed");
				}
				Close(EM_WinType.WinRune);
				DungeonMgr.GetInstance().V_Model.V_EliteDungeonFightId = 0;
				DungeonMgr.GetInstance().V_Model.V_EliteMaxLayer = 0;
				DBMgr.GetInstance().V_DungeonConfigDB.F_UnLoadNoUseConfigInfo();
			}
		}

		// The pack tab marks the runes of its two checked qualities (the Ice and the Fire rune: +30 rune exp); swallow
		// dissolves them (731103 with both ids) and the answer (731303) empties the pack; swallow with nothing marked is
		// refused (q_systemmessage 138008) and sends nothing.
		[Fact]
		public void RunePackSwallowsTheMarkedRunes()
		{
			WinRune win = RunePage(5213);
			try
			{
				Transform pack = RuneTab(win, "Pack");
				Assert.Equal("+30", Text(pack, "m_AddExpLabel"));
				ReqSwallowRuneMessage sent = Sent<ReqSwallowRuneMessage>(731103, () => Click(pack, "m_BtnsGo/SwallowBtn"));
				Assert.Equal(new System.Collections.Generic.List<long> { 502, 503 }, sent.runeIds);
				Deliver(new ResSwallowRuneMessage { runeIds = { 502, 503 } });
				Until(() => pack.Find("m_NoneMark").gameObject.activeSelf);
				Assert.True(pack.Find("m_NoneMark").gameObject.activeSelf);
				Assert.Equal(string.Empty, Text(pack, "m_AddExpLabel"));

				Assert.DoesNotContain(SentIds(() => Click(pack, "m_BtnsGo/SwallowBtn")), id => id == 731103);
				Assert.True(Shown("Choose the runes to dissolve first"));
			}
			finally
			{
				RuneTab(win, "Embed");
				Close(EM_WinType.WinRune);
			}
		}

		// The all-runes window (the rune chart's all-runes button) lists q_rune_opentime's runes (RuneLotteryItem rows) under
		// their layer's title: the runes open from the start (dungeon -1), after the title's row of padding cells. A second
		// layer of one rune: the first layer's part row is filled up and the next title row left empty, so its rune starts
		// the row under its title (cell 12).
		[Fact]
		public void AllRunesWindowListsTheOpenTimesRunesUnderTheirTitle()
		{
			LoadTables(Shipped("q_global"), Shipped("q_item"), Shipped("q_rune"), Shipped("q_systemmessage"),
				Shipped("q_rune_opentime").Append("2\t-1\t2002").ToArray());
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_RuneConfigDB.F_UnLoadNoUseConfigInfo();
			EnterAs(5221);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinAllRunes);
			try
			{
				Until(() => win.transform.Find("m_ScrollItemList/m_Grid/00006/m_ItemObj(Clone)") != null);
				Assert.Equal("Unlocked from the start", Text(win, "m_BgParent/m_BgPrefab(Clone)/m_NameLabel"));
				Assert.Equal("[ffffff]Rune of Fire lv.1[-]", Text(win, "m_ScrollItemList/m_Grid/00004/m_ItemObj(Clone)/m_NameLabel"));
				Assert.Equal("[00ff00]Rune of Frostfire lv.1[-]", Text(win, "m_ScrollItemList/m_Grid/00006/m_ItemObj(Clone)/m_NameLabel"));
				Until(() => win.transform.Find("m_ScrollItemList/m_Grid/00012/m_ItemObj(Clone)") != null);
				Assert.Equal("[00ff00]Rune of Ice lv.2[-]", Text(win, "m_ScrollItemList/m_Grid/00012/m_ItemObj(Clone)/m_NameLabel"));
			}
			finally
			{
				Close(EM_WinType.WinAllRunes);
			}
		}

		// The talisman page's rule button opens WinTotemStrengthTip with the seal rules, whose OK closes it; its pill button
		// WinEudemonItemInfo on q_attribute's Seal Pill row; the resolve window lists the pack's Seal of Dusk, and a
		// touch on it keeps it out, so the resolve button is disabled and sends nothing.
		[Fact]
		public void TalismanPageRulePillAndResolveRows()
		{
			LoadShippedTables("q_global", "q_item", "q_talisman", "q_talisman_strength", "q_attribute", "q_systemsetting", "q_system_screen");
			DBMgr.GetInstance().V_TalismanDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TalismanDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_BattleExpConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			EnterAs(5211);
			ResTalismanInfo info = new ResTalismanInfo { dust = 250 };
			info.talismanPack.Add(new Talisman { id = 12, itemId = 4002 });
			info.talismanStorage.Add(new TalismanHole { available = true, level = 3, talisman = new Talisman { id = 11, itemId = 4001 } });
			info.talismanStorage.Add(new TalismanHole { available = true, type = 1, talisman = new Talisman() });
			Deliver(info);
			BaseWindow role = Open<BaseWindow>(EM_WinType.WinRole);
			WindowPagesTests.Tab(role, "Talisman");
			try
			{
				Click(role, "m_TabBtnList/m_AllTabBtn/Talisman/TabPanelObj/m_RuleBtn");
				WinTotemStrengthTip rule = WaitFor<WinTotemStrengthTip>(EM_WinType.WinTotemStrengthTip);
				Assert.Equal("Seal rules", Text(rule, "m_Title"));
				Click(rule, "m_SureBtnT");
				Frames(4);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinTotemStrengthTip));

				Click(role, "m_TabBtnList/m_AllTabBtn/Talisman/TabPanelObj/m_PillBtn");
				BaseWindow pills = WaitFor<BaseWindow>(EM_WinType.WinEudemonItemInfo);
				Assert.Equal("Each Seal Pill used adds 0 attack in all", Text(pills, "m_Grid/m_ItemPrefab(Clone)/m_DescLabel"));
				Close(EM_WinType.WinEudemonItemInfo);

				Click(role, "m_TabBtnList/m_AllTabBtn/Talisman/TabPanelObj/m_ResolveBtn");
				BaseWindow resolve = WaitFor<BaseWindow>(EM_WinType.WinTalismanResolve);
				Transform row = resolve.transform.Find("m_ScrollItemList/m_Grid/00000/m_ItemObj(Clone)");
				Assert.Equal("Seal of Dusk", row.Find("m_NameLabel").GetComponent<UILabel>().text);
				UICamera.Notify(row.gameObject, "OnClick", null);
				Frames(2);
				Assert.False(resolve.transform.Find("m_ResoulveBtn").GetComponent<UIButton>().isEnabled);
				Assert.DoesNotContain(SentIds(() => Click(resolve, "m_ResoulveBtn")), id => id == 139562);
			}
			finally
			{
				Close(EM_WinType.WinTotemStrengthTip, EM_WinType.WinEudemonItemInfo, EM_WinType.WinTalismanResolve, EM_WinType.WinRole);
			}
		}

		// The talisman page's pack list (PanelTalisman.m_ScrollItemList) has its rows: the pack's Seal of Dusk, whose touch
		// opens its tip (WinTalismanTip) with the seal's name.
		[Fact]
		public void TalismanPagePackRowShowsTheSealAndOpensItsTip()
		{
			LoadShippedTables("q_global", "q_item", "q_talisman", "q_talisman_strength", "q_systemsetting", "q_system_screen");
			DBMgr.GetInstance().V_TalismanDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TalismanDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			EnterAs(5220);
			ResTalismanInfo info = new ResTalismanInfo { dust = 250 };
			info.talismanPack.Add(new Talisman { id = 12, itemId = 4002 });
			Deliver(info);
			BaseWindow role = Open<BaseWindow>(EM_WinType.WinRole);
			WindowPagesTests.Tab(role, "Talisman");
			try
			{
				Transform row = null;
				Until(() => (row = role.transform.Find("m_TabBtnList/m_AllTabBtn/Talisman/TabPanelObj/m_ScrollItemList/m_Grid/00000/m_ItemObj(Clone)")) != null);
				Assert.Equal("Seal of Dusk", row.Find("m_NameLabel").GetComponent<UILabel>().text);
				UICamera.Notify(row.gameObject, "OnClick", null);
				BaseWindow tip = WaitFor<BaseWindow>(EM_WinType.WinTalismanTip);
				Assert.True(tip.gameObject.activeSelf);
				Assert.Equal("[00c0ff]Seal of Dusk[-]", Text(tip, "m_NameLabel"));
			}
			finally
			{
				Close(EM_WinType.WinTalismanTip, EM_WinType.WinRole);
			}
		}

		// The diamond page's skill icon (Spirit Armor's quality-1 skill, q_diamond_quality row 6) opens
		// WinDiamondSkill with the skill's name, source, text and, while locked, its unlock quality.
		[Fact]
		public void DiamondSkillIconOpensItsTip()
		{
			// The ring window opens on the rings of the player's race (q_ring).
			LoadTables(Shipped("q_diamond_quality"), Shipped("q_item"), Shipped("q_skill_model"), Shipped("q_ring"));
			DBMgr.GetInstance().V_RingConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_DiamondConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_BattleExpConfigDB.F_InitConfigInfo();
			EnterAs(5212);
			ResTreasureDiamondMessage weapons = new ResTreasureDiamondMessage();
			for (int i = 0; i < 4; i++)
			{
				weapons.rings.Add(new TreasureDiamondInfo());
			}
			Deliver(weapons);
			BaseWindow ring = Open<BaseWindow>(EM_WinType.WinRing);
			try
			{
				Click(ring, "m_TabBtnList/m_AllTabBtn/Diamond/TabBtn");
				Frames(4);
				Click(ring, "m_TabBtnList/m_AllTabBtn/Diamond/TabPanelObj/m_skillItemInfo/0/Object");
				BaseWindow tip = WaitFor<BaseWindow>(EM_WinType.WinDiamondSkillTips);
				Assert.Equal("Armor Spirit", Text(tip, "m_label_Name"));
				Assert.Equal("Spirit Armor", Text(tip, "m_label_Source"));
				Assert.Equal("Unlocks at quality 1", Text(tip, "m_label_Tips"));
			}
			finally
			{
				Close(EM_WinType.WinDiamondSkillTips, EM_WinType.WinRing);
			}
		}

		// WinShieldSkill lists q_shield_skill's skills on its pages; at shield level 2 the Shield Bash is selected, and learning
		// it (the bag holds its Shield Dust, `4/1`) sends 744005 with its id; the dust used shows on the cost icon (`3/1`).
		[Fact]
		public void ShieldSkillWindowListsTheSkillsAndLearnsTheChosenOne()
		{
			LoadShippedTables("q_global", "q_item", "q_shield_skill");
			DBMgr.GetInstance().V_ShieldConfigDB.F_UnLoadNoUseConfigInfo();
			EnterAs(5202);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 900008, itemModelId = 8001, gridId = 1, num = 4 });
			Deliver(bag);
			Deliver(new ResShieldInfoMessage { maxShield = 1200, level = 2, stage = 1 });
			WinShieldSkill win = Open<WinShieldSkill>(EM_WinType.WinShieldSkill);
			try
			{
				Assert.Equal("1/2", Text(win, "m_UnlockNumLabel"));
				Assert.Equal("Shield Bash", Text(win, "m_NameLabel"));
				Assert.Equal("Needs shield level 2", Text(win, "m_DeblockLabel"));
				// The rows sit on the window's own page list, shown (not under the hidden page template's).
				Transform first = win.transform.Find("m_ScrollView/m_Grid/0/m_Grid").GetChild(0);
				Assert.True(first.gameObject.activeInHierarchy);
				Assert.Equal("Ready to learn (Lv.1)", first.Find("m_TipLabel").GetComponent<UILabel>().text);
				Assert.Equal("4/1", Text(win, "m_CastGrid/m_CastItemPrefab(Clone)/m_NumLabel"));
				ReqShieldSkillStudyMessage sent = Sent<ReqShieldSkillStudyMessage>(744005, () => Click(win, "m_LearnBtn"));
				Assert.Equal(1, sent.skillId);
				// The learn uses a dust: the bag's change (104103: 3 left) redraws the cost icon, whose CastItemIconBase
				// reads the event's third argument as the changed item's model id.
				Deliver(new ResItemChangeMessage { item = new ItemInfo { itemId = 900008, itemModelId = 8001, gridId = 1, num = 3 } });
				Assert.Equal("3/1", Text(win, "m_CastGrid/m_CastItemPrefab(Clone)/m_NumLabel"));
			}
			finally
			{
				Close(EM_WinType.WinShieldSkill);
			}
		}

		// At shield level 5 with no Shield Dust: learning Iron Wall, a one-level skill, is refused as at its top level
		// (q_systemmessage 219008), and learning Shield Bash for want of its dust (219009); nothing is sent.
		[Fact]
		public void ShieldSkillWindowRefusesATopLevelSkillAndOneWithoutDust()
		{
			LoadShippedTables("q_global", "q_item", "q_shield_skill", "q_systemmessage");
			DBMgr.GetInstance().V_ShieldConfigDB.F_UnLoadNoUseConfigInfo();
			EnterAs(5214);
			Deliver(new ResItemInfosMessage { cellNum = 25 });
			Deliver(new ResShieldInfoMessage { maxShield = 2000, level = 5, stage = 1 });
			WinShieldSkill win = Open<WinShieldSkill>(EM_WinType.WinShieldSkill);
			try
			{
				Transform rows = win.transform.Find("m_ScrollView/m_Grid/0/m_Grid");
				UICamera.Notify(rows.GetChild(1).gameObject, "OnClick", null);
				Assert.Equal("Iron Wall", Text(win, "m_NameLabel"));
				Assert.DoesNotContain(SentIds(() => Click(win, "m_LearnBtn")), id => id == 744005);
				Assert.True(Shown("This skill is at its top level"));

				UICamera.Notify(rows.GetChild(0).gameObject, "OnClick", null);
				Assert.Equal("Shield Bash", Text(win, "m_NameLabel"));
				Assert.DoesNotContain(SentIds(() => Click(win, "m_LearnBtn")), id => id == 744005);
				Assert.True(Shown("Not enough shield dust to learn this skill"));
			}
			finally
			{
				Close(EM_WinType.WinShieldSkill);
			}
		}

		// Become stronger: the main UI's button asks for the user's fight power report (103224), and its
		// answer (103225) opens WinStrong on its strong page, whose rows of q_bianqiang read the report: strengthen
		// levels 12 of 30, 120 of the power (its first step, 100, reached).
		[Fact]
		public void BecomeStrongerAsksForTheReportAndListsTheGuideRowsWithIt()
		{
			LoadShippedTables("q_global", "q_item", "q_bianqiang", "q_bianqiang_capacity");
			DBMgr.GetInstance().V_CStrongConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 5215, name = "hero", level = 12 });
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Assert.Equal(5215, Sent<ReqFightPowerMessage>(() => Click(main, "m_PanelActivityIcon/m_BtnBianQiang")).playerId);
				ResFightPowerMessage report = new ResFightPowerMessage();
				report.infos.Add(new FightPowerInfo { type = 4, value = 120, conditions = "12" });
				Deliver(report);
				Panelstrong page = ActivityWindowTests.Page<Panelstrong>(WaitFor<Winstrong>(EM_WinType.WinStrong));
				Assert.Equal("12/30", Text(page, "4/m_protxt"));
				Assert.Equal("Power from this: [00c0ff]120[-]", Text(page, "4/des (1)"));
				// q_bianqiang_capacity's row for level 12 gives the grade of the score (0: D) and each row's next power step.
				Assert.Equal(new[] { "D" }, System.Array.FindAll(new[] { "A", "B", "C", "D", "S", "SS", "SSS" }, g => page.transform.Find(g).gameObject.activeSelf));
				Assert.Equal("Next power step: 300", Text(page, "4/des (2)"));
				Assert.Equal("Next power step: 50", Text(page, "10/des (2)"));
				// The next report (the window opened anew); a power on a middle step names the step above it
				// (300 of 100;300;800), and one on the last step reads it reached (500 of 50;200;500).
				report = new ResFightPowerMessage();
				report.infos.Add(new FightPowerInfo { type = 4, value = 300, conditions = "12" });
				report.infos.Add(new FightPowerInfo { type = 10, value = 500, conditions = "3" });
				Close(EM_WinType.WinStrong);
				Deliver(report);
				page = ActivityWindowTests.Page<Panelstrong>(WaitFor<Winstrong>(EM_WinType.WinStrong));
				Assert.Equal("Next power step: 800", Text(page, "4/des (2)"));
				Assert.Equal("Power step reached: 500", Text(page, "10/des (2)"));
			}
			finally
			{
				Close(EM_WinType.WinStrong, EM_WinType.MainUIView);
			}
		}
	}
}
