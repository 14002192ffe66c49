// The cross-server ladder's pages in WinCrossServer (the ladder page PanelCrossServer, its point and
// season rewards) and its task window WinGatherTarget; the alliance tab's phase holders saved hidden.
using System;
using System.Net;
using System.Net.Sockets;
using Core.Net.Sockets;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class LadderPagesTests
	{
		private const string TABS = "m_TabBtnList/m_AllTabBtn/";
		private const string LADDER = TABS + "Ladder/TabPanelObj/";

		/// <summary>Shows the tab of WinCrossServer as a touch on its button does, once the window has opened its first tab.</summary>
		internal static void ShowTab(BaseWindow pWin, string pTab)
		{
			Until(() => pWin.V_Isloaded && pWin.V_IsEffectFinish);
			Frames(2);
			Click(pWin, TABS + pTab + "/TabBtn");
			Until(() => pWin.transform.Find(TABS + pTab + "/TabPanelObj").gameObject.activeInHierarchy);
			Frames(2);
		}

		/// <summary>The ladder's tables, a warrior (job 101) with 100 gold, and WinCrossServer on its ladder tab.</summary>
		private static BaseWindow Ladder()
		{
			LoadShipped("q_ladderconfig", "q_ladder_rank", "q_ladder_point", "q_ladder_season_awards", "q_ladder_ring", "q_ladder_task", "q_ring", "q_item", "q_systemmessage", "q_map");
			DBMgr.GetInstance().V_CrossServerConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_RingConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 10001, name = "s1.Hero", level = 12, job = 101 });
			BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.GOLD, 100);
			SceneMgr.GetInstance().F_SetCurrentMapId(100001);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinCrossServer);
			ShowTab(win, "Ladder");
			return win;
		}

		/// <summary>The panel's answer (810009): season 1, score 1200 (Silver), 3 attempts and 2 to buy, 120 points, 4 games.</summary>
		private static ResLoadPanelMessage Panel(int pUse, int pBuy)
		{
			return new ResLoadPanelMessage { season = 1, rate = 60, fightCount = 10, winCCount = 6, score = 1200, point = 120, useCount = pUse, buyUseCount = pBuy,
				seasonEndTime = 1798761600000, cron = "0 0 20 * * ? *|0 0 22 * * ? *", status = true, curSeasonJoinCount = 4, openActivity = true };
		}

		private static void Leave(params EM_WinType[] pWins)
		{
			UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemTwoAlert);
			UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
			Close(pWins);
			CrossServerMgr.GetInstance().V_Model.CountDown = 0f;
			CrossServerMgr.GetInstance().V_Model.V_loadPanelInfo = null;
			SceneMgr.GetInstance().F_ClearCurrentMapInfo();
		}

		// The ladder page shows the panel's answer: the tier of q_ladder_rank, score, attempts, win rate, fights, wins,
		// the opening hours, and the tier's season reward (its ring's frame of q_ladder_ring's quality 4).
		[Fact]
		public void TheLadderPageShowsThePanelsAnswer()
		{
			BaseWindow win = Ladder();
			try
			{
				Deliver(Panel(3, 2));
				Assert.Equal("Silver", Text(win, LADDER + "m_nameTitle"));
				Assert.Equal("Score: 1200", Text(win, LADDER + "m_nameProgress"));
				Assert.Equal("3 attempts left", Text(win, LADDER + "m_winTimes"));
				Assert.Equal("60%", Text(win, LADDER + "m_win1"));
				Assert.Equal("6", Text(win, LADDER + "m_win3"));
				Assert.Equal("Open: Every day\n20:00 - 22:00", Text(win, LADDER + "m_opentime"));
				Assert.Equal("kuafutianti_0013", win.transform.Find(LADDER + "m_slider/bei").GetComponent<UISprite>().spriteName);
				Assert.True(win.transform.Find(LADDER + "m_slider/icon").gameObject.activeInHierarchy);
			}
			finally
			{
				Leave(EM_WinType.WinCrossServer);
			}
		}

		// The slider's reward icon opens the season-reward tab (13): q_ladder_season_awards' rows of the season, its end,
		// and the season's games against q_ladderconfig's limit.
		[Fact]
		public void TheRewardIconOpensTheSeasonRewardTab()
		{
			BaseWindow win = Ladder();
			try
			{
				Deliver(Panel(3, 2));
				Click(win, LADDER + "m_slider/icon");
				const string SEASON = TABS + "SeasonReward/TabPanelObj/";
				Until(() => win.transform.Find(SEASON).gameObject.activeInHierarchy);
				Frames(3);
				Assert.Equal("Bronze season reward", Text(win, SEASON + "m_ScrollItemList/m_Grid/00000/m_ItemObj(Clone)/m_NameLabel"));
				Assert.Equal("Silver season reward", Text(win, SEASON + "m_ScrollItemList/m_Grid/00001/m_ItemObj(Clone)/m_NameLabel"));
				Assert.Equal("Season reward after 10 ladder games: 4/10", Text(win, SEASON + "m_tipL"));
				Assert.False(win.transform.Find(LADDER).gameObject.activeInHierarchy);
			}
			finally
			{
				Leave(EM_WinType.WinCrossServer);
			}
		}

		// The point-reward tab lists q_ladder_point's rows of the season; the reached one's claim asks for it (800011) and
		// the answer (810011) marks it taken; the one above the points can't be claimed.
		[Fact]
		public void APointRewardIsClaimedAndMarkedTaken()
		{
			BaseWindow win = Ladder();
			try
			{
				Deliver(Panel(3, 2));
				ShowTab(win, "PointReward");
				const string ROW = TABS + "PointReward/TabPanelObj/m_ScrollItemList/m_Grid/0000";
				Frames(3);
				Assert.Equal("120", Text(win, TABS + "PointReward/TabPanelObj/m_pointL"));
				Assert.Equal("300", Text(win, ROW + "1/m_ItemObj(Clone)/m_PointLabel"));
				Assert.False(win.transform.Find(ROW + "1/m_ItemObj(Clone)/m_GetBtn").GetComponent<UIButton>().isEnabled);
				ReqLadderPointRewardMessage sent = Sent<ReqLadderPointRewardMessage>(800011, () => Click(win, ROW + "0/m_ItemObj(Clone)/m_GetBtn"));
				Assert.Equal(1, sent.id);
				ResLadderPointRewardMessage got = new ResLadderPointRewardMessage();
				got.receivedAwards.Add(1);
				Deliver(got);
				Frames(3);
				Assert.True(win.transform.Find(ROW + "0/m_ItemObj(Clone)/m_HasGetMark").gameObject.activeInHierarchy);
				Assert.False(win.transform.Find(ROW + "0/m_ItemObj(Clone)/m_GetBtn").gameObject.activeInHierarchy);
			}
			finally
			{
				CrossServerMgr.GetInstance().V_Model.V_hasGetPointRewardList = new System.Collections.Generic.List<int>();
				Leave(EM_WinType.WinCrossServer);
			}
		}

		// The buy asks (185012, with q_ladderconfig 8's price 50), and its OK, the gold covering the price, buys (800010).
		[Fact]
		public void TheBuyAsksItsPriceThenBuysAnAttempt()
		{
			BaseWindow win = Ladder();
			try
			{
				Deliver(Panel(3, 2));
				Click(win, LADDER + "m_BtnAddTimes");
				Assert.True(Shown("Buy one more ladder attempt?\nIt costs 50 gold."));
				BaseAlert alert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert);
				Sent<ReqLadderBuyCountMessage>(800010, () => { Click(alert, "m_btn_sure"); Frames(2); });
			}
			finally
			{
				Leave(EM_WinType.WinCrossServer);
			}
		}

		// With no attempt left and none to buy, the match is refused (185004) and the buy too (185002): neither asks.
		[Fact]
		public void WithNoAttemptLeftTheMatchAndTheBuyAreRefused()
		{
			BaseWindow win = Ladder();
			try
			{
				Deliver(Panel(0, 0));
				Assert.DoesNotContain(800005, SentIds(() => Click(win, LADDER + "m_StartMatch")));
				Assert.True(Shown("No ladder attempts left today"));
				Assert.DoesNotContain(800010, SentIds(() => Click(win, LADDER + "m_BtnAddTimes")));
				Assert.True(Shown("No more ladder attempts can be bought today"));
			}
			finally
			{
				Leave(EM_WinType.WinCrossServer);
			}
		}

		// The match asks for an opponent (800005) and counts down (q_ladderconfig 17: 30 s); the answer (810005) shows the
		// opponent and logs in to the cross server it names with its ticket (800006).
		[Fact]
		public void TheMatchAsksAndItsAnswerLogsInToTheCrossServer()
		{
			BaseWindow win = Ladder();
			TcpListener cross = new TcpListener(IPAddress.Loopback, 0);
			cross.Start();
			try
			{
				Deliver(Panel(3, 2));
				MU.Scence.Battle.TeamMgr.GetInstance().V_Model.F_RefreshTeamMember(new System.Collections.Generic.List<TeamMemberInfo>());
				Sent<ReqLadderApplyMessage>(800005, () => Click(win, LADDER + "m_StartMatch"));
				Assert.Equal("Looking for an opponent…", Text(win, LADDER + "state/m_state1"));
				Assert.Equal("Cancel (29)", Text(win, LADDER + "m_CancelMatch/Label"));
				Deliver(new ResLadderApplyMessage { ip = "127.0.0.1", prot = ((IPEndPoint)cross.LocalEndpoint).Port, name = "s3.Orm", platform = "Cross-3", level = 30, job = 301, ticket = 888001, backPassword = "back-888" });
				Assert.Equal("s3.Orm", Text(win, LADDER + "m_rightname"));
				Assert.True(win.transform.Find(LADDER + "m_righticon/3").gameObject.activeSelf);
				DateTime end = DateTime.Now.AddSeconds(5);
				while (!cross.Pending() && DateTime.Now < end) Frames(1);
				using (TcpClient server = cross.AcceptTcpClient())
				{
					NetworkStream stream = server.GetStream();
					stream.ReadTimeout = 5000;
					int id;
					byte[] body;
					do
					{
						while (!stream.DataAvailable && DateTime.Now < end) Frames(1);
						Assert.True(ByteSocket.F_ReadFrame(stream, out id, out body));
					}
					while (id != 800006);
					ReqCrossLoginMessage login = new ReqCrossLoginMessage();
					Assert.True(login.read(body));
					Assert.Equal(888001, login.ticket);
				}
			}
			finally
			{
				SocketManager.GetInstance().F_CloseSocketCon(false);
				MU.Scence.GameLogin.LoginMgr.GetInstance().isCrossServerLogin = false;
				cross.Stop();
				Leave(EM_WinType.WinCrossServer);
			}
		}

		// The task button asks for the tasks (800001); the answer (810001) opens WinGatherTarget with q_ladder_task's text
		// and reward, the progress, and a claim that asks for the claimable task (800002) alone; its answer (810001) marks it taken.
		[Fact]
		public void TheTaskButtonOpensTheTaskWindowWhoseClaimAsks()
		{
			BaseWindow win = Ladder();
			try
			{
				Deliver(Panel(3, 2));
				Sent<ReqLoadLadderTaskMessage>(800001, () => Click(win, LADDER + "m_BtnTask"));
				ResLoadLadderTaskMessage tasks = new ResLoadLadderTaskMessage { point = 120 };
				tasks.tasks.Add(new LadderTask { qid = 1, progress = 3, totality = 3, status = 2 });
				tasks.tasks.Add(new LadderTask { qid = 2, progress = 2, totality = 5, status = 1 });
				Deliver(tasks);
				BaseWindow target = WaitFor<BaseWindow>(EM_WinType.WinGatherTarget);
				Assert.Equal("Win 3 ladder games", Text(target, "Center/1/target"));
				Assert.Equal("20", Text(target, "Center/1/icon/m_NumLabel"));
				Assert.Equal("2/5", Text(target, "Center/2/slider/progress"));
				Assert.False(target.transform.Find("Center/2/2").GetComponent<BoxCollider>().enabled);
				ReqLadderTaskRewardMessage claim = Sent<ReqLadderTaskRewardMessage>(800002, () => Click(target, "Center/1/1"));
				Assert.Equal(1, claim.qid);
				tasks.tasks[0].status = 3;
				Deliver(tasks);
				Assert.Equal("Claimed", Text(target, "Center/1/1/Label"));
				Assert.False(target.transform.Find("Center/1/1").GetComponent<BoxCollider>().enabled);
			}
			finally
			{
				Leave(EM_WinType.WinGatherTarget, EM_WinType.WinCrossServer);
			}
		}

		// The rank button opens WinRank on the cross-server ranking (type 7), the tips button WinCrossServerTips.
		[Fact]
		public void TheRankAndTipsButtonsOpenTheirWindows()
		{
			BaseWindow win = Ladder();
			try
			{
				Click(win, LADDER + "m_BtnRank");
				Assert.Equal(7, WaitFor<MU.UI.WinRank>(EM_WinType.WinRank).V_RankType);
				Click(win, LADDER + "m_BtnTips");
				WaitFor<BaseWindow>(EM_WinType.WinCrossServerTips);
			}
			finally
			{
				Leave(EM_WinType.WinRank, EM_WinType.WinCrossServerTips, EM_WinType.WinCrossServer);
			}
		}

		// Before the war's first answer the alliance tab shows none of its four phase pages; the first
		// answer (117202) shows its page, filled: the guild's row and the declare buttons lit (canDeclecare 1).
		[Fact]
		public void TheAllianceTabShowsNoPhaseBeforeItsAnswerAndTheFirstFillsItsPage()
		{
			LoadShipped("q_item", "q_systemmessage", "q_crossworld_game", "q_crossworld_global");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinCrossServer);
			const string ALLIANCE = TABS + "Alliance/TabPanelObj/";
			try
			{
				ShowTab(win, "Alliance");
				Assert.DoesNotContain(new[] { "m_LvShowGo", "m_UnionShowGo", "m_BeginFightGo", "m_FightInfoGo" }, h => win.transform.Find(ALLIANCE + h).gameObject.activeInHierarchy);
				ResCrossGuildWarDeclarePanelMessage declare = new ResCrossGuildWarDeclarePanelMessage { status = 1, canDeclecare = 1, guildScore = 1800, order = 1 };
				declare.guilds.Add(new CrossGuildInfo { id = 9201, serverName = "Cross-3", guildName = "s3.Dragons", assistGuildName = "", score = 900, rewards = "" });
				Deliver(declare);
				Frames(3);
				Assert.True(win.transform.Find(ALLIANCE + "m_BeginFightGo").gameObject.activeInHierarchy);
				Assert.False(win.transform.Find(ALLIANCE + "m_UnionShowGo").gameObject.activeInHierarchy);
				Assert.Equal("Dragons", Text(win, ALLIANCE + "m_BeginFightGo/m_panelThree/m_AlianceOpenFightScrollItemList/m_Grid/00000/m_ItemObj(Clone)/m_AllianceNameL"));
				Assert.True(win.transform.Find(ALLIANCE + "m_BeginFightGo/m_panelThree/m_OpenFightBtn").GetComponent<UIButton>().isEnabled);
			}
			finally
			{
				Close(EM_WinType.WinCrossServer);
			}
		}
	}
}
