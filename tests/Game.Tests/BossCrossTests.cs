using MU.Manager;
using System.Collections.Generic;
using System.IO;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Boss home, the cross-server alliance (cross guild war) and the scene camera the titans war's end
	/// turns: the server's replies handled by the project's own net logics, and the requests the jobs send.
	/// </summary>
	[Collection("socket")]
	public class BossCrossTests
	{
		/// <summary>Runs frames (EnterFrameManager and the engine loop) until the window is open, at most 30.</summary>
		private static Core.Panel.BaseWindow WaitWin(EM_WinType pType)
		{
			for (int i = 0; i < 30 && Core.Panel.UIManager.GetInstance().F_GetWindowByType(pType) == null; i++)
			{
				EnterFrameManager.GetInstance().F_Update();
				UnityEngine.EngineLoop.RunFrame();
			}
			return Core.Panel.UIManager.GetInstance().F_GetWindowByType(pType);
		}

		/// <summary>Loads the tables of Assets/Config named (the ones the GameServer stand-in packs) and the holders reading them.</summary>
		private static void AssetTables(params string[] pNames)
		{
			List<string[]> tables = new List<string[]>();
			foreach (string name in pNames)
			{
				List<string> table = new List<string> { name };
				table.AddRange(File.ReadAllLines(Path.Combine(UnityEngine.Application.dataPath, "Config", name + ".txt")));
				tables.Add(table.ToArray());
			}
			LoadTables(tables.ToArray());
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
		}

		// Titans war: the war's end (ResMobaFinish, no crystal scene) opens the result window and puts the
		// scene camera, which AllViewMgr now holds, back behind the user.
		[Fact]
		public void TitansFinishOpensTheResultAndPutsTheCameraBehindTheUser()
		{
			AssetTables("q_global", "q_map", "q_monster");
			EnterAs(7301);
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			try
			{
				SceneCameraMgr cam = BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr;
				Assert.NotNull(cam);
				UserView user = BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
				user.transform.position = new UnityEngine.Vector3(12f, 0f, 30f);
				cam.V_CameraObj.transform.position = UnityEngine.Vector3.zero;
				BattleMgr.GetInstance().V_UserModel.V_AutoFightState = true;

				Deliver(new ResMobaFinishMessage { winCamp = 0, position = new Position() });

				Assert.Equal(user.transform.position + cam.V_Offset, cam.V_CameraObj.transform.position);
				Assert.False(BattleMgr.GetInstance().V_UserModel.V_AutoFightState);
				Assert.IsType<MU.UI.TitansWar.WinTitansWarDone>(WaitWin(EM_WinType.WinTitansWarDone));
			}
			finally
			{
				Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.WinTitansWarDone);
				BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
				UnityEngine.EngineLoop.RunFrame();
			}
		}

		// Cross guild war: WinCrossServer's alliance tab asks for the war panel (117001) when shown, and the
		// cross server's alliance-guild phase (117201) fills its guild list, its own guild's rank first.
		[Fact]
		public void CrossGuildWarGuildPhaseFillsTheAllianceTabsGuildList()
		{
			Scene();
			CrossServerMgr.GetInstance();
			Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinCrossServer);
			try
			{
				Core.Panel.BaseWindow win = WaitWin(EM_WinType.WinCrossServer);
				Assert.NotNull(win);
				UnityEngine.Transform tab = win.transform.Find("m_TabBtnList/m_AllTabBtn/Alliance/TabPanelObj");
				// The alliance tab, after the ladder's tabs, is touched once the window's open effect has run.
				LadderPagesTests.ShowTab(win, "Alliance");
				Assert.True(tab.gameObject.activeInHierarchy);
				UnityEngine.EngineLoop.RunFrame();

				ResCrossGuildWarGuildPanelMessage msg = new ResCrossGuildWarGuildPanelMessage { myGuildOrder = -1 };
				msg.guilds.Add(new CrossGuildInfo { id = 9101, serverName = "Cross-2", guildName = "s2.Dragons", assistGuildName = "s2.Wolves", order = 1 });
				msg.guilds.Add(new CrossGuildInfo { id = 9201, serverName = "Cross-3", guildName = "s3.Lions", assistGuildName = "", order = -1 });
				Deliver(msg);
				UnityEngine.EngineLoop.RunFrame();

				Assert.Equal(Localization.Get("design_crossServer_siege_title2"), tab.Find("m_TitleL").GetComponent<UILabel>().text);
				UnityEngine.Transform grid = tab.Find("m_UnionShowGo/m_panelTwo/m_LvShowScrollItemList/m_Grid");
				Assert.Equal("Lions", grid.Find("00000/m_ItemObj(Clone)/m_AllianceNameL").GetComponent<UILabel>().text);
				Assert.Equal("Dragons", grid.Find("00001/m_ItemObj(Clone)/m_AllianceNameL").GetComponent<UILabel>().text);
				Assert.Equal("Wolves", grid.Find("00001/m_ItemObj(Clone)/m_FightValueL").GetComponent<UILabel>().text);
			}
			finally
			{
				Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.WinCrossServer);
				UnityEngine.EngineLoop.RunFrame();
			}
		}

		// Cross world: the world servers' answer (810016) lists them in WinSelCrossWorld; a row's touch asks to enter
		// that server's cross hall (800019: its id, game 2) and closes the list.
		[Fact]
		public void CrossWorldListShowsTheWorldServersAndARowAsksToEnterOne()
		{
			Scene();
			CrossServerMgr.GetInstance().V_Model.V_CrossWorderServerList.Clear();
			Core.Panel.BaseWindow win = Open<Core.Panel.BaseWindow>(EM_WinType.WinSelCrossWorld);
			try
			{
				UnityEngine.Transform grid = win.transform.Find("m_grid");
				Assert.Null(grid.Find("m_item(Clone)"));
				ResVTablesMessage msg = new ResVTablesMessage();
				msg.tables.Add(new VTable { serverId = 1, name = "s1 Local", isLocal = true });
				msg.tables.Add(new VTable { serverId = 3, name = "s3 Realm of Giants" });
				Deliver(msg);
				Frames(1);

				Assert.Equal("s1 Local", grid.GetChild(1).Find("m_name").GetComponent<UILabel>().text);
				Assert.Equal("s3 Realm of Giants", grid.GetChild(2).Find("m_name").GetComponent<UILabel>().text);
				ReqEnterApplyMessage ask = Sent<ReqEnterApplyMessage>(() => UICamera.Notify(grid.GetChild(2).Find("m_btn").gameObject, "OnClick", null));
				Assert.Equal(3, ask.serverId);
				Assert.Equal(2, ask.gameId);
				Frames(2);
				Assert.Null(Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSelCrossWorld));
			}
			finally
			{
				Close(EM_WinType.WinSelCrossWorld);
			}
		}

		// Boss home: the main UI's boss-home shortcut tip (PanelMainUITip.F_ShowHomeBoss, what the server's 700087
		// "a followed boss is up" shows) goes to the boss: the boss being on another map, the server is asked to let
		// the user into that boss home (ReqEnterBossHome 101217 with the boss's map of q_monster_boss).
		[Fact]
		public void BossHomeTipAsksToEnterTheBossHomeOfTheBossesMap()
		{
			AssetTables("q_global", "q_map", "q_monster", "q_monster_boss");
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_InitConfigInfo();
			EnterAs(7302);
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			// On an open map (no zones) other than the boss's, with VIP time left.
			MU.Manager.SceneMgr.GetInstance().F_SetCurrentMapId(100001);
			Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo { level = 3, realLevel = 3, open = true, remain = 2000000000 } });
			UnityEngine.GameObject holder = new UnityEngine.GameObject("PanelMainUITip");
			holder.SetActive(false);
			holder.AddComponent<MU.UI.PanelMainUITip>().F_ShowHomeBoss(2002);
			MU.UI.MainUIShortCutTips tip = null;
			try
			{
				for (int i = 0; i < 30 && tip == null; i++)
				{
					EnterFrameManager.GetInstance().F_Update();
					UnityEngine.EngineLoop.RunFrame();
					foreach (MU.UI.MainUIShortCutTips t in UnityEngine.Object.FindObjectsOfType(typeof(MU.UI.MainUIShortCutTips)))
					{
						if (t.gameObject.activeInHierarchy && t.transform.Find("m_BtnBossHome").gameObject.activeSelf)
						{
							tip = t;
						}
					}
				}
				Assert.NotNull(tip);
				// A frame after it is made, its Start hooks its buttons.
				UnityEngine.EngineLoop.RunFrame();
				Assert.Equal("Boss Home", tip.transform.Find("m_LblTitle").GetComponent<UILabel>().text);

				ReqEnterBossHomeMessage req = Sent<ReqEnterBossHomeMessage>(101217, () => UICamera.Notify(tip.transform.Find("m_BtnBossHome").gameObject, "OnClick", null));
				Assert.Equal(1, req.mapId);
			}
			finally
			{
				if (tip != null)
				{
					UnityEngine.Object.Destroy(tip.gameObject);
				}
				UnityEngine.Object.Destroy(holder);
				MU.Manager.SceneMgr.GetInstance().F_ClearCurrentMapInfo();
				BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
				// Back to no VIP (and no VIP buff on the user), for the tests that follow.
				Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo() });
				UnityEngine.EngineLoop.RunFrame();
			}
		}
	}
}
