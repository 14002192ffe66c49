// Parts the placeholder showed where their code would not (the boss home's panel on
// the main UI, an item tip's gem row, the skill book's detail pane; the auction window's leftover filter labels
// are checked in HolderPartsMoreTests) and reward templates with no component, so their copies showed no icon.
using System;
using System.Linq;
using Core.Panel;
using MU.Bag;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.UI;
using MU.UI.Base;
using MU.UI.Tip;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class HiddenPartsTests
	{
		private static string[] ShownTexts<T>(Component win, Func<T, string> text) where T : Component
		{
			return win.GetComponentsInChildren<T>().Select(text).ToArray();
		}

		// The boss home's panel: no line of the client shows it, so the main UI that a map's loading opens (the server's
		// map change, 101117) does not.
		[Fact]
		public void TheMainUiOfAMapShowsNoBossHomePanel()
		{
			LoadShipped("q_global", "q_map");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10201);
			Close(EM_WinType.MainUIView);
			SceneMgr.GetInstance().F_ClearCurrentMapInfo();
			// The loading window reports the program's first map load as a login's (its static m_IsFirstEnter): kept for the
			// tests after.
			System.Reflection.FieldInfo first = typeof(WinLoadingView).GetField("m_IsFirstEnter", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
			object wasFirst = first.GetValue(null);
			Deliver(new ResChangeMapMessage { mapId = 100001 });
			try
			{
				Until(() => UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) != null);
				MainUIView main = WaitFor<MainUIView>(EM_WinType.MainUIView);
				Assert.Equal(100001, SceneMgr.GetInstance().V_CurrentMapId);
				Assert.Empty(main.GetComponentsInChildren<PanelHomeBossUI>());
			}
			finally
			{
				Close(EM_WinType.MainUIView);
				SceneMgr.GetInstance().F_ClearCurrentMapInfo();
				first.SetValue(null, wasFirst);
			}
		}

		// An item tip's gem slots sit in its gem row: an apple's tip shows none, a sword's with a Ruby in one of its
		// two open sockets shows the Ruby and the empty socket.
		[Fact]
		public void AnItemTipShowsGemSlotsOnlyInItsGemRow()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item");
			Scene();
			ItemInfo sword = new ItemInfo { itemId = 10202, itemModelId = 3, gridId = 2, num = 1 };
			sword.gems.Add(new GemInfo { position = 0, itemModelId = 7 });
			sword.openGrids.AddRange(new[] { 0, 1 });
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 10201, itemModelId = 1, gridId = 1, num = 1 });
			bag.items.Add(sword);
			Deliver(bag);
			try
			{
				UtilTip.F_ShowTip(BagMgr.GetInstance().V_BagModel.F_GetPackItem(10201L), EM_ItemTipType.ItemOnlyShow);
				WinTipItem tip = WaitFor<WinTipItem>(EM_WinType.WinEquipItemTip);
				Assert.Empty(tip.GetComponentsInChildren<EquipTipStone>());
				UtilTip.F_CloseAllTip();
				Frames(2);

				UtilTip.F_ShowTip(BagMgr.GetInstance().V_BagModel.F_GetPackItem(10202L), EM_ItemTipType.ItemOnlyShow);
				tip = WaitFor<WinTipItem>(EM_WinType.WinEquipItemTip);
				Assert.Equal(new[] { "Ruby", "" }, ShownTexts<EquipTipStone>(tip, s => Text(s, "m_NameLabel")));
				Assert.All(tip.GetComponentsInChildren<EquipTipStone>(), s => Assert.Equal("m_stones", s.transform.parent.name));
			}
			finally
			{
				UtilTip.F_CloseAllTip();
				Deliver(new ResItemInfosMessage { cellNum = 25 });
				Frames(2);
			}
		}

		// The skill book's active page with no skill on the bar selects none and shows no detail pane; a touch on a
		// skill selects it and the pane shows its name.
		[Fact]
		public void TheSkillBooksDetailPaneShowsOnlyWithASelectedSkill()
		{
			LoadShipped("q_skill_model");
			DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10203);
			Deliver(new SkillInfosMessage { defaultSkill = 1001, skills = { new SkillInfo { skillId = 1, skillModelId = 1002, skillLevel = 1 } } });
			BaseWindow book = Open<BaseWindow>(EM_WinType.WinSkillbook);
			const string PAGE = "m_TabBtnList/m_AllTabBtn/Active/TabPanelObj/";
			try
			{
				Until(() => book.V_IsEffectFinish);
				Click(book, "m_TabBtnList/m_AllTabBtn/Active/TabBtn");
				Frames(2);
				Assert.False(book.transform.Find(PAGE + "m_SelectInfoView").gameObject.activeSelf);
				MU.UI.Skillbook.SkillbookItemView skill = book.GetComponentsInChildren<MU.UI.Skillbook.SkillbookItemView>().First();
				UICamera.Notify(skill.gameObject, "OnClick", null);
				Assert.True(book.transform.Find(PAGE + "m_SelectInfoView").gameObject.activeInHierarchy);
				Assert.Equal("Cyclone", Text(book, PAGE + "m_SelectInfoView/m_NameLabel"));
			}
			finally
			{
				Close(EM_WinType.WinSkillbook);
				Deliver(new SkillInfosMessage());
			}
		}

		// Reward rows: the Mordor window shows an icon per item of q_global 447 (Apple, Short Sword), with no count (its
		// attempts are its own label's), and the result window's reward row the Forge Spirit of the success's zhuling
		// (item 700011), each copy of a hidden template.
		[Fact]
		public void TheDungeonWindowsRewardRowsShowTheirItems()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_dungeon_base", "q_active_event");
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10205);
			ResLoadPlayerDungoenMessage records = new ResLoadPlayerDungoenMessage { fristRecord = "" };
			records.beans.Add(new RecordBean { q_group = 8001, count = 2 });
			Deliver(records);
			WinMordor mordor = Open<WinMordor>(EM_WinType.WinMordor);
			try
			{
				mordor.F_Refresh(8001, DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(10012));
				Assert.Equal(new[] { "Apple", "Short Sword" }, ShownTexts<ItemIconBase>(mordor, i => Text(i, "m_NameLabel")));
				Assert.Equal(new[] { "", "" }, ShownTexts<ItemIconBase>(mordor, i => Text(i, "m_NumLabel")));
				Assert.Equal("2", Text(mordor, "m_NumLabel"));
			}
			finally
			{
				Close(EM_WinType.WinMordor);
			}
			Deliver(new ResDungeonSuccessMessage { dungeonId = 8001, rank = 1, time = 95, exp = 45000, zhuling = 150 });
			WinMagicHollowDone done = WaitFor<WinMagicHollowDone>(EM_WinType.WinMagicHollowDone);
			try
			{
				Assert.Equal(new[] { "Forge Spirit" }, ShownTexts<DungeonDoneItem>(done, i => Text(i, "m_NameLabel")));
			}
			finally
			{
				Close(EM_WinType.WinMagicHollowDone);
			}
		}

		// An achievement row shows its q_awards as item icons (First blood: 2 Apples).
		[Fact]
		public void AnAchievementRowShowsItsRewardItems()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_achieve", "q_item");
			DBMgr.GetInstance().V_AchieveConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10206);
			ResAchievementInfoMessage info = new ResAchievementInfoMessage { total = 10 };
			info.infos.Add(new AchievementInfo { achievenmentId = 501, num = 1, complete = 1 });
			Deliver(info);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinAchievements);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Frames(2);
				MU.UI.Achievement.AchieveItemView row = Array.Find(win.GetComponentsInChildren<MU.UI.Achievement.AchieveItemView>(), r => r.F_GetAchieveId() == 501);
				Assert.NotNull(row);
				Assert.Equal(new[] { "Apple" }, ShownTexts<ItemIconBase>(row, i => Text(i, "m_NameLabel")));
				Assert.Equal(new[] { "2" }, ShownTexts<ItemIconBase>(row, i => Text(i, "m_NumLabel")));
			}
			finally
			{
				Close(EM_WinType.WinAchievements);
			}
		}
	}
}
