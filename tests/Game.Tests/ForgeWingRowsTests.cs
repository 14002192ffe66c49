// The forge tab's part rows (their labels and icon in the state holder F_RefreshState
// shows, their pick, worn and open marks saved hidden), the forge page of a part other than the weapon (q_equip_soul's
// rows of each part), and the wing refine tab's info block and stat rows under their holders.
using System;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.UI.EquipMake;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class ForgeWingRowsTests
	{
		private static bool Shows(Component pRoot, string pPath)
		{
			Transform t = pRoot.transform.Find(pPath);
			Assert.NotNull(t);
			return t.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// The forge tab with the Short Sword and the Knight Mail worn and the server's parts (130114): the weapon
		/// forgeable, the off-hand to open, the armor as given, the helmet open and not worn.
		/// </summary>
		private static PanelEquipForge ForgeTab(long pPlayerId, ZhuLingTypeInfo pArmor, out BaseWindow pWin)
		{
			LoadShipped("q_item", "q_equip_soul", "q_equip_soul_special", "q_equip_soul_normal", "q_miracleisland_base", "q_systemmessage", "q_global");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			EnterAs(pPlayerId);
			Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = 11601, itemModelId = 3 }, posite = (int)EM_EquWearType.MainHand });
			Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = 11602, itemModelId = 6 }, posite = (int)EM_EquWearType.Armor });
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinEquipMake);
			Until(() => win.V_IsEffectFinish);
			Click(win, "m_TabBtnList/m_AllTabBtn/Forge/TabBtn");
			PanelEquipForge page = ActivityWindowTests.Page<PanelEquipForge>(win);
			pWin = win;
			EquipZhuLingInfo parts = new EquipZhuLingInfo { currentGoal = 100 };
			ZhuLingTypeInfo weapon = new ZhuLingTypeInfo { equipType = 1, open = 0, need = 30, stage = 1, currLv = 2, currRate = 150, nextRate = 200, nextStage = 2 };
			weapon.spZhuLingOpen.Add(new SpZhuLingOpen { id = 1, missionId = 0 });
			parts.list.Add(weapon);
			parts.list.Add(new ZhuLingTypeInfo { equipType = 2, open = -1 });
			parts.list.Add(pArmor);
			parts.list.Add(new ZhuLingTypeInfo { equipType = 4, open = 0 });
			// Magic Hollow 1's mission (q_quality_lock 2 of the weapon's rank 1 level 3) cleared.
			Deliver(new ResGetZhuLingMessage { maxMissionId = 2, equipZhuLingInfo = parts });
			Frames(2);
			return page;
		}

		private static void LeaveForge(BaseWindow pWin)
		{
			// The window reopens on the tab shown last: back to the first (strengthen) tab.
			pWin.F_ShowIndexTab(0);
			Close(EM_WinType.WinEquipMake);
			Deliver(new ResGetZhuLingMessage { equipZhuLingInfo = new EquipZhuLingInfo() });
			Deliver(new UnwearEquipItemMessage { itemId = 11601, gridId = 9, pos = (byte)EM_EquWearType.MainHand });
			Deliver(new UnwearEquipItemMessage { itemId = 11602, gridId = 10, pos = (byte)EM_EquWearType.Armor });
			Frames(2);
		}

		// The forge rows: the worn sword's row shows its name and rank in its item view, picked and worn; the locked
		// armor's row (Magic Hollow 1) its part and condition, not the worn mail's name beside them; the off-hand's
		// row to open shows its part alone, neither picked, worn nor with its open effect, which its touch shows
		// (130222, type 2); the special property row shows no open effect.
		[Fact]
		public void ForgeRowsShowOnlyTheirStatesLabelsAndMarks()
		{
			PanelEquipForge page = ForgeTab(11601, new ZhuLingTypeInfo { equipType = 3, open = 2 }, out BaseWindow win);
			try
			{
				Assert.True(Shows(page, "m_Grid/0/m_ItemShow/m_OpennedRank") && Shows(page, "m_Grid/0/m_SelectBg") && Shows(page, "m_Grid/0/m_WearIcon"));
				Assert.Equal("Forge slot: Armor", Text(page, "m_Grid/10002/m_NoOpen/m_NoOpenName"));
				Assert.True(Shows(page, "m_Grid/10002/m_NoOpen/m_OpenLevel"));
				Assert.False(Shows(page, "m_Grid/10002/m_ItemShow/m_NameLabel") || Shows(page, "m_Grid/10002/m_ItemShow/m_Icon"));
				Assert.True(Shows(page, "m_Grid/100/m_CanOpen/m_CanOpenName"));
				Assert.False(Shows(page, "m_Grid/100/m_NoWear/m_NoWearName") || Shows(page, "m_Grid/100/m_SelectBg") || Shows(page, "m_Grid/100/m_WearIcon") || Shows(page, "m_Grid/100/m_OpenEffect"));
				Assert.False(Shows(page, "m_PropertyGrid/m_PropertyItem(Clone)/m_OpenEffect"));
				Assert.Equal(2, Sent<ReqOpenZhuLingMessage>(130222, () => Click(page, "m_Grid/100")).type);
				Assert.True(Shows(page, "m_Grid/100/m_OpenEffect"));
			}
			finally
			{
				LeaveForge(win);
			}
		}

		// The worn armor's part open at rank 2 level 1: a touch on its row picks it and shows its page, the levels
		// left to its top rank from q_equip_soul's rows of part 3 (rank 2, level 3): `Levels to the top: 2`; the
		// forge's answer (130115) at its top rank and level shows design_forge_24; the sword at its rank's last
		// level, its mission cleared, design_forge_27; the helmet, open with nothing worn, the no-equipment view
		// without the last part's labels, which sit under the holders it hides.
		[Fact]
		public void TheArmorsRowShowsItsForgePage()
		{
			PanelEquipForge page = ForgeTab(11602, new ZhuLingTypeInfo { equipType = 3, open = 0, need = 20, stage = 2, currLv = 1, currRate = 300, nextRate = 350, nextStage = 3 }, out BaseWindow win);
			try
			{
				Click(page, "m_Grid/1");
				Frames(2);
				Assert.True(Shows(page, "m_Grid/1/m_SelectBg"));
				Assert.False(Shows(page, "m_Grid/0/m_SelectBg"));
				Assert.Equal("3.0%", Text(page, "m_PropertyArea/m_ForgeCurrentAttr"));
				Assert.Equal("Levels to the top: 2", Text(page, "m_PropertyArea/m_ForgeTip"));
				Deliver(new ResZhuLingMessage { currentGoal = 80, zhuLingTypeInfo = new ZhuLingTypeInfo { equipType = 3, open = 0, need = 20, stage = 2, currLv = 3, currRate = 400, nextRate = 400, nextStage = 1 } });
				Frames(2);
				Assert.Equal("Top rank and level reached", Text(page, "m_PropertyArea/m_ForgeTip"));
				Deliver(new ResZhuLingMessage { currentGoal = 80, zhuLingTypeInfo = new ZhuLingTypeInfo { equipType = 1, open = 0, need = 30, stage = 1, currLv = 3, currRate = 200, nextRate = 300, nextStage = 1 } });
				Click(page, "m_Grid/0");
				Frames(2);
				Assert.Equal("Ready for the next rank", Text(page, "m_PropertyArea/m_ForgeTip"));
				Assert.Equal("Rank up", Text(page, "m_ForgeBtn/m_ForgeBtnLabel"));
				Click(page, "m_Grid/1000");
				Frames(2);
				Assert.True(Shows(page, "m_NoEquip") && Shows(page, "m_ForgeBtn_d"));
				Assert.False(Shows(page, "m_PropertyArea/m_ForgeTip") || Shows(page, "m_PropertyArea/m_ForgeCurrentRankLvl1") || Shows(page, "m_NeededGoldDescGO/m_NeededGold") || Shows(page, "m_ForgeBtn/m_ForgeBtnLabel"));
			}
			finally
			{
				LeaveForge(win);
			}
		}

		// The wing refine tab on a Feather Wing whose q_value (a copy of q_item) caps no attack recovery: the info
		// block shows HP `200` and the reduce-hurt row, not the vampire row nor the attack's full mark, the page
		// itself shown; taken off, the add button shows and the info block's labels hide with it.
		[Fact]
		public void TheWingRefineRowsShowUnderTheirHolders()
		{
			string[] items = Shipped("q_item");
			items = Array.ConvertAll(items, l => l.StartsWith("5\tFeather Wing\t") ? l.Replace("1_1000;5_1000;68_500;96_500", "1_1000;5_1000;68_500") : l);
			LoadTables(items, Shipped("q_item_strength"), Shipped("q_wing_refine"), Shipped("q_equip_promote"), Shipped("q_suit_new"), Shipped("q_refine_attr"), Shipped("q_global"), Shipped("q_systemmessage"));
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = 11603, itemModelId = 5, refineHp = 200 }, posite = (int)EM_EquWearType.Wing });
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinEquipMake);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/WingRefine/TabBtn");
				PanelWingRefine panel = ActivityWindowTests.Page<PanelWingRefine>(win);
				Assert.Equal("200", Text(panel, "m_InfoObj/m_HPLabel"));
				Assert.True(Shows(panel, "m_InfoObj/m_HPLabel") && Shows(panel, "m_InfoObj/ReduceHurtRow/m_ReduceHurtLabel"));
				Assert.False(Shows(panel, "m_InfoObj/VampireRow/m_VampireLabel") || Shows(panel, "m_InfoObj/m_AttFullObj"));

				Deliver(new UnwearEquipItemMessage { itemId = 11603, gridId = 9, pos = (byte)EM_EquWearType.Wing });
				Frames(2);
				Assert.True(Shows(panel, "m_AddBtn"));
				Assert.False(Shows(panel, "m_InfoObj/m_HPLabel") || Shows(panel, "m_InfoObj/ReduceHurtRow/m_ReduceHurtLabel"));
			}
			finally
			{
				win.F_ShowIndexTab(0);
				Close(EM_WinType.WinEquipMake);
				Deliver(new UnwearEquipItemMessage { itemId = 11603, gridId = 9, pos = (byte)EM_EquWearType.Wing });
				// The shipped Feather Wing again, for the tests after this one.
				GrowthGuildSlipTests.LoadShippedTables("q_item", "q_item_strength", "q_wing_refine", "q_equip_promote", "q_suit_new", "q_refine_attr", "q_global", "q_systemmessage");
			}
		}
	}
}
