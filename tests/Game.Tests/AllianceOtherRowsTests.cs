// Issue 85 item 4: rows that nothing made before their placeholder lines: the cross-server alliance's declare
// page rows and its score ranking.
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
		private const string THREE = "m_TabBtnList/m_AllTabBtn/Alliance/TabPanelObj/m_panelThree/";
		private const string ROW = THREE + "m_AlianceOpenFightScrollItemList/m_Grid/0000";

		/// <summary>A warrior (job 101) entered the game.</summary>
		private static void EnterWarrior(long pId)
		{
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = pId, name = "hero", level = 120, job = 101 });
		}

		/// <summary>WinCrossServer opened on its alliance tab, once the tab shows.</summary>
		private static BaseWindow CrossServer()
		{
			LoadShipped("q_item", "q_systemmessage", "q_crossworld_game");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_InitConfigInfo();
			EnterWarrior(8501);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinCrossServer);
			Until(() => win.V_Isloaded && win.transform.Find(THREE).gameObject.activeInHierarchy);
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

		// Item 4: the declare phase's guilds are the page's rows (name, score, ally, state, rewards); a row's touch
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
			}
			finally
			{
				UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemTwoAlert);
				Close(EM_WinType.WinCrossServer);
			}
		}

		// Item 4: the page asks for the panel every 2 s; the next answer, with the dated-fight button hidden by the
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

		// Item 4: the page's reward button opens the score ranking, which asks for it (117003); the answer (117204)
		// lists the guilds with their rank, server, grade, score and rewards, and the reward time (q_crossworld_game 4).
		[Fact]
		public void TheRewardButtonOpensTheScoreRankingWithItsRowsAndRewards()
		{
			BaseWindow win = CrossServer();
			try
			{
				Deliver(Declare(1800));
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
			}
			finally
			{
				Close(EM_WinType.WinIntegrationRewardAndRank, EM_WinType.WinCrossServer);
			}
		}
	}
}
