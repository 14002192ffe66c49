// Parts that sat beside the holder their code switches: the mount guise's button faces and texts, the
// compound trees' names in their picked and unpicked looks, and the item tip tail's job and part labels (the soul
// slots' take-off button and stage line are checked in ShippedDataJobTests' soul page test, which takes their path).
// Each is hidden where its code hides it and shown where its code shows it.
using Core.Panel;
using MU.Bag;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using MU.UI.Compound;
using MU.UI.rune;
using MU.UI.Tip;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class GuiseSoulCompoundTailTests
	{
		private static bool Shows(Component pRoot, string pPath)
		{
			Transform t = pRoot.transform.Find(pPath);
			Assert.NotNull(t);
			return t.gameObject.activeInHierarchy;
		}

		// The mount guise (PanelHorseGuise.SetBtnShow): the ridden Swift Steed shows the ride button's face
		// (`tongyong_0003`) and the feed buttons' faces and texts, not the unlock button's face; the locked Storm Wolf
		// the unlock button's face alone. The owned Flame Lion at its top stage (its layer's one level) reads
		// horse_PanelHorseGuise_desc2 in its cell.
		[Fact]
		public void TheGuiseShowsOnlyTheFacesOfTheButtonsItShows()
		{
			LoadShipped("q_horse", "q_horse_skill", "q_item", "q_global");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_HorseSkillConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HorseSkillConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 11701, name = "hero", level = 12 });
			ResHorseInfoMessage horse = new ResHorseInfoMessage { playerId = 11701, displayLayer = 1 };
			horse.horseRecords.Add(new HorseInfo { layer = 1, level = 3 });
			horse.horseRecords.Add(new HorseInfo { layer = 3, level = 1 });
			Deliver(horse);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinHorse);
			WindowPagesTests.Tab(win, "Guise");
			const string GUISE = "m_TabBtnList/m_AllTabBtn/Guise/TabPanelObj/";
			string[] ridden = { "m_btn_ChangeGuise/m_sp_ChangeGuise", "m_btn_Feed/m_sp_Feed", "m_btn_Feed/m_txt_Feed", "m_btn_autoFeed/m_sp_autoFeed", "m_btn_autoFeed/m_txt_autoFeed" };
			try
			{
				Assert.All(ridden, p => Assert.True(Shows(win, GUISE + p), p));
				Assert.Equal("tongyong_0003", win.transform.Find(GUISE + ridden[0]).GetComponent<UISprite>().spriteName);
				Assert.False(Shows(win, GUISE + "m_btn_UnLock/m_sp_UnLock"));
				Assert.Equal("Top stage", Text(win, GUISE + "m_Grid/horse3/m_Layer"));

				Click(win, GUISE + "m_Grid/horse2");
				Frames(2);
				Assert.True(Shows(win, GUISE + "m_btn_UnLock/m_sp_UnLock"));
				Assert.All(ridden, p => Assert.False(Shows(win, GUISE + p), p));
			}
			finally
			{
				Close(EM_WinType.WinHorse);
				// The mount tables read here stay out of the tests that load none.
				DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
				DBMgr.GetInstance().V_HorseSkillConfigDB.F_UnLoadNoUseConfigInfo();
			}
		}

		// WinCompound's tree: the Potions group and its Mana Potion recipe show their unpicked names alone; a touch on
		// the recipe shows its picked name alone; a touch on the group picks the group and unpicks the recipe.
		[Fact]
		public void TheCompoundTreeShowsEachNodesNameInItsCurrentLookAlone()
		{
			LoadShipped("q_item", "q_equip_compose", "q_systemmessage");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CompoundDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			Scene();
			CompoundMgr.GetInstance();
			WinCompound win = Open<WinCompound>(EM_WinType.WinCompound);
			try
			{
				PanelYonghengCompound page = null;
				Until(() => (page = win.GetComponentInChildren<PanelYonghengCompound>()) != null);
				Transform group = page.transform.Find("m_Table/m_ParentItemPrefab(Clone)");
				Transform recipe = group.Find("m_Grid/m_ExpandItemPrefab(Clone)");
				Assert.True(Shows(group, "m_DisactiveObjs/m_DisActiveName") && Shows(recipe, "m_DisactiveObjs/m_DicactiveNameLabel"));
				Assert.False(Shows(group, "m_ActiveObjs/m_NameLabel") || Shows(recipe, "m_ActiveObjs/m_ActiveNameLabel"));

				UICamera.Notify(recipe.gameObject, "OnPress", true);
				Assert.True(Shows(recipe, "m_ActiveObjs/m_ActiveNameLabel"));
				Assert.False(Shows(recipe, "m_DisactiveObjs/m_DicactiveNameLabel"));

				Click(page, "m_Table/m_ParentItemPrefab(Clone)");
				Assert.True(Shows(group, "m_ActiveObjs/m_NameLabel") && Shows(recipe, "m_DisactiveObjs/m_DicactiveNameLabel"));
				Assert.False(Shows(group, "m_DisactiveObjs/m_DisActiveName") || Shows(recipe, "m_ActiveObjs/m_ActiveNameLabel"));
			}
			finally
			{
				Close(EM_WinType.WinCompound);
			}
		}

		// The rune window's compound tab: the unlocked Frostfire recipe (no elite progress told) shows no lock look's name,
		// its unpicked name alone, and once touched its picked name alone.
		[Fact]
		public void TheRuneCompoundTreeShowsAnUnlockedNodesNameInItsCurrentLookAlone()
		{
			WinRune win = GrowthWindowTests.RunePage(11703);
			FunctionOpenMgr.GetInstance().V_Model.F_AddOpenFunction(EM_QFunction.RuneCompound, false);
			try
			{
				Transform page = GrowthWindowTests.RuneTab(win, "Compound");
				Transform node = page.Find("m_Table/m_ParentItemPrefab(Clone)/m_Grid/m_ExpandItemPrefab(Clone)");
				Assert.False(Shows(node, "m_LockGo/m_LockName") || Shows(node, "m_ActiveObjs/m_ActiveNameLabel"));
				Assert.True(Shows(node, "m_DisactiveObjs/m_DicactiveNameLabel"));

				UICamera.Notify(node.gameObject, "OnPress", true);
				Assert.True(Shows(node, "m_ActiveObjs/m_ActiveNameLabel"));
				Assert.False(Shows(node, "m_DisactiveObjs/m_DicactiveNameLabel") || Shows(node, "m_LockGo/m_LockName"));
			}
			finally
			{
				FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(EM_QFunction.RuneCompound, false);
				GrowthWindowTests.RuneTab(win, "Embed");
				Close(EM_WinType.WinRune);
			}
		}

		// An item tip's tail (TipTail): the Crimson Robe's shows no job or part; the Short Sword's its part, `Weapon`,
		// and no job; the Warrior's Old Blade (warriors) its job, `Warrior`, and its part.
		[Fact]
		public void AnItemTipsTailShowsTheJobAndPartOnlyUnderTheRowsItShows()
		{
			LoadShipped("q_item", "q_global", "q_fashion_attribute");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_FashionAttributeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FashionAttributeDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 11704, name = "hero", level = 120, job = 101 });
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 11705, itemModelId = 8101, gridId = 1, num = 1 });
			bag.items.Add(new ItemInfo { itemId = 11706, itemModelId = 3, gridId = 2, num = 1 });
			bag.items.Add(new ItemInfo { itemId = 11707, itemModelId = 12, gridId = 3, num = 1 });
			Deliver(bag);
			const string JOB = "m_Tail/m_jobParent/m_jobLabel", PART = "m_Tail/m_partParent/m_partLabel";
			try
			{
				UtilTip.F_ShowTip(BagMgr.GetInstance().V_BagModel.F_GetPackItem(11705L), EM_ItemTipType.BagFashion);
				WinTipItem tip = WaitFor<WinTipItem>(EM_WinType.WinEquipItemTip);
				Assert.False(Shows(tip, JOB) || Shows(tip, PART));
				// Its head names its kind: the robe's q_kind is the armor's slot, the body outfit.
				Assert.Equal("Body outfit", Text(tip, "m_Head/m_fashionType"));
				UtilTip.F_CloseAllTip();
				Frames(2);

				UtilTip.F_ShowTip(BagMgr.GetInstance().V_BagModel.F_GetPackItem(11706L), EM_ItemTipType.ItemOnlyShow);
				tip = WaitFor<WinTipItem>(EM_WinType.WinEquipItemTip);
				Assert.False(Shows(tip, JOB));
				Assert.True(Shows(tip, PART));
				Assert.Equal("Weapon", Text(tip, PART).Trim());
				UtilTip.F_CloseAllTip();
				Frames(2);

				UtilTip.F_ShowTip(BagMgr.GetInstance().V_BagModel.F_GetPackItem(11707L), EM_ItemTipType.ItemOnlyShow);
				tip = WaitFor<WinTipItem>(EM_WinType.WinEquipItemTip);
				Assert.True(Shows(tip, JOB) && Shows(tip, PART));
				Assert.Equal("Warrior", Text(tip, JOB));
			}
			finally
			{
				UtilTip.F_CloseAllTip();
				Deliver(new ResItemInfosMessage { cellNum = 25 });
				Frames(2);
			}
		}
	}
}
