// The growth pages' rows, slots and templates that a placeholder
// line now makes: the talisman page's worn seal slots, the fifth promotion's stage cells, a five-ring's masteries, the
// mount guise's rising exp line, the wing refine tab's model view and the monster book's equip cards.
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class GrowthSlotsTests
	{
		/// <summary>The active object at the path under the window, waiting for it (a copy a later frame makes).</summary>
		private static Transform Shows(Component pWin, string pPath)
		{
			Transform t = null;
			Until(() => (t = pWin.transform.Find(pPath)) != null && t.gameObject.activeInHierarchy);
			Assert.NotNull(t);
			Assert.True(t.gameObject.activeInHierarchy);
			return t;
		}

		// The talisman page's slots (m_TalismanSlots) show the server's slots: the worn Seal of Dawn, an empty slot and a locked
		// one; the seal's touch opens its tip as worn (its slot `Slot: Attack`, q_global 7016; its level 3's strength line in
		// ItemTip_Common_Strength's one text), the locked slot's gives 70013.
		[Fact]
		public void TalismanSlotsShowTheWornSealAndTheLockedSlotRefuses()
		{
			LoadShipped("q_global", "q_item", "q_talisman", "q_talisman_strength", "q_systemsetting", "q_system_screen", "q_systemmessage");
			DBMgr.GetInstance().V_TalismanDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TalismanDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			EnterAs(8501);
			ResTalismanInfo info = new ResTalismanInfo { dust = 250 };
			info.talismanStorage.Add(new TalismanHole { available = true, level = 3, talisman = new Talisman { id = 11, itemId = 4001 } });
			info.talismanStorage.Add(new TalismanHole { available = true, type = 1, talisman = new Talisman() });
			info.talismanStorage.Add(new TalismanHole { available = false, type = 2, talisman = new Talisman() });
			Deliver(info);
			BaseWindow role = Open<BaseWindow>(EM_WinType.WinRole);
			WindowPagesTests.Tab(role, "Talisman");
			try
			{
				const string SLOTS = "m_TabBtnList/m_AllTabBtn/Talisman/TabPanelObj/m_TalismanSlots/";
				Assert.Equal("Seal of Dawn", Text(role, SLOTS + "0/m_Icon/m_NameLabel"));
				Assert.True(role.transform.Find(SLOTS + "0/m_Icon").gameObject.activeSelf);
				Assert.False(role.transform.Find(SLOTS + "1/m_Icon").gameObject.activeSelf);
				Assert.False(role.transform.Find(SLOTS + "1/m_LockObj").gameObject.activeSelf);
				Assert.True(role.transform.Find(SLOTS + "2/m_LockObj").gameObject.activeSelf);

				Click(role, SLOTS + "0/m_ClickBtn");
				BaseWindow tip = WaitFor<BaseWindow>(EM_WinType.WinTalismanTip);
				Assert.Equal("[1eff00]Seal of Dawn[-]", Text(tip, "m_NameLabel"));
				Assert.Equal("Slot: Attack", Text(tip, "m_PosLabel"));
				Assert.Equal("Attack [1eff00]+50[-][1eff00](+60)[-]", Text(tip, "m_AttrLabel"));
				Close(EM_WinType.WinTalismanTip);

				Click(role, SLOTS + "2/m_ClickBtn");
				Assert.True(Shown("The third seal slot is not open yet"));
			}
			finally
			{
				Close(EM_WinType.WinTalismanTip, EM_WinType.WinRole);
			}
		}

		// The fifth promotion's stage cells (m_StageObjs, stages 1-3): on the stage-1 task the first is the current stage
		// (its lock effect) and unlit; the answer to a lit wing scale (103219) lights its sprite.
		[Fact]
		public void FifthPromotionStageCellsShowTheCurrentStageAndLightWithItsScale()
		{
			LoadShipped("q_soul_awakening", "q_task_main", "q_item", "q_global");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SoulAwakeningDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_InitConfigInfo();
			EnterAs(8502);
			Deliver(new ResMainTaskChangeMessage { task = new MainTaskInfo { modelId = 30001 } });
			try
			{
				BaseWindow win = Open<BaseWindow>(EM_WinType.WinPromotionJob);
				const string STAGES = "PanelFifthPromotionJob/m_StageObjs/";
				Assert.True(win.transform.Find(STAGES + "1/m_LockEff").gameObject.activeSelf);
				Assert.False(win.transform.Find(STAGES + "2/m_LockEff").gameObject.activeSelf);
				Assert.Equal("wuzhuan_0015", win.transform.Find(STAGES + "1/m_Sprite").GetComponent<UISprite>().spriteName);
				Assert.Equal("wuzhuan_0022", win.transform.Find(STAGES + "3/m_Sprite").GetComponent<UISprite>().spriteName);

				ResOpenSoulGridsMessage lit = new ResOpenSoulGridsMessage();
				lit.ids.Add(1);
				Deliver(lit);
				Frames(2);
				Assert.Equal("wuzhuan_0004", win.transform.Find(STAGES + "1/m_Sprite").GetComponent<UISprite>().spriteName);
			}
			finally
			{
				Close(EM_WinType.WinPromotionJob);
				PromotionMgr.GetInstance().V_model.F_RefreshSoulGrid(new List<int>());
				MU.Task.TaskMgr.GetInstance().v_model.F_FinshTransTask(30001);
			}
		}

		// The ring window on a five-ring (the ring chapter's Hunter's Ring 40, owned) lists its masteries of q_ringmastery for the
		// player's class; the first one open at level 12 is chosen for him, its select sends 133000 and the answer (133200) marks
		// it the current one; a touch on the one that needs the fifth job change shows 228017.
		[Fact]
		public void FiveRingListsItsMasteriesAndSelectsTheOpenOne()
		{
			LoadShipped("q_ring", "q_ringmastery", "q_systemmessage");
			DBMgr.GetInstance().V_RingConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 8503, name = "hero", level = 12, job = 101 });
			ResRingDataMessage rings = new ResRingDataMessage();
			rings.enabledRings.AddRange(new[] { 0, 0, 0, 0, 0 });
			rings.ownedRings.Add(40);
			Deliver(rings);
			Deliver(new ResDrogonRingInfoMessage());
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinRing, false, view => ((MU.UI.Ring.WinRingView)view).F_ShowRingBase(40));
			BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinRing);
			try
			{
				Transform grid = win.transform.Find("m_RingMastaerView/m_RingMasterGrid");
				Assert.Equal(3, grid.childCount);
				Transform keen = grid.GetChild(0);
				Assert.Equal("[00c0ff]Keen Eye[-]", keen.Find("m_SkillNameL").GetComponent<UILabel>().text);
				Assert.Equal("Opens after the fifth job change", grid.GetChild(1).Find("m_UnLockConL").GetComponent<UILabel>().text);
				Assert.Equal("Opens at level 50", grid.GetChild(2).Find("m_UnLockConL").GetComponent<UILabel>().text);
				Assert.True(keen.Find("m_SelectedGO").gameObject.activeSelf);
				Assert.False(grid.GetChild(1).Find("m_SelectedGO").gameObject.activeSelf);

				ReqSelectDrogonRingMysteryMessage sent = Sent<ReqSelectDrogonRingMysteryMessage>(133000, () => Click(win, "m_RingMastaerView/m_SelectMasteryBtn"));
				Assert.Equal(40, sent.id);
				Assert.Equal(1, sent.masteryId);
				Deliver(new ResSelectDrogonRingMysteryMessage { id = 40, masteryId = 1 });
				Assert.True(keen.Find("m_CurrentSelectTipGo").gameObject.activeSelf);
				Assert.True(win.transform.Find("m_RingMastaerView/m_CancelMasteryBtn").gameObject.activeSelf);

				UICamera.Notify(grid.GetChild(1).gameObject, "OnClick", null);
				Assert.True(Shown("This mastery opens after the fifth job change"));
			}
			finally
			{
				Close(EM_WinType.WinRing);
				Deliver(new ResDrogonRingInfoMessage());
			}
		}

		// The mount guise's auto-feed with 5 fodder (q_item 3001: 10 exp each) shows the rising exp line (HorseExpTips' copy of
		// m_Item) with the fodder's exp, `+10 exp`.
		[Fact]
		public void MountGuiseFeedShowsTheRisingExpLine()
		{
			LoadShipped("q_horse", "q_item", "q_global");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 8504, name = "hero", level = 12, gold = 100 });
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 900003, itemModelId = 3001, gridId = 1, num = 5 });
			Deliver(bag);
			ResHorseInfoMessage horse = new ResHorseInfoMessage { playerId = 8504, displayLayer = 1 };
			horse.horseRecords.Add(new HorseInfo { layer = 1, level = 3, curExp = 20 });
			Deliver(horse);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinHorse);
			WindowPagesTests.Tab(win, "Guise");
			try
			{
				SentIds(() => Click(win, "m_TabBtnList/m_AllTabBtn/Guise/TabPanelObj/m_btn_autoFeed"), 100);
				Transform line = Shows(win, "m_TabBtnList/m_AllTabBtn/Guise/TabPanelObj/m_horseExpTip/m_Parent/m_Item(Clone)");
				Assert.Equal("+10 exp", line.Find("m_Text").GetComponent<UILabel>().text);
			}
			finally
			{
				Close(EM_WinType.WinHorse);
			}
		}

		// The wing refine tab shows the worn Feather Wing's model (q_equip_resource wing_1) in its model view (the copy of
		// m_ModelShowPrefab), whose camera's picture is the tab's texture.
		[Fact]
		public void WingRefineTabShowsTheWornWingsModel()
		{
			LoadShipped("q_item", "q_wing_refine", "q_global", "q_systemmessage");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = 36, itemModelId = 5, refineHp = 200 }, posite = (int)EM_EquWearType.Wing });
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinEquipMake);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/WingRefine/TabBtn");
				MU.UI.EquipMake.WingRefineModelShow show = null;
				Until(() => (show = System.Array.Find(Object.FindObjectsOfType<MU.UI.EquipMake.WingRefineModelShow>(), s => s.V_Model != null)) != null);
				Assert.NotNull(show);
				Assert.Equal("wing_1", show.V_Model.name);
				Transform texture = win.transform.Find("m_TabBtnList/m_AllTabBtn/WingRefine/TabPanelObj/m_ShowTexture");
				Assert.Same(show.V_Camera.V_Texture, texture.GetComponent<UITexture>().mainTexture);
			}
			finally
			{
				Close(EM_WinType.WinEquipMake);
			}
		}

		// The album's equip page: the life slot's button opens WinMonsterBookEquipSecond with the owned life card
		// (monsterbook/equipSecondSubBookItem: `Life+500`), whose touch asks to equip it (525207).
		[Fact]
		public void AlbumEquipSlotListsTheFittingCardAndItsTouchEquipsIt()
		{
			LoadShipped("q_books_base", "q_books_map", "q_books_resolve");
			DBMgr.GetInstance().V_BookConfigDB.F_InitConfigInfo();
			EnterAs(8506);
			ResGetMonsterBooksMessage books = new ResGetMonsterBooksMessage { level = 1 };
			books.monsterBookId.AddRange(new[] { 5, 6, 7 });
			books.equipMonsterBookId.AddRange(new[] { 0, 0, 0, 0 });
			Deliver(books);
			Deliver(new ResOpenMonsterBookPanelMessage());
			BaseWindow album = WaitFor<BaseWindow>(EM_WinType.WinMonsterBook);
			try
			{
				const string EQUIP = "m_TabBtnList/m_AllTabBtn/Equip/";
				MU.UI.Common.TabPanelGrid tabs = album.GetComponentInChildren<MU.UI.Common.TabPanelGrid>();
				Until(() => tabs.LastToggle != null);
				Click(album, EQUIP + "TabBtn");
				Transform slots = null;
				Until(() => (slots = album.transform.Find(EQUIP + "TabPanelObj/m_grid")) != null && slots.childCount == 4);
				Frames(2);
				Click(album, EQUIP + "TabPanelObj/m_grid/0/m_btn");
				BaseWindow list = WaitFor<BaseWindow>(EM_WinType.WinMonsterBookEquipSecond);
				Transform card = list.transform.Find("m_grid/equipSecondSubBookItem(Clone)");
				Assert.Equal("Life+500", card.Find("m_lblProperty").GetComponent<UILabel>().text);
				ReqEquipMonsterBookMessage sent = Sent<ReqEquipMonsterBookMessage>(525207, () => UICamera.Notify(card.gameObject, "OnClick", null));
				Assert.Equal(5, sent.monsterBookId);
			}
			finally
			{
				Close(EM_WinType.WinMonsterBookEquipSecond, EM_WinType.WinMonsterBook);
			}
		}
	}
}
