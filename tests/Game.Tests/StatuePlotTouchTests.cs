// A statue whose owner is of another class shows that class's statue (q_global 1820's pair,
// its NPC's model and the head label); a statue list that names a slot's new owner makes a new statue, while the same
// owner's new guild changes the held statue in place; the plot's later touch casts its skill.
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Plot;
using MU.UI;
using MU.UI.HeadUI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class StatuePlotTouchTests
	{
		private static MU.Scence.Battle.EntityView.WorshipStatueListView Statues
		{
			get { return BattleMgr.GetInstance().V_AllViewMgr.V_WorshipStatueListView; }
		}

		/// <summary>The head label of the statue of this owner and guild, once it shows them.</summary>
		private static StatueHeadUI Head(string pName, string pGuild)
		{
			StatueHeadUI head = null;
			Until(() => (head = System.Array.Find(BattleMgr.GetInstance().V_AllViewMgr.V_HeadTextRoot.GetComponentsInChildren<StatueHeadUI>(),
				h => Text(h, "textRoot/m_PlayerName") == pName && Text(h, "textRoot/m_GuideName") == "Guild" + pGuild)) != null);
			Assert.NotNull(head);
			return head;
		}

		/// <summary>The map's statues (139552), a slot each; the head label of the last.</summary>
		private static StatueHeadUI StatueList(params WorshipStatueInfo[] pStatues)
		{
			Frames(2);
			ResRefreshStatue list = new ResRefreshStatue();
			list.statues.AddRange(pStatues);
			Deliver(list);
			return Head(pStatues[pStatues.Length - 1].name, pStatues[pStatues.Length - 1].guildName);
		}

		/// <summary>The name of the model a statue's view shows once loaded (its NPC's q_resource).</summary>
		private static string Model(int pSlot)
		{
			Transform view = Statues.statues[pSlot].transform;
			Until(() => view.childCount > 0);
			return view.GetChild(0).name;
		}

		private static void LeaveWorshipMap(int pMap)
		{
			Close(EM_WinType.WinWorshipStatueInfo, EM_WinType.MainUIView);
			Statues.F_RemoveAllStatues();
			BattleMgr.GetInstance().V_EntityModel.RemoveAllWorshipModel();
			SceneMgr.GetInstance().F_SetCurrentMapId(pMap);
		}

		// A Wizard's statue and a Gladiator's of the second rank (q_global 1820: jobs 201 and 402) show their class's
		// statue, its NPC's model and name and the owner's head label, as the Warrior's does.
		[Fact]
		public void AStatueOfAnotherClassShowsItsClasssModelAndHeadLabel()
		{
			LoadShipped("q_global", "q_npc", "q_map");
			int map = MainUiLeftoversTests.EnterWorshipMap(9927);
			try
			{
				StatueHeadUI gladiator = StatueList(new WorshipStatueInfo { playerId = 20001, name = "s1.Mira", guildName = "Lions", declaration = "Magic above all", job = 201 },
					new WorshipStatueInfo { playerId = 20002, name = "s1.Gale", guildName = "Wolves", declaration = "", job = 402 });
				StatueHeadUI wizard = Head("s1.Mira", "Lions");
				Assert.Equal("Statue of the Wizard", Text(wizard, "m_NameLabel"));
				Assert.Equal("Magic above all", Text(wizard, "textRoot/m_Declaration"));
				Assert.StartsWith("npc_statue_wizard", Model(0));
				Assert.Equal("Statue of the Gladiator", Text(gladiator, "m_NameLabel"));
				Assert.StartsWith("npc_statue_gladiator", Model(1));
			}
			finally
			{
				LeaveWorshipMap(map);
			}
		}

		// In the worship area, the same owner's new guild (139552) goes onto the held statue in place: its head
		// label shows it, the statue stays selected and the check's info shows it; a new owner of another class is a new
		// statue, with the Wizard's statue and the new owner's head label, and nothing selected, while the info window
		// open on the old statue keeps its owner, to whom its comment goes.
		[Fact]
		public void ANewOwnerMakesANewStatueWhileTheOwnersNewGuildChangesItInPlace()
		{
			LoadShipped("q_global", "q_npc", "q_map", "q_systemmessage");
			int map = MainUiLeftoversTests.EnterWorshipMap(9928);
			Deliver(new ResEnterMapMessage { line = 1, pos = new Position { x = 1000, y = 1000 } });
			Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				StatueList(new WorshipStatueInfo { playerId = 20001, name = "s1.Ares", guildName = "Lions", declaration = "Bow to the champion", job = 101 });
				MU.Entity.WorshipStatueModel ares = BattleMgr.GetInstance().V_EntityModel.F_GetStatueModel(0);
				Assert.StartsWith("npc_statue", Model(0));
				Deliver(new ResWorshipStatusChange { isInArea = true });
				Frames(2);
				Assert.Same(ares, Statues.F_CurSelectedStatue());

				StatueHeadUI head = StatueList(new WorshipStatueInfo { playerId = 20001, name = "s1.Ares", guildName = "Wolves", declaration = "Bow to the champion", job = 101 });
				Assert.Same(ares, BattleMgr.GetInstance().V_EntityModel.F_GetStatueModel(0));
				Assert.Same(ares, Statues.F_CurSelectedStatue());
				Deliver(new ResStatueInfo { playerId = 20001, playerInfo = new OtherPlayerInfo { personId = 20001, name = "s1.Ares", job = 101, level = 12, otherGuildInfo = new OtherGuildInfo { guildName = "Wolves" } } });
				WinStatueInfo win = WaitFor<WinStatueInfo>(EM_WinType.WinWorshipStatueInfo);
				Assert.Equal("GuildWolves", Text(win, "m_GuildLb"));

				head = StatueList(new WorshipStatueInfo { playerId = 20003, name = "s1.Mira", guildName = "Lions", declaration = "Magic above all", job = 201 });
				Assert.NotSame(ares, BattleMgr.GetInstance().V_EntityModel.F_GetStatueModel(0));
				Assert.Equal("Statue of the Wizard", Text(head, "m_NameLabel"));
				Assert.StartsWith("npc_statue_wizard", Model(0));
				Assert.Null(Statues.F_CurSelectedStatue());
				Frames(2);
				Assert.Single(BattleMgr.GetInstance().V_AllViewMgr.V_HeadTextRoot.GetComponentsInChildren<StatueHeadUI>());
				Assert.Equal("s1.Ares", Text(win, "m_NameLb"));
				win.transform.Find("m_Input").GetComponent<UIInput>().value = "Farewell";
				Assert.Equal(20001L, Sent<ReqSendComment>(139501, () => Click(win, "m_BtnSend")).playerId);
			}
			finally
			{
				Deliver(new ResWorshipStatusChange { isInArea = false });
				LeaveWorshipMap(map);
			}
		}

		// A statue list naming the held statue's owner with another class's job (101, then 201) makes a new statue
		// of that class: the Wizard's model and name.
		[Fact]
		public void TheOwnersNewJobMakesANewStatueOfItsClass()
		{
			LoadShipped("q_global", "q_npc", "q_map");
			ActivityTipWindowsTests.FreshStatueRows();
			int map = MainUiLeftoversTests.EnterWorshipMap(9929);
			try
			{
				StatueList(new WorshipStatueInfo { playerId = 20001, name = "s1.Ares", guildName = "Lions", declaration = "", job = 101 });
				MU.Entity.WorshipStatueModel ares = BattleMgr.GetInstance().V_EntityModel.F_GetStatueModel(0);
				Assert.Equal("npc_statue(Clone)", Model(0));
				StatueList(new WorshipStatueInfo { playerId = 20001, name = "s1.Ares", guildName = "Lions", declaration = "", job = 201 });
				Assert.NotSame(ares, BattleMgr.GetInstance().V_EntityModel.F_GetStatueModel(0));
				Assert.StartsWith("npc_statue_wizard", Model(0));
				Frames(2);
				Assert.Equal("Statue of the Wizard", Text(Head("s1.Ares", "Lions"), "m_NameLabel"));
			}
			finally
			{
				LeaveWorshipMap(map);
			}
		}

		// A Magic Gladiator's Fire Slash (no q_skill_attack: 1 of the wolf's 300 HP) puts the hero in auto use
		// at the wolf, and a later touch on Flame (q_skill_attack 300) is cast: the wolf dies and the plot's end goes out.
		[Fact]
		public void APlotTouchAfterTheFirstCastsItsSkill()
		{
			LoadShipped("q_global", "q_map", "q_director", "q_active", "q_monster", "q_skill_model", "q_battleskill");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_PlotConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_PlotConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SkillConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			Scene();
			ResMyPlayerInfoMessage info = new ResMyPlayerInfoMessage { personId = 10401, name = "hero", level = 12, job = 401, x = 40, y = 40 };
			info.attributes.Add(new PlayerAttributeItem { type = (int)EM_Property.HP, value = 850 });
			Deliver(info);
			SceneMgr.GetInstance().F_ClearCurrentMapInfo();
			SceneMgr.GetInstance().F_SetCurrentMapId(100003);
			EventMgr.GetInstance().RaiseEvent(EM_EventType.MapAllLoadingFinish.ToString(), new object[] { 100003 });
			try
			{
				Core.Panel.BaseWindow plot = WaitFor<Core.Panel.BaseWindow>(EM_WinType.PlotMainUI);
				Until(() => plot.transform.Find("m_SkillUI").gameObject.activeInHierarchy);
				PlotMonsterView wolf = BattleMgr.GetInstance().V_AllViewMgr.V_PlotMonsterListView.V_DicMonsterView[PlotObjMgr.GetInstance().V_DeadMonsterId[0]];
				Click(plot, "m_SkillUI/m_Skills/2");
				Frames(5);
				Assert.Equal(299, wolf.F_GetEntityFightModel().F_GetProperty(EM_Property.HP));
				Assert.True(PlotManager.GetInstance().V_InPlot);
				ReqPlotFinishMessage end = Sent<ReqPlotFinishMessage>(700246, () =>
				{
					Click(plot, "m_SkillUI/m_Skills/1");
					Until(() => !PlotManager.GetInstance().V_InPlot);
				});
				Assert.Equal("9002", end.movieId);
				Assert.Equal(0, wolf.F_GetEntityFightModel().F_GetProperty(EM_Property.HP));
			}
			finally
			{
				PlotManager.GetInstance().F_Skip();
				Close(EM_WinType.PlotMainUI);
				SceneMgr.GetInstance().F_ClearCurrentMapInfo();
			}
		}
	}
}
