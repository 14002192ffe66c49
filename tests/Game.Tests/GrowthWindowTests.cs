using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using MU.UI.RoleInfo;
using MU.UI.Totem;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Growth windows that the game's prefabs join (issue 52): the totem page's equip window and its
	/// add-count window, the title kinds, the outfit page, wardrobe and preview, and the shield skill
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
		}

		private static void LoadShippedTables(params string[] names)
		{
			LoadShipped(names);
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
		}

		/// <summary>Totem 2 (Frost) with its five equipments worn, a Totem Essence in the totem pack, 3 Spirit Stones in the bag; the totem window open on it.</summary>
		private static BaseWindow FrostTotem()
		{
			LoadShippedTables("q_global", "q_item", "q_totem", "q_totem_equip", "q_totem_strength", "q_totem_skill");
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

		// The add-count button opens WinAddActivatableTotemCnt on the next step's cost (q_global 977: one Spirit
		// Stone for one totem more); its button asks for it (528305).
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
			}
			finally
			{
				Close(EM_WinType.WinTotemAddTotemCnt, EM_WinType.WinTotem);
			}
		}

		/// <summary>The shipped outfits (Azure Robe of quality 5, Crimson Robe of 3) and the wardrobe's filter options.</summary>
		private static void Wardrobe(long playerId)
		{
			LoadShippedTables("q_global", "q_item", "q_fashion_attribute", "q_fashion_wardrobe", "q_systemsetting", "q_system_screen");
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
			try
			{
				Click(role, "FashionInfo/_iconWeapon");
				BaseWindow storage = WaitFor<BaseWindow>(EM_WinType.FashionStorage);
				Assert.Equal("Weapon outfits", Text(storage, "m_title"));
				Close(EM_WinType.FashionStorage);

				Click(role, "FashionInfo/_iconArmor/m_Icon");
				BaseWindow tip = WaitFor<BaseWindow>(EM_WinType.WinEquipItemTip);
				Assert.Contains("Crimson Robe", Text(tip, "m_Head/m_nameLabel"));
			}
			finally
			{
				Close(EM_WinType.WinEquipItemTip, EM_WinType.FashionStorage, EM_WinType.WinRole);
			}
		}

		// WinShieldSkill lists q_shield_skill's skills; at shield level 2 the Shield Bash is selected, and learning
		// it (the bag holds its Shield Dust) sends 744005 with its id.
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
				ReqShieldSkillStudyMessage sent = Sent<ReqShieldSkillStudyMessage>(744005, () => Click(win, "m_LearnBtn"));
				Assert.Equal(1, sent.skillId);
			}
			finally
			{
				Close(EM_WinType.WinShieldSkill);
			}
		}
	}
}
