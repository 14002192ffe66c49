// The boss list's model (PanelPrivateBoss.m_bossmodel_show's UI3DModelShow) and the
// job-change preview's model (q_convert_show, q_convert_model), each on its texture's TouchRotate; the other textures
// (the mount window's horse page, the suit preview, the statue's info) are turned in their windows' tests.
using System;
using System.Reflection;
using Core.MVC;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Property;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.UI.Boss;
using MU.UI.JobChange;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class ModelShowTests
	{
		/// <summary>The model a texture's TouchRotate turns, once it is one that pIs takes (any, without it).</summary>
		internal static GameObject Model(Component pWin, string pPath, Func<GameObject, bool> pIs = null)
		{
			TouchRotate turn = pWin.transform.Find(pPath).GetComponent<TouchRotate>();
			Assert.NotNull(turn);
			FieldInfo target = typeof(TouchRotate).GetField("m_TargetObj", BindingFlags.Instance | BindingFlags.NonPublic);
			GameObject model = null;
			Until(() => (model = (GameObject)target.GetValue(turn)) != null && (pIs == null || pIs(model)));
			Assert.True(model != null && (pIs == null || pIs(model)), pPath + " shows " + (model == null ? "no model" : model.name));
			return model;
		}

		/// <summary>The job of a previewed player's model.</summary>
		private static int Job(GameObject pModel)
		{
			return pModel.GetComponent<PlayerView>().F_GetPlayerModel().V_Job;
		}

		/// <summary>A drag 40 px right on the texture turns its model 20 degrees (half a degree a pixel, against the drag).</summary>
		internal static void DragTurns(Component pWin, string pPath)
		{
			GameObject model = Model(pWin, pPath);
			float before = model.transform.localEulerAngles.y;
			UICamera.Drag(pWin.transform.Find(pPath).gameObject, Vector2.zero, new Vector2(40, 0));
			Assert.Equal((before + 340) % 360, model.transform.localEulerAngles.y, 3);
		}

		// The boss list shows the touched boss's model on its texture (q_monster_boss q_monster_model): the Red Dragon's,
		// and after a touch on the Golden Dragon's head the Golden Dragon's.
		[Fact]
		public void TheBossListShowsTheTouchedBosssModel()
		{
			LoadShipped("q_global", "q_map", "q_monster", "q_monster_boss", "q_dungeon_base", "q_item");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MonsterBossConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9711);
			WinMonsterBoss win = Open<WinMonsterBoss>(EM_WinType.WinMonsterBoss);
			try
			{
				win.F_ShowIndexTab((int)EM_WinMonsterBossPage.OutdoorBoss);
				PanelPrivateBoss panel = ActivityWindowTests.Page<PanelPrivateBoss>(win);
				// The page picks its default boss 0.01 s after its start (SetDefaultSelect), which would undo an earlier touch.
				Model(panel, "m_ShowTexture");
				UICamera.Notify(panel.transform.Find("m_Grid/2002").gameObject, "OnClick", null);
				Model(panel, "m_ShowTexture", m => m.name == "red_dragon(Clone)");

				UICamera.Notify(panel.transform.Find("m_Grid/2001").gameObject, "OnClick", null);
				Model(panel, "m_ShowTexture", m => m.name == "golden_dragon(Clone)");
			}
			finally
			{
				Close(EM_WinType.WinMonsterBoss);
			}
		}

		// The class change card (q_item 3101) previews the chosen job's model: the Wizard's (the first job not the
		// player's), the Archer's after a touch on its row, which a drag turns.
		[Fact]
		public void TheJobChangeCardPreviewsTheChosenJobsModel()
		{
			LoadShipped("q_item", "q_role_convert", "q_convert_show", "q_convert_model");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_JobConvertDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_JobConvertDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 9712, name = "hero", level = 120, job = 101 });
			JobChangeMgr.GetInstance().F_ShowJobChangeWin(new CPackItem(new ItemInfo { itemId = 77012, itemModelId = 3101, num = 1 }));
			WinJobChangeMain win = WaitFor<WinJobChangeMain>(EM_WinType.WinJobChange);
			try
			{
				Model(win, "m_Preview/m_showTexture", m => Job(m) == 201);

				UICamera.Notify(win.GetComponentsInChildren<ItemJobChoose>()[2].gameObject, "OnClick", null);
				Model(win, "m_Preview/m_showTexture", m => Job(m) == 301);
				DragTurns(win, "m_Preview/m_showTexture");
			}
			finally
			{
				Close(EM_WinType.WinJobChange);
			}
		}
	}
}
