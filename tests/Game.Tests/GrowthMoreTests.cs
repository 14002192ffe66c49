using System.Collections.Generic;
using Core.Panel;
using Core.Timer;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.JobChange;
using MU.UI.NewArtifact;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Growth jobs as the player does them: a class change card used from the bag
	/// (the server's 104107 through the bag's handler into JobChangeMgr) and an artifact
	/// strengthened from the artifact window (the request its button sends, the answer on the windows).
	/// </summary>
	[Collection("socket")]
	public class GrowthMoreTests
	{
		/// <summary>Runs frames until the window of the type is up (at most 60).</summary>
		private static T WaitWin<T>(EM_WinType type) where T : BaseWindow
		{
			for (int i = 0; i < 60 && UIManager.GetInstance().F_GetWindowByType(type) == null; i++)
			{
				Frames(1);
			}
			Frames(2);
			T win = UIManager.GetInstance().F_GetWindowByType(type) as T;
			Assert.NotNull(win);
			return win;
		}

		private static void Close(EM_WinType type)
		{
			UIManager.GetInstance().F_CloseWin(type);
			Frames(2);
		}

		private const string ROLE_CONVERT_HEADER = "q_id:int\tq_itemid:int\tq_role:str\tq_map:str\tq_level:str\tq_bag:int\tq_task:str\tq_back_item:str\tq_back_item2:str\tq_level_client:str\tq_convert_id_directly:int";

		private const string MAP_HEADER = "q_id:int\tq_is_compatible:int\tq_map_height:int\tq_map_min_level:int\tq_map_name:str\tq_map_pk:int\tq_map_plot:int\tq_map_prefabs:str\tq_map_ride:int\tq_map_width:int\tq_map_zones:int\tq_mapresid:str\tq_vip:int\tq_cost_gold:str";

		/// <summary>Card 6101 changes among 101, 201 and 301 on map 7302 (maps 7301, 7302); card 6102 on any map; item 6103 is no card.</summary>
		private static void CardTables()
		{
			LoadTables(new[] { "q_item", ITEM_HEADER, ItemRow(6101, "Change Card"), ItemRow(6102, "Field Change Card"), ItemRow(6103, "Apple") },
				new[] { "q_role_convert", ROLE_CONVERT_HEADER, "1\t6101\t101;201;301\t7302\t\t0\t\t\t\t\t0", "2\t6102\t101;201\t\t\t0\t\t\t\t\t0" },
				new[] { "q_map", MAP_HEADER, "7301\t0\t256\t1\tLorencia\t0\t0\t\t1\t256\t0\tmap_1\t0\t", "7302\t0\t256\t1\tDevias\t0\t0\t\t1\t256\t0\tmap_7\t0\t" });
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_JobConvertDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_JobConvertDB.F_InitConfigInfo();
			Scene();
			Close(EM_WinType.WinJobChange);
			Deliver(new ResMyPlayerInfoMessage { personId = 9401, name = "hero", level = 120, job = 101 });
			JobChangeMgr.GetInstance().V_OpenWinItemID = 0;
			JobChangeMgr.GetInstance().V_TargetMapId = 0;
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 88001, itemModelId = 6101, num = 1, gridId = 1 });
			bag.items.Add(new ItemInfo { itemId = 88002, itemModelId = 6102, num = 1, gridId = 2 });
			bag.items.Add(new ItemInfo { itemId = 88003, itemModelId = 6103, num = 1, gridId = 3 });
			Deliver(bag);
		}

		// Job change: a card used away from its map (the server's 104107 names the card's model)
		// waits for that map; once the map has loaded the change window opens with the card's jobs.
		[Fact]
		public void ChangeCardUsedAwayFromItsMapOpensTheWindowOnceThatMapHasLoaded()
		{
			CardTables();
			SceneMgr.GetInstance().F_SetCurrentMapId(7301);
			Deliver(new ResUseItemSuccessMessage { itemId = 6101 });
			Frames(12);
			Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinJobChange));
			Assert.Equal(88001L, JobChangeMgr.GetInstance().V_OpenWinItemID);
			Assert.Equal(7302, JobChangeMgr.GetInstance().V_TargetMapId);

			// A plot an earlier test's map left pending is not this map's.
			MU.Scence.Plot.PlotManager.GetInstance().V_PlotConfig.F_Clear();
			SceneMgr.GetInstance().F_SetCurrentMapId(7302);
			EventMgr.GetInstance().RaiseEvent(EM_EventType.MapAllLoadingFinish.ToString(), new object[] { 7302 });
			TimerHeap.F_AddTime(600);
			TimerHeap.Tick();
			WinJobChangeMain win = WaitWin<WinJobChangeMain>(EM_WinType.WinJobChange);
			Assert.Equal(new[] { 101, 201, 301 }, win.V_Jobs);
			Assert.Equal(0L, JobChangeMgr.GetInstance().V_OpenWinItemID);
			Close(EM_WinType.WinJobChange);
			SceneMgr.GetInstance().F_ClearCurrentMapInfo();
		}

		// The card's map: on it (or a card for any map) the window opens at once; a used item that is
		// no change card opens nothing and leaves nothing waiting.
		[Fact]
		public void ChangeCardOnItsMapOpensAtOnceAndOtherItemsOpenNothing()
		{
			CardTables();
			SceneMgr.GetInstance().F_SetCurrentMapId(7301);
			Deliver(new ResUseItemSuccessMessage { itemId = 6103 });
			Frames(12);
			Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinJobChange));
			Assert.Equal(0L, JobChangeMgr.GetInstance().V_OpenWinItemID);

			Deliver(new ResUseItemSuccessMessage { itemId = 6102 });
			Assert.Equal(new[] { 101, 201 }, WaitWin<WinJobChangeMain>(EM_WinType.WinJobChange).V_Jobs);
			Close(EM_WinType.WinJobChange);

			SceneMgr.GetInstance().F_SetCurrentMapId(7302);
			Deliver(new ResUseItemSuccessMessage { itemId = 6101 });
			Assert.Equal(new[] { 101, 201, 301 }, WaitWin<WinJobChangeMain>(EM_WinType.WinJobChange).V_Jobs);
			Assert.Equal(0L, JobChangeMgr.GetInstance().V_OpenWinItemID);
			Close(EM_WinType.WinJobChange);
			SceneMgr.GetInstance().F_ClearCurrentMapInfo();
		}

		/// <summary>
		/// The shipped artifacts 5001 (kind 1: 40 exp to +1, top level +2) and 5002 (kind 2, devoured for
		/// 20 exp each); the server's info: slot 1 unlocked holding 5001 at +0 with exp pExp, two 5002 in
		/// the bag.
		/// </summary>
		private static NewArtifactModel ArtifactInfo(int pExp)
		{
			LoadShipped("q_item", "q_fetish", "q_fetish_strength");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_NewArtifactDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_NewArtifactDB.F_InitConfigInfo();
			EnterAs(9402);
			Close(EM_WinType.NewWinArtifactStrength);
			Close(EM_WinType.WinArtifact);
			ResFetishInfoMessage info = new ResFetishInfoMessage { unlockStep = 1, leftNum = 5 };
			info.unlockFetishs.AddRange(new[] { 1, 0, 0, 0 });
			info.embedFethis.Add(new ItemInfo { itemId = 95101, itemModelId = 5001, num = 1, knackStrengthen = pExp });
			info.fetishPack.Add(new ItemInfo { itemId = 95102, itemModelId = 5002, num = 1 });
			info.fetishPack.Add(new ItemInfo { itemId = 95103, itemModelId = 5002, num = 1 });
			Deliver(info);
			return NewArtifactMgr.GetInstance().V_Model;
		}

		// Artifact strength: the artifact window asks for the artifacts and shows the embedded
		// one; its strengthen window devours a picked bag artifact; the answer shows the new level
		// on both windows and the devoured artifact leaves the bag.
		[Fact]
		public void ArtifactWindowStrengthensTheEmbeddedArtifactWithAPickedOne()
		{
			NewArtifactModel model = ArtifactInfo(30);
			Sent<ReqFetishInfoMessage>(813001, () =>
			{
				UIManager.GetInstance().F_ShowWin(EM_WinType.WinArtifact);
				WaitWin<BaseWindow>(EM_WinType.WinArtifact);
			});
			BaseWindow artifactWin = WaitWin<BaseWindow>(EM_WinType.WinArtifact);
			Assert.Equal("Fetish of Storms", Text(artifactWin, "PanelArtifact/m_artifactList/slot1/m_NameLabel"));

			Click(artifactWin, "PanelArtifact/m_artifactList/slot1");
			WinArtifactStrength win = WaitWin<WinArtifactStrength>(EM_WinType.NewWinArtifactStrength);
			Assert.Equal("Fetish of Storms", Text(win, "M_artifactStrengthView/m_NameLabel"));
			Assert.Equal("30/40", Text(win, "M_artifactStrengthView/m_ExpLabel"));
			Transform grid = win.transform.Find("M_artifactStrengthView/m_MaterialGrid");
			Assert.Equal(2, grid.childCount);
			UICamera.Notify(grid.GetChild(0).gameObject, "OnClick", null);

			ReqFetishStrengthenMessage sent = Sent<ReqFetishStrengthenMessage>(813002, () => Click(win, "M_artifactStrengthView/m_StrengthBtn"));
			Assert.Equal(95101L, sent.fetishId);
			Assert.Equal(PanelArtifactStrength.LOCATION_EMBED, sent.fetishLocation);
			Assert.Single(sent.swallowIds);

			Deliver(new ResFetishStrengthenMessage { fetishLocation = sent.fetishLocation, leftNum = 4,
				fetishInfo = new ItemInfo { itemId = 95101, itemModelId = 5001, num = 1, intensify = 1, knackStrengthen = 10 } });
			Deliver(new ResFetishRemoveMessage { removeIds = new List<long>(sent.swallowIds) });
			Frames(2);
			Assert.Equal("+1", Text(win, "M_artifactStrengthView/m_LvLabel"));
			Assert.Equal("4", Text(win, "M_artifactStrengthView/m_LeftNumLabel"));
			Assert.Equal("+1", Text(artifactWin, "PanelArtifact/m_artifactList/slot1/m_LvLabel"));
			Assert.Single(model.fetishPack);
			Close(EM_WinType.NewWinArtifactStrength);
			Close(EM_WinType.WinArtifact);
		}

		// The strengthen panel's picking: a pick is refused once the picked exp fills the level
		// (diamonds double it); at the top level (no next strength row) nothing can be picked and
		// the strengthen button is off.
		[Fact]
		public void ArtifactPicksStopWhenTheLevelIsFullAndAtTheTopLevel()
		{
			NewArtifactModel model = ArtifactInfo(30);
			MU.Property.CEquipItem embedded = model.GetHasEmbedInfoByKind(1);
			UIManager.GetInstance().F_ShowWin(EM_WinType.NewWinArtifactStrength, true, view => ((WinArtifactStrength)view).F_Resh(embedded));
			WinArtifactStrength win = WaitWin<WinArtifactStrength>(EM_WinType.NewWinArtifactStrength);
			PanelArtifactStrength panel = win.GetComponentInChildren<PanelArtifactStrength>();
			Transform grid = win.transform.Find("M_artifactStrengthView/m_MaterialGrid");
			UICamera.Notify(grid.GetChild(0).gameObject, "OnClick", null);
			UICamera.Notify(grid.GetChild(1).gameObject, "OnClick", null);
			Assert.Single(panel.V_Selected);
			Assert.False(grid.GetChild(1).GetComponent<NewArtifactBagItem>().V_IsSelect);
			Assert.Equal("30[1eff00]+20[-]/40", Text(win, "M_artifactStrengthView/m_ExpLabel"));
			win.transform.Find("M_artifactStrengthView/m_DiamondToggle").GetComponent<UIToggle>().value = true;
			Assert.Equal(40, panel.F_GetSelectedExp());
			UICamera.Notify(grid.GetChild(0).gameObject, "OnClick", null);
			Assert.Empty(panel.V_Selected);

			Deliver(new ResFetishStrengthenMessage { fetishLocation = PanelArtifactStrength.LOCATION_EMBED, leftNum = 4,
				fetishInfo = new ItemInfo { itemId = 95101, itemModelId = 5001, num = 1, intensify = 2 } });
			Assert.False(panel.F_HasNextLv());
			Assert.False(win.transform.Find("M_artifactStrengthView/m_StrengthBtn").GetComponent<UIButton>().isEnabled);
			UICamera.Notify(grid.GetChild(0).gameObject, "OnClick", null);
			Assert.Empty(panel.V_Selected);
			Close(EM_WinType.NewWinArtifactStrength);
		}
	}
}
