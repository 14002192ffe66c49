// A drag on a model's texture turns the model (TouchRotate, which reads NGUI's current touch).
// The fifth promotion's stage texts, the mount items' part in their tips, and the eudemon's
// idle line once auto-fight stops.
using Core.MVC;
using Core.Panel;
using MU.Bag;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using MU.UI.Boss;
using MU.UI.HeadUI;
using MU.UI.Tip;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class ModelTurnTextsTests
	{
		// The mount window's guise page shows the Swift Steed on its texture; a drag 60 px left turns it 30 degrees
		// (half a degree a pixel, against the drag's direction); the horse page's texture turns its own.
		[Fact]
		public void DraggingTheMountsTextureTurnsItsModel()
		{
			LoadShipped("q_horse", "q_item", "q_global");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 9101, name = "hero", level = 12 });
			ResHorseInfoMessage horse = new ResHorseInfoMessage { playerId = 9101, displayLayer = 1 };
			horse.horseRecords.Add(new HorseInfo { layer = 1, level = 3 });
			Deliver(horse);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinHorse);
			WindowPagesTests.Tab(win, "Guise");
			try
			{
				GameObject model = ModelShowTests.Model(win, "m_TabBtnList/m_AllTabBtn/Guise/TabPanelObj/m_showTexture");
				Assert.Equal("zq_1", model.name);
				float before = model.transform.localEulerAngles.y;

				UICamera.Drag(win.transform.Find("m_TabBtnList/m_AllTabBtn/Guise/TabPanelObj/m_showTexture").gameObject, Vector2.zero, new Vector2(-60, 0));
				Assert.Equal((before + 30) % 360, model.transform.localEulerAngles.y, 3);
				WindowPagesTests.Tab(win, "Horse");
				ModelShowTests.DragTurns(win, "m_TabBtnList/m_AllTabBtn/Horse/TabPanelObj/m_showTexture");
			}
			finally
			{
				Close(EM_WinType.WinHorse);
			}
		}

		// The fifth promotion's page names the stage of the player's promotion task (its q_chapter_changejob): stage 2
		// on task 30002, and once that is done (120102) stage 3 on task 30003.
		[Fact]
		public void FifthPromotionPageNamesTheTasksStage()
		{
			LoadShipped("q_soul_awakening", "q_task_main", "q_item", "q_global");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SoulAwakeningDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9102);
			Deliver(new ResMainTaskChangeMessage { task = new MainTaskInfo { modelId = 30002 } });
			try
			{
				BaseWindow win = Open<BaseWindow>(EM_WinType.WinPromotionJob);
				Assert.Equal("Stage 2: the wing scales", Text(win, "PanelFifthPromotionJob/m_ShowTaskRoot/m_StageLabel"));

				Deliver(new ResTaskFinishMessage { type = 1, modelId = 30002 });
				Deliver(new ResMainTaskChangeMessage { task = new MainTaskInfo { modelId = 30003 } });
				win = Open<BaseWindow>(EM_WinType.WinPromotionJob);
				Assert.Equal("Stage 3: the wing scales", Text(win, "PanelFifthPromotionJob/m_ShowTaskRoot/m_StageLabel"));
			}
			finally
			{
				Close(EM_WinType.WinPromotionJob);
				MU.Task.TaskMgr.GetInstance().v_model.F_FinshTransTask(30002);
				MU.Task.TaskMgr.GetInstance().v_model.F_FinshTransTask(30003);
			}
		}

		// The mount's items are no equipment part: the tips of the Horse Fodder (q_item 3001) and the Mount Skill Book
		// (3003) read the part of kind 0, as the other plain items do, not `Weapon`.
		[Fact]
		public void MountItemsTipsNameNoEquipmentPart()
		{
			LoadShipped("q_item", "q_global");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			Scene();
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 910301, itemModelId = 3001, num = 5, gridId = 1 });
			bag.items.Add(new ItemInfo { itemId = 910302, itemModelId = 3003, num = 3, gridId = 2 });
			Deliver(bag);
			try
			{
				foreach (long id in new[] { 910301L, 910302L })
				{
					UtilTip.F_ShowTip(BagMgr.GetInstance().V_BagModel.F_GetPackItem(id), EM_ItemTipType.ItemOnlyShow);
					BaseWindow tip = WaitFor<BaseWindow>(EM_WinType.WinEquipItemTip);
					Assert.Equal("None", Text(tip, "m_Tail/m_partParent/m_partLabel"));
					UtilTip.F_CloseAllTip();
					Frames(2);
				}
			}
			finally
			{
				UtilTip.F_CloseAllTip();
				Deliver(new ResItemInfosMessage { cellNum = 25 });
			}
		}

		/// <summary>The line the user's eudemon's bubble shows now, or null.</summary>
		private static string Said()
		{
			foreach (UILabel l in BattleMgr.GetInstance().V_AllViewMgr.V_HeadTextRoot.GetComponentsInChildren<UILabel>())
			{
				if (l.name == "m_DialogLabel" && l.GetComponentInParent<EudemonHeadUI>() != null) return l.text;
			}
			return null;
		}

		// With auto-fight on (as the tracker's daily task leaves it), the boss home's OK turns it off and asks to enter
		// (720211); the user's eudemon says its idle line (q_magicbook_bubble type 5) about 20 s of game time later, not before.
		[Fact]
		public void TheEudemonSaysItsIdleLineAfterTheBossHomesOkStopsAutoFight()
		{
			LoadShipped("q_global", "q_item", "q_systemmessage", "q_map", "q_monster", "q_monster_boss", "q_dungeon_base", "q_shop", "q_magicbook_bubble", "q_magicbook_quality");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ShopConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_EudemonCofigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_EudemonCofigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9103);
			BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.MAGICBOOK_QUALITY, 0);
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			Deliver(new ResGoldChangeMessage { gold = 100 });
			Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo { level = 4, realLevel = 4, open = true, remain = 2000000000 } });
			try
			{
				Deliver(new ResChangeMagicbookShowMessage { playerId = 9103, type = 1 });
				Until(() => BattleMgr.GetInstance().V_AllViewMgr.V_HeadTextRoot.GetComponentInChildren<EudemonHeadUI>() != null);
				BattleMgr.GetInstance().V_UserModel.V_AutoFightState = true;
				WinMonsterBoss boss = Open<WinMonsterBoss>(EM_WinType.WinMonsterBoss);
				boss.F_ShowIndexTab((int)EM_WinMonsterBossPage.OutdoorBoss);
				PanelPrivateBoss panel = ActivityWindowTests.Page<PanelPrivateBoss>(boss);
				UICamera.Notify(panel.transform.Find("m_Grid/2002").gameObject, "OnClick", null);
				Frames(2);
				Click(panel, "Container/btu_005");
				WinPrivateBossItem item = WaitFor<WinPrivateBossItem>(EM_WinType.WinPrivateBossItem);
				// The map's line of the entry has had its 6 s.
				Time.timeScale = 20f;
				Until(() => Said() == null);
				Time.timeScale = 1f;

				Assert.Contains(720211, SentIds(() => Click(item, "m_BtnOk")));
				Assert.False(BattleMgr.GetInstance().V_UserModel.V_AutoFightState);
				float stopped = Time.time;
				// Ten times faster: a frame gap of over 2 s of game time would skip the line (it fires within a second
				// of its whole second, 20 s on).
				Time.timeScale = 10f;
				Until(() => Said() != null);
				Assert.Equal("Resting? The monsters are not.", Said());
				Assert.True(Time.time - stopped >= 18, "said after " + (Time.time - stopped) + " s");
			}
			finally
			{
				Time.timeScale = 1f;
				BattleMgr.GetInstance().V_UserModel.V_AutoFightState = false;
				Close(EM_WinType.WinPrivateBossItem, EM_WinType.WinMonsterBoss);
				Deliver(new ResGoldChangeMessage { gold = 0 });
				Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo() });
				BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
			}
		}
	}
}
