// The three windows only the main UI's activity tip opens (q_open_tips 127, 253, 415), each on its
// shipped q_activities, q_active_event and q_dungeon_base rows, and their enter buttons; the job's map model
// (q_roleresource).
using System.Collections.Generic;
using System.Reflection;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class ActivityTipWindowsTests
	{
		/// <summary>
		/// The shipped tables the tips and windows read, loaded together (their texts come from one string table; the
		/// function table keeps q_active's rows, Island2 shut), on the player at level 120 standing on pMap.
		/// </summary>
		private static void Enter(long pPlayerId, int pMap)
		{
			LoadShipped("q_active");
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_GetQFuncByFuncType(EM_FunctionType.Island2);
			LoadShipped("q_global", "q_activities", "q_active_event", "q_dungeon_base", "q_item", "q_map", "q_systemmessage");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(pPlayerId);
			SceneMgr.GetInstance().F_SetCurrentMapId(pMap);
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
		}

		/// <summary>The server opens the activity; the main UI's tip names it and its button opens the window.</summary>
		private static T FromTip<T>(int pActivityId, string pName, EM_WinType pType) where T : BaseWindow
		{
			UIManager.GetInstance().F_CloseTips(EM_TipsType.MainUIShortCutTips);
			Open<MainUIView>(EM_WinType.MainUIView);
			Deliver(new ResActivityOpenMessage { activityId = pActivityId, isOpen = true });
			MainUIShortCutTips tip = null;
			Until(() => (tip = UIManager.GetInstance().F_GetTipsByType(EM_TipsType.MainUIShortCutTips) as MainUIShortCutTips) != null
				&& Text(tip, "m_LblTitle") == pName);
			Assert.Equal(pName, Text(tip, "m_LblTitle"));
			Frames(1);
			Click(tip, "m_BtnShotCutFunction");
			return WaitFor<T>(pType);
		}

		private static void Leave(int pActivityId, EM_WinType pType)
		{
			Deliver(new ResActivityOpenMessage { activityId = pActivityId, isOpen = false });
			Close(pType, EM_WinType.MainUIView);
			SceneMgr.GetInstance().F_ClearCurrentMapInfo();
			// The map's plot that entering it asked for (Devias: q_map_plot 9001) is not left for a later map's load.
			MU.Scence.Plot.PlotManager.GetInstance().V_PlotConfig.F_Clear();
			BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
			Frames(1);
			// Its rows go with their string table (a later test's F_InitConfigInfo adds its own).
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
		}

		private static List<string> Rewards(Component pWin, string pGrid)
		{
			List<string> names = new List<string>();
			foreach (Transform t in pWin.transform.Find(pGrid))
			{
				if (t.gameObject.activeSelf) names.Add(t.Find("m_NameLabel").GetComponent<UILabel>().text);
			}
			return names;
		}

		// The Angmar tip (activity 10018) opens WinAngmar on event 10018 and its dungeon 9001, asking for the panel
		// (700247); the fight button is refused (148007) and sends nothing until the panel's answer (700061) says it is
		// open, and then asks for the dungeon (720211).
		[Fact]
		public void AngmarTipOpensItsWindowWithItsRows()
		{
			Enter(10401, 100001);
			try
			{
				WinAngmar win = null;
				Assert.Contains(700247, SentIds(() => win = FromTip<WinAngmar>(10018, "Mists of Angmar", EM_WinType.WinAngmar)));
				Assert.Equal("Mists of Angmar", Text(win, "m_nameLabel"));
				Assert.Equal("Open all day", Text(win, "m_timeLabel"));
				Assert.Equal("10", Text(win, "m_levelLabel"));
				Assert.Equal("Orcs lurk in the fog of Angmar", Text(win, "m_descLabel"));
				Assert.Equal("Challenge", Text(win, "m_fightBtnLabel"));
				List<string> rewards = new List<string>();
				foreach (AngmarItem item in win.GetComponentsInChildren<AngmarItem>()) rewards.Add(Text(item, "m_NameLabel"));
				Assert.Equal(new List<string> { "Apple", "Mana Potion" }, rewards);
				Assert.Empty(SentIds(() => Click(win, "m_fightBtn")));
				Assert.True(Shown("Angmar is not open now"));
				Deliver(new ResAngmarPanelMessage { bean = new AngmarPanelBean { open = true } });
				Assert.Equal(9001, Sent<ReqEnterDungeonMessage>(720211, () => Click(win, "m_fightBtn")).dungeonId);
			}
			finally
			{
				Leave(10018, EM_WinType.WinAngmar);
			}
		}

		// The guild feast's tip (activity 10050) opens WinGuildParty on event 10050; its enter button asks for the
		// dungeon 26001 (720211, mode 0).
		[Fact]
		public void GuildPartyTipOpensItsWindowAndItsEnterAsksForTheDungeon()
		{
			Enter(10402, 100001);
			try
			{
				WinGuildParty win = FromTip<WinGuildParty>(10050, "Guild Feast", EM_WinType.WinGuildParty);
				Assert.Equal("[e2be6e]20:00-21:00", Text(win, "m_TimeLabel"));
				Assert.Equal("10", Text(win, "m_LevelLabel"));
				Assert.Equal("Feast with your guild", Text(win, "m_DescLabel"));
				Assert.Equal("Guild", Text(win, "m_TypeLabel"));
				Assert.Equal(new List<string> { "Apple", "Mana Potion" }, Rewards(win, "m_Grid"));
				ReqEnterDungeonMessage req = Sent<ReqEnterDungeonMessage>(720211, () => Click(win, "m_BtnEnter"));
				Assert.Equal(26001, req.dungeonId);
				Assert.Equal(0, req.type);
			}
			finally
			{
				Leave(10050, EM_WinType.WinGuildParty);
			}
		}

		// The king's worship tip (activity 10020) opens WinKingWorship on event 10020; from another map its go button
		// asks to be taken to the worship place's map (q_global 1818: 100001; 131212) and closes the window.
		[Fact]
		public void KingWorshipTipOpensItsWindowAndItsGoAsksForTheWorshipMap()
		{
			Enter(10403, 100002);
			FreshStatueRows();
			try
			{
				WinKingWorship win = FromTip<WinKingWorship>(10020, "Worship the King", EM_WinType.WinKingWorship);
				Assert.Equal("21:00-21:30", Text(win, "m_TimeLabel"));
				Assert.Equal("[ffffff]10", Text(win, "m_LevelLabel"));
				Assert.Equal("World event", Text(win, "m_TypeLabel"));
				Assert.Equal(new List<string> { "Short Sword", "Guard Helm" }, Rewards(win, "m_Grid"));
				ReqTaskTransMessage req = Sent<ReqTaskTransMessage>(131212, () => Click(win, "m_GoBtn"));
				Assert.Equal(100001, req.param);
				Frames(2);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinKingWorship));
			}
			finally
			{
				Leave(10020, EM_WinType.WinKingWorship);
				FreshStatueRows();
			}
		}

		/// <summary>
		/// MapConfigDB keeps the q_global rows of the worship statues it read first (1818, the worship map; 1820, each
		/// job's statue), whose texts come from the string table loaded with them: a test that reads them after loading
		/// its tables has them read anew.
		/// </summary>
		internal static void FreshStatueRows()
		{
			foreach (string row in new[] { "traceCfg", "jobCfg" })
			{
				typeof(MU.Data.Config.MapConfigDB).GetField(row, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(DBMgr.GetInstance().V_MapConfigDB, null);
			}
		}

		// On the map the player's view loads its job's model of q_roleresource (job 101: Role/Avatars/warrior).
		// The user's motor reads its range of q_global 505.
		[Fact]
		public void ThePlayersViewLoadsItsJobsMapModel()
		{
			LoadShipped("q_roleresource", "q_global");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			Scene();
			BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
			Frames(1);
			Deliver(new ResMyPlayerInfoMessage { personId = 10404, name = "hero", level = 12, job = 101 });
			try
			{
				Deliver(new ResEnterMapMessage { line = 1, pos = new Position { x = 1000, y = 1000 } });
				MU.Scence.Battle.EntityView.UserView view = BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
				Until(() => view.F_GetEntityAvatar() != null);
				Assert.NotNull(view.F_GetEntityAvatar());
				Assert.StartsWith("warrior", view.F_GetEntityAvatar().name);
			}
			finally
			{
				BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
				Frames(1);
			}
		}
	}
}
