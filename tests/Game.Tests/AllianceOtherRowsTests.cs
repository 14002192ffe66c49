// Rows and slots that nothing made before their placeholder lines: the cross-server
// alliance's declare page rows and its score ranking, another player's worn equipment slots (from the titans
// rank list), the Qixi tree's reward slots, the worship area's bullet comments and the plot's auto-fight button.
using System;
using System.IO;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Plot;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class AllianceOtherRowsTests
	{
		private const string THREE = "m_TabBtnList/m_AllTabBtn/Alliance/TabPanelObj/m_BeginFightGo/m_panelThree/";
		private const string ROW = THREE + "m_AlianceOpenFightScrollItemList/m_Grid/0000";

		/// <summary>What pAct logs to standard error (the handler errors the events log).</summary>
		private static string Errors(Action pAct)
		{
			TextWriter console = Console.Error;
			StringWriter log = new StringWriter();
			Console.SetError(log);
			try
			{
				pAct();
			}
			finally
			{
				Console.SetError(console);
			}
			return log.ToString();
		}

		/// <summary>A warrior (job 101) entered the game.</summary>
		private static void EnterWarrior(long pId)
		{
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = pId, name = "hero", level = 120, job = 101 });
		}

		/// <summary>WinCrossServer opened on its alliance tab, once the tab shows, for the chief of the player's guild (730303).</summary>
		private static BaseWindow CrossServer()
		{
			LoadShipped("q_item", "q_systemmessage", "q_crossworld_game");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_InitConfigInfo();
			EnterWarrior(8501);
			ResGetMemberListMessage members = new ResGetMemberListMessage();
			members.memberList.Add(new MemberInfo { playerId = 8501, playerName = "hero", guildPowerLevel = 1 });
			Deliver(members);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinCrossServer);
			LadderPagesTests.ShowTab(win, "Alliance");
			Frames(2);
			return win;
		}

		/// <summary>The declare phase (117202): declaring open, s3.Dragons (not declared on, 2 Apples) and s2.Tigers (declared on).</summary>
		private static ResCrossGuildWarDeclarePanelMessage Declare(int pScore)
		{
			ResCrossGuildWarDeclarePanelMessage msg = new ResCrossGuildWarDeclarePanelMessage { status = 1, canDeclecare = 1, guildScore = pScore, order = 1 };
			msg.guilds.Add(new CrossGuildInfo { id = 9201, serverName = "Cross-3", guildName = "s3.Dragons", assistGuildName = "s3.Wolves", score = 900, rewards = "1_2_0_0" });
			msg.guilds.Add(new CrossGuildInfo { id = 9301, serverName = "Cross-2", guildName = "s2.Tigers", assistGuildName = "", score = 700, status = 2, rewards = "" });
			return msg;
		}

		// The declare phase's guilds are the page's rows (name, score, ally, state, rewards); a row's touch
		// selects it, and the open-fight button asks first and declares war on it (117004).
		[Fact]
		public void TheDeclarePageListsTheGuildsAndDeclaresWarOnTheTouchedOne()
		{
			BaseWindow win = CrossServer();
			try
			{
				Deliver(Declare(1800));
				Frames(2);
				Assert.Equal("Dragons", Text(win, ROW + "0/m_ItemObj(Clone)/m_AllianceNameL"));
				Assert.Equal("900", Text(win, ROW + "0/m_ItemObj(Clone)/m_ItegrationL"));
				Assert.Equal("Wolves", Text(win, ROW + "0/m_ItemObj(Clone)/m_FriendAllianceNameL"));
				Assert.Equal("Open to a declaration", Text(win, ROW + "0/m_ItemObj(Clone)/m_FightStateL"));
				Assert.Equal("Apple", Text(win, ROW + "0/m_ItemObj(Clone)/m_rewards/1/m_NameLabel"));
				Assert.Equal("War declared", Text(win, ROW + "1/m_ItemObj(Clone)/m_FightStateL"));
				Assert.Equal("No ally", Text(win, ROW + "1/m_ItemObj(Clone)/m_FriendAllianceNameL"));

				Click(win, ROW + "0/m_ItemObj(Clone)/m_ClickBtn");
				Assert.Equal("tongyong_0026", win.transform.Find(ROW + "0/m_ItemObj(Clone)/m_SelectedS").GetComponent<UISprite>().spriteName);
				Click(win, THREE + "m_OpenFightBtn");
				Until(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert) != null);
				Frames(3);
				BaseAlert alert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert);
				Assert.Equal("Declare war on Dragons(Cross-3) now?", Text(alert, "m_txt_desc"));
				ReqCrossGuildDeclareWarMessage sent = Sent<ReqCrossGuildDeclareWarMessage>(() => { Click(alert, "m_btn_sure"); Frames(2); });
				Assert.Equal(9201, sent.targetGuild);
				Assert.Equal(0, sent.bookScore);

				// A wizard's reward listed first leaves its slot to the next: the Apple, then the Mana Potion.
				ResCrossGuildWarDeclarePanelMessage msg = Declare(1800);
				msg.guilds[0].rewards = "2_5_0_2,1_2_0_0,2_3_0_0";
				Deliver(msg);
				Frames(2);
				Assert.Equal("Apple", Text(win, ROW + "0/m_ItemObj(Clone)/m_rewards/1/m_NameLabel"));
				Assert.Equal("Mana Potion", Text(win, ROW + "0/m_ItemObj(Clone)/m_rewards/2/m_NameLabel"));
				Assert.Equal("3", Text(win, ROW + "0/m_ItemObj(Clone)/m_rewards/2/m_NumLabel"));
			}
			finally
			{
				UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemTwoAlert);
				Close(EM_WinType.WinCrossServer);
			}
		}

		// The page asks for the panel every 2 s; the next answer, with the dated-fight button hidden by the
		// first, still refreshes the page (its fight buttons' sprites are found on the hidden one too). A guild
		// already declared on is refused (220038) and nothing is sent.
		[Fact]
		public void TheNextPanelAnswerRefreshesThePageAndADeclaredGuildIsRefused()
		{
			BaseWindow win = CrossServer();
			try
			{
				Deliver(Declare(1800));
				Deliver(Declare(2500));
				Frames(2);
				Assert.Equal("My guild's score: 2500", Text(win, THREE + "m_CurrentScoreL"));

				Click(win, ROW + "1/m_ItemObj(Clone)/m_ClickBtn");
				Assert.DoesNotContain(117004, SentIds(() => Click(win, THREE + "m_OpenFightBtn")));
				Assert.True(Shown("This guild has already been declared on"));
			}
			finally
			{
				Close(EM_WinType.WinCrossServer);
			}
		}

		// The page's reward button opens the score ranking, which asks for it (117003); the answer (117204)
		// lists the guilds with their rank, server, grade, score and rewards, and the reward time (q_crossworld_game 4).
		[Fact]
		public void TheRewardButtonOpensTheScoreRankingWithItsRowsAndRewards()
		{
			BaseWindow win = CrossServer();
			try
			{
				Deliver(Declare(1800));
				Frames(2);
				Sent<ReqCrossGuildScoreRankMessage>(() => { Click(win, THREE + "m_RewardBtn"); WaitFor<BaseWindow>(EM_WinType.WinIntegrationRewardAndRank); });
				BaseWindow rank = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinIntegrationRewardAndRank);
				ResCrossGuildScoreRankMessage msg = new ResCrossGuildScoreRankMessage();
				msg.ranks.Add(new GuildScoreRankInfo { rank = 1, guildId = 9201, guildName = "s3.Dragons", serverName = "Cross-3", warGrade = 2, score = 900, rewards = "2_3_0_0" });
				Deliver(msg);
				Frames(2);
				const string R = "m_ScrollItemList/m_Grid/00000/m_ItemObj(Clone)/";
				Assert.Equal("1", Text(rank, R + "m_RankL"));
				Assert.Equal("Dragons", Text(rank, R + "m_GuildNameL"));
				Assert.Equal("2nd", Text(rank, R + "m_LvNameL"));
				Assert.Equal("900", Text(rank, R + "m_ItegartionL"));
				Assert.Equal("Mana Potion", Text(rank, R + "m_RewardItem/1/m_NameLabel"));
				Assert.Equal("3", Text(rank, R + "m_RewardItem/1/m_NumLabel"));
				Assert.False(rank.transform.Find(R + "m_RewardItem/2").gameObject.activeSelf);
				Assert.Equal("Rewards are handed out on 12/26 at 20:30", Text(rank, "m_GetRewardCDDataL"));

				// Past a wizard's reward listed first, both slots fill.
				msg.ranks[0].rewards = "2_5_0_2,1_2_0_0,2_3_0_0";
				Deliver(msg);
				Frames(2);
				Assert.Equal("Apple", Text(rank, R + "m_RewardItem/1/m_NameLabel"));
				Assert.Equal("Mana Potion", Text(rank, R + "m_RewardItem/2/m_NameLabel"));
			}
			finally
			{
				Close(EM_WinType.WinIntegrationRewardAndRank, EM_WinType.WinCrossServer);
			}
		}

		// A touch on a titans rank row asks the rank service for that player's worn equipment in the list's
		// season; its answer opens WinOtherBagEquip with each item in the slot of its wear type, the expired helm marked.
		[Fact]
		public void ATitansRankRowShowsThatPlayersWornEquipmentInItsSlots()
		{
			string dir = Path.Combine(Path.GetTempPath(), "titans-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, "getInfo"));
			File.WriteAllText(Path.Combine(dir, "seasonListInfo"), "{\"code\":0,\"data\":[{\"sessionId\":1,\"sessionEndTime\":1798761600000}]}");
			File.WriteAllText(Path.Combine(dir, "getInfo", "seasonRankListInfo?seasonId=1&startIndex=0&endIndex=10&roleid=8502"), "{\"code\":0,\"ranknum\":1,\"data\":[{\"personId\":30002,\"name\":\"s3.Orm\",\"rank\":1,\"ladderPoint\":360}]}");
			File.WriteAllText(Path.Combine(dir, "getInfo", "seasonRankEquipInfo?roleid=30002&seasonId=1"), "{\"code\":0,\"rankinfo\":{\"personId\":30002,\"name\":\"s3.Orm\",\"job\":101,\"level\":80,\"power\":52000},\"data\":[{\"itemId\":70001,\"itemModelId\":3,\"itemLostTime\":2000000000},{\"itemId\":70003,\"itemModelId\":4,\"itemLostTime\":1}]}");
			LoadTables(Shipped("q_global"), Shipped("q_item"), Shipped("q_systemmessage"), new[] { "q_crossworld_global", "q_id:int\tq_int_value:int\tq_string_value:str", "98\t0\tfile://" + dir });
			DBMgr.GetInstance().V_CrossServerConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			EnterWarrior(8502);
			BattleMgr.V_ServerTime = 1800000000;
			Deliver(new ResMobaMainPanelMessage { season = 1, score = 120, seasonEndTime = 1798761600000 });
			MU.UI.TitansWar.WinTitans win = Open<MU.UI.TitansWar.WinTitans>(EM_WinType.WinTitans);
			try
			{
				ActivityWindowTests.Page<MU.UI.TitansWar.PanelTitansWar>(win);
				Click(win, "m_TabBtnList/m_AllTabBtn/Rank/TabBtn");
				MU.UI.TitansWar.PanelTitansRank page = ActivityWindowTests.Page<MU.UI.TitansWar.PanelTitansRank>(win);
				Until(() => page.transform.Find("m_scrollList/m_Grid/00000/m_ItemObj(Clone)") != null);
				Click(page, "m_scrollList/m_Grid/00000/m_ItemObj(Clone)");
				Until(() => UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinOtherBagEquip) != null);
				BaseWindow equip = WaitFor<BaseWindow>(EM_WinType.WinOtherBagEquip);
				Assert.Equal("Orm", Text(equip, "m_nameLabel"));
				Assert.Equal("Short Sword", Text(equip, "m_equipPartList/MainHand/m_NameLabel"));
				Assert.False(equip.transform.Find("m_equipPartList/MainHand/m_sp_OverDue").gameObject.activeSelf);
				Assert.Equal("Guard Helm", Text(equip, "m_equipPartList/Helmet/m_NameLabel"));
				Assert.True(equip.transform.Find("m_equipPartList/Helmet/m_sp_OverDue").gameObject.activeSelf);
				Assert.Equal(string.Empty, Text(equip, "m_equipPartList/Armor/m_NameLabel"));
			}
			finally
			{
				win.F_ShowIndexTab(0);
				Close(EM_WinType.WinOtherBagEquip, EM_WinType.WinTitans);
				TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo = null;
				TitansWarMgr.GetInstance().V_Model.V_SessionList = new System.Collections.Generic.List<MU.Scence.Battle.Model.SessionInfo>();
				Directory.Delete(dir, true);
			}
		}

		// The Qixi tree's slots show the awards of the world range (q_tree_awards: 2 Apples; a Mana Potion,
		// rare), the slots left over hidden; a shake's award lights its slot with the drop effect.
		[Fact]
		public void TheTreesSlotsShowTheAwardsAndTheWonOneLights()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_systemmessage", "q_tree_awards");
			DBMgr.GetInstance().V_ActivityConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(8503);
			Deliver(new ResQixiShakingPanelMessage { shakeCloseTime = 4102444800, leftTimes = 2, maxTimes = 5, worldRange = "1" });
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinQixiActivity);
			try
			{
				const string SLOTS = "m_TabBtnList/PanelShakeTree/m_Rewards/";
				Until(() => win.transform.Find(SLOTS + "1/m_NameLabel").GetComponent<UILabel>().text != string.Empty);
				Assert.Equal("Apple", Text(win, SLOTS + "1/m_NameLabel"));
				Assert.Equal("2", Text(win, SLOTS + "1/m_NumLabel"));
				Assert.False(win.transform.Find(SLOTS + "1/m_speSprite").gameObject.activeSelf);
				Assert.Equal("Mana Potion", Text(win, SLOTS + "2/m_NameLabel"));
				Assert.True(win.transform.Find(SLOTS + "2/m_speSprite").gameObject.activeSelf);
				Assert.False(win.transform.Find(SLOTS + "3").gameObject.activeSelf);

				Assert.DoesNotContain("handler error", Errors(() => Deliver(new ResQixiShakeTreeMessage { awardId = 1, leftTimes = 1 })));
				Assert.NotNull(win.transform.Find(SLOTS + "1/m_RewardDropEffect(Clone)"));
				Assert.Null(win.transform.Find(SLOTS + "2/m_RewardDropEffect(Clone)"));
			}
			finally
			{
				UIManager.GetInstance().F_CloseAllTips();
				Close(EM_WinType.WinQixiActivity);
			}
		}

		// In the worship area the statues' comments (139556) drift over the main UI as bullet comments
		// ("To" the statue's player), and no comment layer's handler fails on them.
		[Fact]
		public void TheWorshipAreasCommentsDriftOverTheMainUi()
		{
			LoadShipped("q_global", "q_npc", "q_map");
			ActivityTipWindowsTests.FreshStatueRows();
			int map = MainUiLeftoversTests.EnterWorshipMap(8504);
			Deliver(new ResEnterMapMessage { line = 1, pos = new Position { x = 1000, y = 1000 } });
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				ResRefreshStatue list = new ResRefreshStatue();
				list.statues.Add(new WorshipStatueInfo { playerId = 20001, name = "s1.Ares", guildName = "Lions", declaration = "", job = 101 });
				Deliver(list);
				Deliver(new ResWorshipStatusChange { isInArea = true, endTime = 1861920000000 });
				Frames(2);
				ResAllWorshipComments comments = new ResAllWorshipComments();
				comments.worshipComment.Add(new WorshipCommentInfo { statueId = 20001, comments = { "First!" } });
				Assert.DoesNotContain("handler error", Errors(() => Deliver(comments)));
				// The layer takes the waiting comments every 5-10 s of game time (q_global 1825), here sped up twenty times.
				Transform layer = main.transform.Find("m_WorshipBtn/m_DanmuPanel/m_danmuParent");
				Time.timeScale = 20f;
				Until(() => layer.GetComponentInChildren<DanmuItem>() != null);
				DanmuItem item = layer.GetComponentInChildren<DanmuItem>();
				Assert.NotNull(item);
				Assert.Equal("[00c0ff]To s1.Ares:", Text(item, "titleLb"));
				Assert.Equal("First!", Text(item, "contentLb"));
			}
			finally
			{
				Time.timeScale = 1f;
				Deliver(new ResWorshipStatusChange { isInArea = false });
				Deliver(new ResRefreshStatue());
				BattleMgr.GetInstance().V_AllViewMgr.V_WorshipStatueListView.F_RemoveAllStatues();
				BattleMgr.GetInstance().V_EntityModel.RemoveAllWorshipModel();
				Close(EM_WinType.MainUIView);
				SceneMgr.GetInstance().F_SetCurrentMapId(map);
			}
		}

		// Tarkan's plot (9002) is a fight: the plot window shows its auto-fight button (open from level 1,
		// q_active 4301), whose touch turns the plot's auto-fight on and shows the auto-fight banner (WinUserFightState).
		[Fact]
		public void ThePlotsFightShowsTheAutoFightButtonWhoseTouchShowsTheBanner()
		{
			LoadShipped("q_global", "q_map", "q_director", "q_active", "q_monster");
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_PlotConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_PlotConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_UnLoadNoUseConfigInfo();
			GrowthActivityJobTests.EnterAs(8505);
			SceneMgr.GetInstance().F_ClearCurrentMapInfo();
			SceneMgr.GetInstance().F_SetCurrentMapId(100003);
			EventMgr.GetInstance().RaiseEvent(EM_EventType.MapAllLoadingFinish.ToString(), new object[] { 100003 });
			try
			{
				BaseWindow plot = WaitFor<BaseWindow>(EM_WinType.PlotMainUI);
				Until(() => plot.transform.Find("m_autoBtnParent/m_TogAutoFight").gameObject.activeInHierarchy);
				Assert.True(plot.transform.Find("m_autoBtnParent/m_TogAutoFight").gameObject.activeInHierarchy);
				Click(plot, "m_autoBtnParent/m_TogAutoFight");
				WinUserFightState banner = WaitFor<WinUserFightState>(EM_WinType.WinUserFightState);
				Assert.True(PlotManager.GetInstance().V_AutoFightState);
				Assert.True(banner.transform.Find("m_AutoFight").gameObject.activeSelf);
			}
			finally
			{
				PlotManager.GetInstance().F_Skip();
				Close(EM_WinType.WinUserFightState, EM_WinType.PlotMainUI);
				SceneMgr.GetInstance().F_ClearCurrentMapInfo();
			}
		}
	}
}
