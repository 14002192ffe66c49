using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Core.Panel;
using MU.Bag;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Task;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Taps in the world and the joystick (scenarios/world.json): a tap on the screen is cast
	/// from the scene's main camera into the colliders of the models (UICamera.onClick → UserMotor's
	/// scene click): an NPC is talked to (a shop or warehouse NPC opens its dialog, WinNpcChat), a
	/// monster becomes the target, the ground is walked to; the main UI's joystick walks the user.
	/// Models and the map's ground are the placeholders of Assets/prefabs.txt (Role/Npc/npc_merchant,
	/// Role/Npc/npc_keeper, Role/Monster/wolf, wholescene/map_100001).
	/// </summary>
	public class WorldTapTests
	{
		const int SHOP_NPC = 20102;
		const int STORE_NPC = 20103;
		const int BRANCH = 20091;

		/// <summary>
		/// The user in view with Merchant Lia (shop 101, and the branch task's NPC when pTaskAtShop) two
		/// cells east, Keeper Bram (the warehouse) two cells north and a wolf three cells west; the
		/// scene camera behind the user.
		/// </summary>
		static UserView World(bool pTaskAtShop = false)
		{
			GrowthActivityJobTests.EnterAs(7402);
			Vector2 at = BattleMgr.GetInstance().V_UserModel.V_GridPosition;
			int map = SceneMgr.GetInstance().V_CurrentMapId;
			List<string> global = new List<string> { "q_global" };
			global.AddRange(File.ReadAllLines(Path.Combine(Application.dataPath, "Config", "q_global.txt")));
			Support.LoadTables(
				new[] { "q_npc", NpcJobTests.Header("q_npc"),
					NpcJobTests.Row("q_npc", ("q_id", 999999), ("q_name", "Villager")),
					NpcJobTests.Row("q_npc", ("q_id", SHOP_NPC), ("q_map", map), ("q_x", (int)at.x + 2), ("q_y", (int)at.y), ("q_name", "Merchant Lia"),
						("q_function", 2), ("q_shop", 101), ("q_dialog", "Potions, fresh today."), ("q_resource", "npc_merchant")),
					NpcJobTests.Row("q_npc", ("q_id", STORE_NPC), ("q_map", map), ("q_x", (int)at.x), ("q_y", (int)at.y + 2), ("q_name", "Keeper Bram"),
						("q_function", 4), ("q_resource", "npc_keeper")) },
				new[] { "q_task_main", NpcJobTests.Header("q_task_main"),
					NpcJobTests.Row("q_task_main", ("q_taskid", BRANCH), ("q_name", "A Lost Letter"), ("q_finsh_type", 1), ("q_accept_npc", SHOP_NPC), ("q_endnpc", SHOP_NPC)) },
				new[] { "q_monster", NpcJobTests.Header("q_monster"), NpcJobTests.Row("q_monster", ("q_id", 3001), ("q_name", "Wolf"), ("q_monster_type", 1), ("q_sculpt_resid", "wolf")) },
				new[] { "q_map", NpcJobTests.Header("q_map"), NpcJobTests.Row("q_map", ("q_id", 100001), ("q_map_name", "Lorencia"), ("q_map_width", 3200), ("q_map_height", 3200), ("q_mapresid", "map_100001")) },
				new[] { "q_item", GrowthActivityJobTests.ITEM_HEADER,
					GrowthActivityJobTests.ItemRow(1, "Apple", ("q_max", 99)),
					GrowthActivityJobTests.ItemRow(3, "Short Sword", ("q_max", 1)) },
				global.ToArray(),
				File.ReadAllLines(Path.Combine(Application.dataPath, "Config", "q_crossworld_global.txt")).Prepend("q_crossworld_global").ToArray());
			DBMgr db = DBMgr.GetInstance();
			db.V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_NpcConfigDB.F_InitConfigInfo();
			db.V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_TaskConfigDB.F_InitConfigInfo();
			db.V_ItemConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_ItemConfigDB.F_InitConfigInfo();
			db.V_CGlobalConfigDB.F_InitConfigInfo();
			db.V_CrossServerConfigDB.F_InitConfigInfo();
			db.V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_MapConfigDB.F_InitConfigInfo();
			// A user view of its own: one an earlier test left may still be in its attack, which walks nowhere.
			BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
			// The map's walking grid, as its load makes it.
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateMapGrid(3200, 3200);
			UserView user = BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			BattleMgr.GetInstance().V_EntityModel.F_ClearModelLeaveMap();
			BattleMgr.GetInstance().V_AllViewMgr.V_NpcListView.F_Clear();
			EngineLoop.RunFrame();
			// A plot an earlier test's map left pending is not this map's.
			MU.Scence.Plot.PlotManager.GetInstance().V_PlotConfig.F_Clear();
			EventMgr.GetInstance().RaiseEvent(EM_EventType.MapAllLoadingFinish.ToString());
			if (pTaskAtShop)
			{
				Support.Deliver(new ResTaskCanAcceptMessage { canAcceptBranchList = { BRANCH } });
			}
			Support.Deliver(new ResMonsterReviveMessage { monster = new MonsterInfo { monsterId = 556, monsterModelId = 3001, level = 10, hp = 300, maxHp = 300,
				x = ((int)at.x - 3) * EntityPos.V_GRID_PIXEL_LEN, y = (int)at.y * EntityPos.V_GRID_PIXEL_LEN } });
			BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.F_SetScenceCameraActive(true);
			// The models load over a few frames; the camera looks at the user after a frame.
			Frames(10);
			return user;
		}

		/// <summary>
		/// A tap where the main camera shows the object, as the host's "tap" gives it (the scene click
		/// drops a tap within 0.1 s of the one before).
		/// </summary>
		static void Tap(GameObject pGo)
		{
			Thread.Sleep(120);
			UICamera.Tap(Camera.main.WorldToScreenPoint(pGo.transform.position));
		}

		static GameObject Npc(int pId)
		{
			return BattleMgr.GetInstance().V_AllViewMgr.V_NpcListView.F_GetNpcByModelId(pId).gameObject;
		}

		static void Leave()
		{
			MU.Base.Task.MainTaskModel task = TaskMgr.GetInstance().v_model.F_GetBranchModelById(BRANCH);
			if (task != null)
			{
				TaskMgr.GetInstance().v_model.F_DelTask(task);
			}
			UIManager.GetInstance().F_CloseWin(EM_WinType.NpcChat);
			UIManager.GetInstance().F_CloseWin(EM_WinType.TaskDeliver);
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinOpenStoreGrid);
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinEquipItemTip);
			TaskMgr.GetInstance().v_model.V_CurTask.F_Clear();
			BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
			BattleMgr.GetInstance().V_EntityModel.F_ClearModelLeaveMap();
			EngineLoop.RunFrame();
		}

		// A tap on a shop NPC beside the user selects it and talks to it: its dialog opens with its name
		// and words, and its shop button asks for the shop's goods (ReqShopList 105206 with the NPC's q_shop).
		[Fact]
		public void TappingAShopNpcOpensItsDialogWhoseShopButtonAsksForTheGoods()
		{
			UserView user = World();
			try
			{
				Tap(Npc(SHOP_NPC));
				Assert.Same(Npc(SHOP_NPC).GetComponent<NpcView>(), user.V_SelectView);
				WinNpcChat dialog = NpcJobTests.WaitWin<WinNpcChat>(EM_WinType.NpcChat);
				Assert.Contains(dialog.GetComponentsInChildren<UILabel>(), l => l.text == "Merchant Lia");
				Assert.Contains(dialog.GetComponentsInChildren<UILabel>(), l => l.text == "Potions, fresh today.");
				ReqShopListMessage req = Support.Sent<ReqShopListMessage>(105206, () => UICamera.Notify(dialog.transform.Find("m_FunctionBtn").gameObject, "OnClick", null));
				Assert.Equal(101, req.shopModelId);
			}
			finally
			{
				Leave();
			}
		}

		// At an NPC with a task and a shop the dialog offers both: its task button opens the task dialog
		// on the NPC's task; an NPC without one shows no task button.
		[Fact]
		public void ShopNpcWithATaskOffersTheTaskInItsDialog()
		{
			UserView user = World(true);
			try
			{
				user.F_EntitySelected(Npc(STORE_NPC).GetComponent<NpcView>(), true);
				Assert.False(NpcJobTests.WaitWin<WinNpcChat>(EM_WinType.NpcChat).transform.Find("m_TaskBtn").gameObject.activeSelf);
				UIManager.GetInstance().F_CloseWin(EM_WinType.NpcChat);
				Frames(2);

				user.F_EntitySelected(Npc(SHOP_NPC).GetComponent<NpcView>(), true);
				WinNpcChat dialog = NpcJobTests.WaitWin<WinNpcChat>(EM_WinType.NpcChat);
				GameObject task = dialog.transform.Find("m_TaskBtn").gameObject;
				Assert.True(task.activeSelf);
				UICamera.Notify(task, "OnClick", null);
				Assert.Equal(BRANCH, TaskMgr.GetInstance().v_model.V_CurTask.V_TaskId);
				NpcJobTests.WaitWin<WinDeliverView>(EM_WinType.TaskDeliver);
			}
			finally
			{
				Leave();
			}
		}

		// The warehouse: its NPC's dialog opens the store, which asks for its cells (112200) and shows
		// the server's (112100) and the first locked cell; a bag row puts its item in (ReqBagToStore
		// 112206 with the bag cell) and a double tap on a cell takes its item out (ReqStoreToBag 112207
		// with the store cell).
		[Fact]
		public void WarehouseNpcOpensTheStoreWhichPutsInAndTakesOut()
		{
			UserView user = World();
			try
			{
				Support.Deliver(new ResItemInfosMessage { cellNum = 25, items = { new ItemInfo { itemId = 900001, itemModelId = 1, num = 5, gridId = 1 } } });
				user.F_EntitySelected(Npc(STORE_NPC).GetComponent<NpcView>(), true);
				WinNpcChat dialog = NpcJobTests.WaitWin<WinNpcChat>(EM_WinType.NpcChat);
				WinOpenStoreGrid store = null;
				ReqStoreGetItemsMessage ask = Support.Sent<ReqStoreGetItemsMessage>(112200, () =>
				{
					dialog.F_OnClickFunction();
					store = NpcJobTests.WaitWin<WinOpenStoreGrid>(EM_WinType.WinOpenStoreGrid);
				});
				Assert.Equal(0, ask.npcid);
				Support.Deliver(new ResStoreItemInfosMessage { cellnum = 25, items = { new ItemInfo { itemId = 800001, itemModelId = 3, num = 1, gridId = 1 } } });
				Transform cell = store.transform.Find("m_StoreGrid/cell1");
				Assert.Equal("Short Sword", cell.Find("m_NameLabel").GetComponent<UILabel>().text);
				Assert.NotNull(store.transform.Find("m_StoreGrid/lock26"));

				ReqBagToStoreMessage put = Support.Sent<ReqBagToStoreMessage>(112206, () => UICamera.Notify(store.transform.Find("m_BagGrid/bag1").gameObject, "OnClick", null));
				Assert.Equal(1, put.bagCellId);

				// A double tap on a cell takes its item out.
				ReqStoreToBagMessage take = Support.Sent<ReqStoreToBagMessage>(112207, () =>
				{
					UICamera.Notify(cell.gameObject, "OnClick", null);
					UICamera.Notify(cell.gameObject, "OnClick", null);
				});
				Assert.Equal(1, take.storeCellId);
			}
			finally
			{
				BagMgr.GetInstance().V_StoreModel.F_InitAllStoreInfos(new Dictionary<int, MU.Property.CItemBase>());
				Leave();
			}
		}

		// A tap on a monster standing on the map's ground: both are hit and the monster wins, becoming
		// the user's target.
		[Fact]
		public void TappingAMonsterMakesItTheTarget()
		{
			UserView user = World();
			GameObject map = (GameObject)Object.Instantiate(Resources.Load("wholescene/map_100001"));
			try
			{
				MonsterView wolf = BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.F_GetMonsterById(556);
				Tap(wolf.gameObject);
				Assert.Same(wolf, user.V_SelectView);
				// The user walks up to it (its path is found on the next frame).
				Frames(2);
			}
			finally
			{
				Object.Destroy(map);
				Leave();
			}
		}

		// A tap on the map's ground walks the user there (ReqRunning 101201).
		[Fact]
		public void TappingTheGroundWalksThere()
		{
			World();
			GameObject map = (GameObject)Object.Instantiate(Resources.Load("wholescene/map_100001"));
			try
			{
				ReqRunningMessage run = Support.Sent<ReqRunningMessage>(101201, () =>
				{
					Tap(map.transform.Find("Ground/Spot").gameObject);
					Frames(3);
				});
				Assert.NotEmpty(run.positions);
			}
			finally
			{
				Object.Destroy(map);
				Leave();
			}
		}

		// The joystick: the main UI hands its joystick to the battle views; pressed and dragged up it
		// walks the user north (ReqJoystick 101210 from the user's cell to one further north).
		[Fact]
		public void JoystickDragWalksTheUser()
		{
			World();
			// The first scene's UI root and its UI camera (the host's).
			GameObject uiRoot = UIManager.GetInstance().V_WinList.gameObject;
			UIRoot root = uiRoot.AddComponent<UIRoot>();
			GameObject uiCamera = new GameObject("Camera");
			uiCamera.transform.parent = uiRoot.transform;
			Camera cam = uiCamera.AddComponent<Camera>();
			cam.orthographic = true;
			cam.orthographicSize = 1;
			cam.nearClipPlane = -10;
			cam.farClipPlane = 10;
			uiCamera.AddComponent<UICamera>();
			try
			{
				// A main UI an earlier map load left open was made without this UI camera.
				UIManager.GetInstance().F_CloseWin(EM_WinType.MainUIView);
				Frames(1);
				UIManager.GetInstance().F_ShowWin(EM_WinType.MainUIView);
				NpcJobTests.WaitWin<MainUIView>(EM_WinType.MainUIView);
				Frames(2);
				Joystick joystick = BattleMgr.GetInstance().V_AllViewMgr.V_Joystick;
				Assert.NotNull(joystick);
				Vector3 at = cam.WorldToScreenPoint(joystick.transform.position);
				Input.mousePosition = at;
				UICamera.Notify(joystick.gameObject, "OnPress", true);
				Input.mousePosition = at + new Vector3(0, 60, 0);
				UICamera.Notify(joystick.gameObject, "OnDrag", new Vector2(0, 60));
				ReqJoystickMessage step = Support.Sent<ReqJoystickMessage>(101210, () => Frames(2));
				Assert.Equal(step.startPosition.x, step.targetPosition.x);
				Assert.True(step.targetPosition.y > step.startPosition.y);
				UICamera.Notify(joystick.gameObject, "OnPress", false);
			}
			finally
			{
				Input.mousePosition = Vector3.zero;
				UIManager.GetInstance().F_CloseWin(EM_WinType.MainUIView);
				BattleMgr.GetInstance().V_AllViewMgr.V_Joystick = null;
				Object.Destroy(root);
				Object.Destroy(uiCamera);
				Frames(1);
				uiRoot.transform.localScale = Vector3.one;
				Leave();
			}
		}
	}
}
