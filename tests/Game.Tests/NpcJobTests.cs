using System.Collections.Generic;
using System.IO;
using Core.Panel;
using MU.Base.Task;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Task;
using MU.UI;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Talking to an NPC: the map's NPCs come into view from the npc table when the
	/// map has loaded; selecting one the user stands at talks to it — a task NPC opens the task dialog
	/// (WinDeliverView, whose accept and hand-in buttons send ReqTaskAccept 120203 / ReqTaskFinish
	/// 120202), a shop NPC's dialog asks for its shop's goods (ReqShopList 105206) and the NPC shop refuses a
	/// buy the gold doesn't cover. Prefabs: UI/Window/mission/WinTaskDeliver, UI/Window/shop/WinNpcShop.
	/// </summary>
	public class NpcJobTests
	{
		const int TASK_NPC = 20101;
		const int SHOP_NPC = 20102;
		const int BRANCH = 20001;

		/// <summary>A row of a shipped table's header (read from Assets/Config) with the named columns set.</summary>
		internal static string Row(string pTable, params (string column, object value)[] pCells)
		{
			string header = Header(pTable);
			string[] columns = header.Split('\t');
			string[] row = new string[columns.Length];
			for (int c = 0; c < columns.Length; c++)
			{
				string col = columns[c].Substring(0, columns[c].IndexOf(':'));
				row[c] = string.Empty;
				foreach ((string column, object value) cell in pCells)
				{
					if (cell.column == col)
					{
						row[c] = cell.value.ToString();
					}
				}
			}
			return string.Join("\t", row);
		}

		internal static string Header(string pTable)
		{
			foreach (string line in File.ReadAllLines(Path.Combine(Application.dataPath, "Config", pTable + ".txt")))
			{
				if (line.Length > 0 && !line.StartsWith("#"))
				{
					return line;
				}
			}
			return null;
		}

		/// <summary>
		/// The user in view on the current map, with a task NPC and a shop NPC one and two cells east
		/// of it (the npc, task, shop and item tables loaded as the start does).
		/// </summary>
		static UserView UserBesideNpcs()
		{
			GrowthActivityJobTests.EnterAs(7401);
			Vector2 at = BattleMgr.GetInstance().V_UserModel.V_GridPosition;
			List<string> global = new List<string> { "q_global" };
			global.AddRange(File.ReadAllLines(Path.Combine(Application.dataPath, "Config", "q_global.txt")));
			int map = SceneMgr.GetInstance().V_CurrentMapId;
			Support.LoadTables(
				new[] { "q_npc", Header("q_npc"),
					Row("q_npc", ("q_id", 999999), ("q_name", "Villager")),
					Row("q_npc", ("q_id", TASK_NPC), ("q_map", map), ("q_x", (int)at.x + 1), ("q_y", (int)at.y), ("q_name", "Elder Rowan"), ("q_function", 1)),
					Row("q_npc", ("q_id", SHOP_NPC), ("q_map", map), ("q_x", (int)at.x + 2), ("q_y", (int)at.y), ("q_name", "Merchant Lia"), ("q_function", 2), ("q_shop", 101)) },
				new[] { "q_task_main", Header("q_task_main"),
					Row("q_task_main", ("q_taskid", BRANCH), ("q_name", "A Lost Letter"), ("q_finsh_type", 1), ("q_plot_desc", "Will you carry my letter?"), ("q_accept_npc", TASK_NPC), ("q_endnpc", TASK_NPC)) },
				new[] { "q_shop", Header("q_shop"),
					Row("q_shop", ("q_id", 10101), ("q_shop_type", 1), ("q_model_id", 101), ("q_sell", 1), ("q_money_type", 1), ("q_coin", 20)),
					Row("q_shop", ("q_id", 10102), ("q_shop_type", 1), ("q_model_id", 101), ("q_sell", 2), ("q_money_type", 2), ("q_gold", 500)) },
				new[] { "q_item", GrowthActivityJobTests.ITEM_HEADER,
					GrowthActivityJobTests.ItemRow(1, "Apple", ("q_max", 99)),
					GrowthActivityJobTests.ItemRow(2, "Mana Potion", ("q_max", 99)) },
				global.ToArray());
			DBMgr db = DBMgr.GetInstance();
			db.V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_NpcConfigDB.F_InitConfigInfo();
			db.V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_TaskConfigDB.F_InitConfigInfo();
			db.V_ShopConfigDB.F_InitConfigInfo();
			db.V_ItemConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_ItemConfigDB.F_InitConfigInfo();
			db.V_CGlobalConfigDB.F_InitConfigInfo();
			TaskMgr.GetInstance().v_model.F_Clear();    // no task an earlier list left (the shipped 10001 is this NPC's too)
			UserView user = BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			// The view kept from an earlier test's map entry stands where that left it: back beside the NPCs.
			user.V_EntityPos.V_Grid = at;
			// The map has loaded: its NPCs come into view (the NPC list view listens from its Start).
			BattleMgr.GetInstance().V_EntityModel.F_ClearModelLeaveMap();
			BattleMgr.GetInstance().V_AllViewMgr.V_NpcListView.F_Clear();
			EngineLoop.RunFrame();
			// A plot an earlier test's map left pending is not this map's.
			MU.Scence.Plot.PlotManager.GetInstance().V_PlotConfig.F_Clear();
			EventMgr.GetInstance().RaiseEvent(EM_EventType.MapAllLoadingFinish.ToString());
			EngineLoop.RunFrame();
			// The dialog opens only while the main UI (if there is one) shows its left centre.
			MainUIView main = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
			if (main != null)
			{
				main.F_ShowAllAnchor();
			}
			return user;
		}

		internal static T WaitWin<T>(EM_WinType pType) where T : BaseWindow
		{
			T win = null;
			for (int i = 0; i < 60 && win == null; i++)
			{
				EnterFrameManager.GetInstance().F_Update();
				EngineLoop.RunFrame();
				win = UIManager.GetInstance().F_GetWindowByType(pType) as T;
			}
			Assert.NotNull(win);
			return win;
		}

		static void Leave()
		{
			UIManager.GetInstance().F_CloseWin(EM_WinType.TaskDeliver);
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinNpcShop);
			TaskMgr.GetInstance().v_model.V_CurTask.F_Clear();
			BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
			BattleMgr.GetInstance().V_EntityModel.F_ClearModelLeaveMap();
			EngineLoop.RunFrame();
		}

		// Task accept and hand-in through the NPC dialog: talking to the NPC of an offered branch task
		// (ResTaskCanAccept 120106) makes it the current task and opens the dialog on it; its accept
		// button sends ReqTaskAccept 120203; once the server's change (120104) has it accepted, the
		// dialog talks about the hand-in, whose button sends ReqTaskFinish 120202.
		[Fact]
		public void TaskNpcDialogAcceptsAndHandsInTheTask()
		{
			UserView user = UserBesideNpcs();
			try
			{
				Support.Deliver(new ResTaskCanAcceptMessage { canAcceptBranchList = { BRANCH } });
				NpcView elder = BattleMgr.GetInstance().V_AllViewMgr.V_NpcListView.F_GetNpcByModelId(TASK_NPC);
				Assert.NotNull(elder);
				user.F_EntitySelected(elder, true);
				Assert.Equal(BRANCH, TaskMgr.GetInstance().v_model.V_CurTask.V_TaskId);
				WinDeliverView dialog = WaitWin<WinDeliverView>(EM_WinType.TaskDeliver);
				Assert.Contains(dialog.GetComponentsInChildren<UILabel>(), l => l.text == "A Lost Letter");
				Assert.Contains(dialog.GetComponentsInChildren<UILabel>(), l => l.text == "Elder Rowan");

				ReqTaskAcceptMessage accept = Support.Sent<ReqTaskAcceptMessage>(120203, () => dialog.F_AcceptTask());
				Assert.Equal(BRANCH, accept.taskId);
				Support.Deliver(new ResMainTaskChangeMessage { task = new MainTaskInfo { modelId = BRANCH } });
				MainTaskModel task = TaskMgr.GetInstance().v_model.F_GetBranchModelById(BRANCH);
				Assert.True(task.V_bAccept);

				for (int i = 0; i < 5; i++)
				{
					EngineLoop.RunFrame();
				}
				user.F_EntitySelected(elder, true);
				dialog = WaitWin<WinDeliverView>(EM_WinType.TaskDeliver);
				ReqTaskFinishMessage done = Support.Sent<ReqTaskFinishMessage>(120202, () => dialog.F_CompTask_s());
				Assert.Equal(BRANCH, done.taskId);
			}
			finally
			{
				Leave();
			}
		}

		// NPC shop: the shop's list (105105) opens WinNpcShop; a gold price above the player's gold is
		// refused (nothing sent, the buy-gold panel instead), a coin price the money covers is bought
		// (the first ReqBuyItem 105201 that goes out is the coin one).
		[Fact]
		public void NpcShopRefusesABuyTheGoldDoesNotCover()
		{
			UserBesideNpcs();
			try
			{
				Support.Deliver(new ResItemInfosMessage { cellNum = 25 });
				BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.GOLD, 100);
				BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.MONEY, 100);
				ResShopItemListMessage list = new ResShopItemListMessage { shopModelId = 101 };
				list.shopItemList.Add(new ShopItemInfo { sellId = 10101, modelId = 1, moneyType = "1", coin = 20 });
				list.shopItemList.Add(new ShopItemInfo { sellId = 10102, modelId = 2, moneyType = "2", gold = 500 });
				Support.Deliver(list);
				WinNpcShop shop = WaitWin<WinNpcShop>(EM_WinType.WinNpcShop);
				Assert.Equal(101, shop.V_ShopModelId);

				ReqBuyItemMessage buy = Support.Sent<ReqBuyItemMessage>(105201, () =>
				{
					shop.F_SelectItem(1);
					shop.F_OnClickBuy();    // 500 gold > 100: refused
					shop.F_SelectItem(0);
					shop.F_OnClickBuy();    // 20 coin <= 100: sent
				});
				Assert.Equal(10101, buy.sellId);
				Assert.Equal(1, buy.num);
				Assert.Equal(1, buy.costType);
				Assert.Equal(20, buy.coin);
			}
			finally
			{
				Leave();
			}
		}
	}
}
