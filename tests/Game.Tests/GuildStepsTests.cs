// The guild window's steps as a player takes them from the host, each through the
// first commit's code with the data the runs ship (Assets/Config, Assets/prefabs.txt).
using System;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class GuildStepsTests
	{
		private const string TABS = "m_TabBtnList/m_AllTabBtn/";

		/// <summary>The player 10001 in guild 77 of the level given (q_guildbanner's open levels read from the shipped rows).</summary>
		private static void InGuild(int pLevel)
		{
			LoadShipped("q_systemmessage", "q_guildbanner", "q_global", "q_active", "q_task_daily", "q_npc", "q_item");
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_GuildConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			MU.Task.TaskMgr.GetInstance().v_model.F_Clear();
			GuildMgr.GetInstance().v_model.F_ClearUser();
			Deliver(new ResGuildInfoMessage { guildInfo = new GuildInfo { guildId = 77, guildName = "Lions", guildLevel = pLevel, memberCount = 1, maxMember = 30 } });
		}

		/// <summary>The guild task 60001 on the server's list, cooling down for the seconds given (0: none).</summary>
		private static void GuildTask(int pCd)
		{
			ResTaskListMessage tasks = new ResTaskListMessage { bannerRing = 1, bannerTaskAcceptedCount = 1 };
			tasks.dailyTask.Add(new DailyTaskInfo { type = MU.Scence.Battle.Logic.TaskNetLogic.GuildType, taskModelId = 60001, cd = pCd > 0 ? BattleMgr.V_ServerTime + pCd : 0 });
			Deliver(tasks);
		}

		private static void Leave(params EM_WinType[] pWins)
		{
			Close(pWins);
			DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.OpenGuildTask, "false");
			MU.Task.TaskMgr.GetInstance().v_model.F_Clear();
			GuildMgr.GetInstance().v_model.V_GuildId = 0;
			GuildMgr.GetInstance().v_model.F_ClearUser();
		}

		private static BaseWindow Guild()
		{
			BaseWindow win = Open<BaseWindow>(EM_WinType.Guild);
			Until(() => win.V_IsEffectFinish);
			Frames(2);
			return win;
		}

		// The guild info (730133), whose answers bring the apply list, the red packets and the alliance
		// invitations, is asked by the hall as it shows: the info tab asks nothing of it, the hall's tab does.
		[Fact]
		public void TheHallsTabAsksForTheGuildInfoThatTheOtherTabsWaitFor()
		{
			InGuild(2);
			try
			{
				BaseWindow win = Guild();
				Assert.DoesNotContain(730133, SentIds(() => Click(win, TABS + "Info/TabBtn")));
				Sent<ReqGuildInfoMessage>(730133, () => Click(win, TABS + "Build/TabBtn"));
			}
			finally
			{
				Leave(EM_WinType.Guild);
			}
		}

		// A touch on the tracker's guild task row (its extra reward to take) opens the guild window on its task
		// tab (OpenGuildTask, tab 16), which shows the hall after the window's opening effect has run; the hall then
		// opens the guild task window at once.
		[Fact]
		public void TheTrackersGuildTaskOpensTheTaskWindowFromTheHallShownAfterTheEffect()
		{
			InGuild(2);
			ResTaskListMessage tasks = new ResTaskListMessage { bannerRing = 1, bannerTaskAcceptedCount = 1, hasBannerExtraReward = true };
			tasks.dailyTask.Add(new DailyTaskInfo { type = MU.Scence.Battle.Logic.TaskNetLogic.GuildType, taskModelId = 60001 });
			Deliver(tasks);
			MU.UI.MainUIView main = Open<MU.UI.MainUIView>(EM_WinType.MainUIView);
			try
			{
				Transform grid = main.transform.Find("m_LeftCenterAnchor/TaskLead/m_Grid");
				Transform row = null;
				for (int i = 0; i < grid.childCount && row == null; i++)
				{
					if (grid.GetChild(i).gameObject.activeSelf && Text(grid.GetChild(i), "m_TaskName") == "[ff66ff][Guild]Ring 1[-]")
					{
						row = grid.GetChild(i);
					}
				}
				Assert.True(row.Find("m_TakeTenReward").gameObject.activeSelf);
				Click(row, "m_Front");
				BaseWindow guild = WaitFor<BaseWindow>(EM_WinType.Guild);
				Until(() => guild.V_IsEffectFinish);
				Assert.Equal("Guard the guild banner(0/5)", Text(WaitFor<BaseWindow>(EM_WinType.GuildTask), "m_DailyTaget"));
			}
			finally
			{
				Leave(EM_WinType.GuildTask, EM_WinType.Guild, EM_WinType.MainUIView);
			}
		}

		// GuildfightView: the role page shown after the role window's effect (opened on its outfit page)
		// points at the add-point button at once.
		[Fact]
		public void TheRolePageShownAfterTheWindowsEffectPointsAtAddPoint()
		{
			GrowthActivityJobTests.EnterAs(10001);
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_UnLoadNoUseConfigInfo();
			int guides = 0;
			Core.MVC.Notifier.StandardDelegate count = args => { if ((int)args[0] == (int)EM_GuideType.RoleAddPoint) guides++; };
			EventMgr.GetInstance().AddEventHandler(EM_EventType.ShowUIGuide.ToString(), count);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinRole, true, w => w.F_ShowIndexTab(0));
			try
			{
				BaseWindow role = WaitFor<BaseWindow>(EM_WinType.WinRole);
				WindowPagesTests.Tab(role, "Role");
				Assert.Equal(1, guides);
			}
			finally
			{
				EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ShowUIGuide.ToString(), count);
				Close(EM_WinType.WinRole);
			}
		}

		// The guild contest's panel (752200, the answer to the window's 752100) fills the fight tab: the two
		// stages' times, the time left and a line a bracket, its winners in green.
		[Fact]
		public void TheFightTabShowsTheContestPanelsAnswer()
		{
			InGuild(2);
			try
			{
				BaseWindow win = Guild();
				ResGuildAssociationPanelMessage msg = new ResGuildAssociationPanelMessage { status = 1, currentTime = 1767200000, expireTime = 1767383600, firstStageOpenTime = 1767261600, firstStageEndTime = 1767268800, secondStageOpenTime = 1767348000, secondStageEndTime = 1767355200 };
				msg.matches.Add(new Matches { matches = { "s1.Lions", "s2.Tigers" }, winners = { 0 } });
				msg.matches.Add(new Matches { matches = { "s3.Wolves", "s4.Bears" } });
				Deliver(msg);
				WindowPagesTests.Tab(win, "Fight");
				string page = TABS + "Fight/TabPanelObj/";
				Func<int, string> at = h => new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddHours(h).ToLocalTime().ToString("MM-dd HH:mm");
				Assert.Equal(at(10) + " - " + at(12), Text(win, page + "m_FirstStageTime"));
				Assert.Equal(at(34) + " - " + at(36), Text(win, page + "m_SecondStageTime"));
				Assert.Equal("2d3h", Text(win, page + "m_RemainTime"));
				Assert.Equal(new[] { "[00ff00]Lions[-] vs Tigers", "Wolves vs Bears" }, Array.ConvertAll(win.transform.Find(page + "m_MatchGrid").GetComponentsInChildren<UILabel>(), l => l.text));
			}
			finally
			{
				Leave(EM_WinType.Guild);
			}
		}

		// A level-1 guild's hall names the levels its pages open at (q_guildbanner: the shop, study and boss
		// at 2, the fortress at 3); a level-2 guild's hall shows the fortress's alone.
		[Fact]
		public void TheHallsHintsReadTheGuildLevelsThePagesOpenAt()
		{
			InGuild(1);
			try
			{
				BaseWindow win = Guild();
				Click(win, TABS + "Build/TabBtn");
				Frames(2);
				string hall = TABS + "Build/TabPanelObj/";
				Assert.Equal(new[] { "Opens at guild level 2", "Opens at guild level 2", "Opens at guild level 2", "Opens at guild level 3" },
					Array.ConvertAll(new[] { "m_ShopOpenText", "m_StudyOpenText", "m_BossOpenText", "m_FortressOpenText" }, l => Text(win, hall + l)));
				Deliver(new ResGuildInfoMessage { guildInfo = new GuildInfo { guildId = 77, guildName = "Lions", guildLevel = 2, memberCount = 1, maxMember = 30 } });
				Assert.False(win.transform.Find(hall + "m_ShopOpenText").gameObject.activeSelf);
				Assert.True(win.transform.Find(hall + "m_FortressOpenText").gameObject.activeSelf);
			}
			finally
			{
				Leave(EM_WinType.Guild);
			}
		}

		// The guild task's cool-down cleared (120201 for the guild task) hides its block with the time left in it.
		[Fact]
		public void TheGuildTasksClearedCoolDownHidesItsTime()
		{
			InGuild(2);
			GuildTask(600);
			try
			{
				BaseWindow win = Open<BaseWindow>(EM_WinType.GuildTask);
				Transform time = win.transform.Find("m_CDUI/m_CDTime");
				Until(() => !string.IsNullOrEmpty(time.GetComponent<UILabel>().text));
				Assert.True(time.gameObject.activeInHierarchy);
				Deliver(new ResDailyClearCdMessage { type = MU.Scence.Battle.Logic.TaskNetLogic.GuildType });
				Frames(2);
				Assert.False(time.gameObject.activeInHierarchy);
			}
			finally
			{
				Leave(EM_WinType.GuildTask);
			}
		}
	}
}
