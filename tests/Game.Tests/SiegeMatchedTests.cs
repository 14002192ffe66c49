// The cross-server alliance page of the matched phase (PanelAllianceThour) with its two battle
// cards; a member below the deputy chief refused a declaration (220034), the ranking's
// grades, and the own guild's colour (the player info's GUILDID) on the declare and ranking rows; the enter button's level check.
using Core.Panel;
using MU.Data.Net;
using MU.Guild;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class SiegeMatchedTests
	{
		private const string PAGE = "m_TabBtnList/m_AllTabBtn/Alliance/TabPanelObj/";
		private const string FOUR = PAGE + "m_FightInfoGo/m_panelThour/";
		private const string THREE = PAGE + "m_BeginFightGo/m_panelThree/";
		private const string MY = FOUR + "m_MyFightInfo/";
		private const string FRIEND = FOUR + "m_FriendFightInfo/";
		private const string ROW = THREE + "m_AlianceOpenFightScrollItemList/m_Grid/0000";

		/// <summary>A warrior (job 101, id 10001) of guild pGuild (the player info's GUILDID; 0: none) with WinCrossServer open on its alliance tab.</summary>
		private static BaseWindow CrossServer(int pGuild)
		{
			LoadShipped("q_item", "q_systemmessage", "q_crossworld_game", "q_crossworld_global", "q_dungeon_base");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_InitConfigInfo();
			Scene();
			ResMyPlayerInfoMessage info = new ResMyPlayerInfoMessage { personId = 10001, name = "s1.Hero", level = 120, job = 101 };
			info.attributes.Add(new PlayerAttributeItem { type = (int)EM_Property.GUILDID, value = pGuild });
			Deliver(info);
			GuildMgr.GetInstance().v_model.F_ClearUser();
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinCrossServer);
			LadderPagesTests.ShowTab(win, "Alliance");
			Frames(2);
			return win;
		}

		private static void Leave(params EM_WinType[] pWins)
		{
			UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemTwoAlert);
			UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
			Close(pWins);
			GuildMgr.GetInstance().v_model.F_ClearUser();
			BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.GUILDID, 0);
		}

		/// <summary>
		/// The matched phase (117203): the Lions (attacking, ours) against s3.Dragons (ally s3.Wolves) not yet fought, 2 Apples
		/// and 30 alliance score; the second battle, s4.Bears (the Lions assisting) against s2.Tigers, won by its attackers.
		/// </summary>
		private static ResCrossGuildWarMatchedPanelMessage Matched()
		{
			return new ResCrossGuildWarMatchedPanelMessage
			{
				attackingGuildName = "s1.Lions", attackingAssistGuildName = "", defendingGuildName = "s3.Dragons", defendingAssistGuildName = "s3.Wolves",
				gainScore = 30, rewards = "1_2_0_0", warOrder = 1, battleResult = 0, myParty = 2,
				attackingGuildName2 = "s4.Bears", attackingAssistGuildName2 = "s1.Lions", defendingGuildName2 = "s2.Tigers", defendingAssistGuildName2 = "",
				rewards2 = "", warOrder2 = 2, battleResult2 = 2, activityStatus = 1, matchOver = true, myParty2 = 2
			};
		}

		/// <summary>The declare phase (117202) of order 2 listing s3.Dragons and the Lions; status 1 shows the open-fight button, 0 the dated-fight one.</summary>
		private static ResCrossGuildWarDeclarePanelMessage Declare(byte pCanDeclare, byte pStatus = 1)
		{
			ResCrossGuildWarDeclarePanelMessage msg = new ResCrossGuildWarDeclarePanelMessage { status = pStatus, canDeclecare = pCanDeclare, guildScore = 1800, order = 2 };
			msg.guilds.Add(new CrossGuildInfo { id = 9201, serverName = "Cross-3", guildName = "s3.Dragons", assistGuildName = "s3.Wolves", score = 900, rewards = "" });
			msg.guilds.Add(new CrossGuildInfo { id = 77, serverName = "s1", guildName = "s1.Lions", assistGuildName = "", score = 1800, rewards = "" });
			return msg;
		}

		private static string Sprite(Component win, string path)
		{
			return win.transform.Find(path).GetComponent<UISprite>().spriteName;
		}

		// The matched phase's answer shows the page with both cards (names, allies, the own side coloured,
		// times, titles, the won card's mark, rewards: the message's and q_crossworld_global 65's) and the enter button
		// greyed.
		[Fact]
		public void TheMatchedPageShowsBothBattleCards()
		{
			BaseWindow win = CrossServer(77);
			try
			{
				Deliver(Matched());
				Frames(2);
				Assert.True(win.transform.Find(FOUR).gameObject.activeInHierarchy);
				Assert.Equal("Matched for war", Text(win, PAGE + "m_TitleL"));
				Assert.Equal("Battle of our server's first guild", Text(win, MY + "m_FightGo/m_TilteL"));
				Assert.Equal("Starts at 20:00", Text(win, MY + "m_FightTimeL"));
				Assert.Equal("[1eff00]Lions", Text(win, MY + "m_FightGo/m_MyAlinaceNameL"));
				Assert.Equal("Ally: No ally", Text(win, MY + "m_FightGo/m_FirendAlianceNameL"));
				Assert.Equal("Dragons", Text(win, MY + "m_FightGo/m_ToMyAlianceNameL"));
				Assert.Equal("Ally: Wolves", Text(win, MY + "m_FightGo/m_ToFirendAlianceNameL"));
				Assert.Equal("Apple", Text(win, MY + "m_Rewards/1/m_NameLabel"));
				Assert.Equal("2", Text(win, MY + "m_Rewards/1/m_NumLabel"));
				Assert.Equal("Alliance Score", Text(win, MY + "m_Rewards/2/m_NameLabel"));
				Assert.Equal("30", Text(win, MY + "m_Rewards/2/m_NumLabel"));
				Assert.False(win.transform.Find(MY + "m_winMaskGo1").gameObject.activeSelf);

				Assert.Equal("Assisting the battle of our server's second guild", Text(win, FRIEND + "m_FightGo/m_TilteL"));
				Assert.Equal("Finished", Text(win, FRIEND + "m_FightTimeL"));
				Assert.True(win.transform.Find(FRIEND + "m_winMaskGo1").gameObject.activeSelf);
				Assert.Equal("Bears", Text(win, FRIEND + "m_FightGo/m_MyAlinaceNameL"));
				Assert.Equal("Ally: [1eff00]Lions", Text(win, FRIEND + "m_FightGo/m_FirendAlianceNameL"));
				Assert.Equal("Tigers", Text(win, FRIEND + "m_FightGo/m_ToMyAlianceNameL"));
				Assert.Equal("Mana Potion", Text(win, FRIEND + "m_Rewards/1/m_NameLabel"));
				Assert.Equal("Short Sword", Text(win, FRIEND + "m_Rewards/2/m_NameLabel"));
				Assert.Equal("tongyong_0001", Sprite(win, FOUR + "m_EnterFightBtn/Background"));
			}
			finally
			{
				Leave(EM_WinType.WinCrossServer);
			}
		}

		// The enter button opens only while one of the battles is being fought; its touch then asks to
		// enter the cross play (800019, game 4). A battle lost by its attackers lights the card's second mark.
		// A player below q_dungeon_base 10018's level (10) gets 220041 instead and sends nothing.
		[Fact]
		public void ABattleBeingFoughtOpensTheEnterButtonWhoseTouchChecksTheLevelAndAsksToEnter()
		{
			BaseWindow win = CrossServer(77);
			try
			{
				ResCrossGuildWarMatchedPanelMessage msg = Matched();
				msg.battleResult = 1;
				msg.battleResult2 = 3;
				Deliver(msg);
				Frames(2);
				Assert.Equal("open now", Text(win, MY + "m_FightTimeL"));
				Assert.True(win.transform.Find(FRIEND + "m_WinMaskGo2").gameObject.activeSelf);
				Assert.False(win.transform.Find(FRIEND + "m_winMaskGo1").gameObject.activeSelf);
				Assert.Equal("tongyong_0002", Sprite(win, FOUR + "m_EnterFightBtn/Background"));
				BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.LEVEL, 9);
				Assert.DoesNotContain(800019, SentIds(() => Click(win, FOUR + "m_EnterFightBtn")));
				Assert.True(Shown("Your level is too low to enter the war"));
				BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.LEVEL, 10);
				ReqEnterApplyMessage sent = Sent<ReqEnterApplyMessage>(() => Click(win, FOUR + "m_EnterFightBtn"));
				Assert.Equal(4, sent.gameId);
			}
			finally
			{
				Leave(EM_WinType.WinCrossServer);
			}
		}

		// A member of rank above 2 (below the deputy chief) is refused a declaration, from the open-fight
		// and the dated-fight button alike (220034), and nothing is sent; the deputy chief (2) is asked to confirm.
		[Fact]
		public void AMemberBelowTheDeputyChiefIsRefusedADeclaration()
		{
			BaseWindow win = CrossServer(77);
			try
			{
				Deliver(new ResMemberInfoChangedMessage { memberInfo = new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 4 } });
				Deliver(Declare(1));
				Frames(2);
				Click(win, ROW + "0/m_ItemObj(Clone)/m_ClickBtn");
				Assert.DoesNotContain(117004, SentIds(() => Click(win, THREE + "m_OpenFightBtn")));
				Assert.True(Shown("Only the chief and the deputy chief can declare war"));
				UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
				Deliver(Declare(1, 0));
				Frames(2);
				Assert.DoesNotContain(117004, SentIds(() => Click(win, THREE + "m_DateFightBtn")));
				Assert.True(Shown("Only the chief and the deputy chief can declare war"));
				Assert.Null(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert));

				Deliver(new ResMemberInfoChangedMessage { memberInfo = new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 2 } });
				Deliver(Declare(1));
				Frames(2);
				Click(win, THREE + "m_OpenFightBtn");
				Until(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert) != null);
				Assert.NotNull(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert));
			}
			finally
			{
				Leave(EM_WinType.WinCrossServer);
			}
		}

		// The own guild (the player info's GUILDID) is coloured on the declare page's rows while
		// declaring is closed to it, and plain while it is open; other guilds' rows stay plain.
		[Fact]
		public void TheDeclarePageColoursTheOwnGuildsRowWhileDeclaringIsClosed()
		{
			BaseWindow win = CrossServer(77);
			try
			{
				Deliver(Declare(0));
				Frames(2);
				Assert.Equal("Dragons", Text(win, ROW + "0/m_ItemObj(Clone)/m_AllianceNameL"));
				Assert.Equal("[1eff00]Lions", Text(win, ROW + "1/m_ItemObj(Clone)/m_AllianceNameL"));
				Assert.Equal("[1eff00]1800", Text(win, ROW + "1/m_ItemObj(Clone)/m_ItegrationL"));
				Assert.Equal("[1eff00]No ally", Text(win, ROW + "1/m_ItemObj(Clone)/m_FriendAllianceNameL"));
				Deliver(Declare(1));
				Frames(2);
				Assert.Equal("Lions", Text(win, ROW + "1/m_ItemObj(Clone)/m_AllianceNameL"));
			}
			finally
			{
				Leave(EM_WinType.WinCrossServer);
			}
		}

		// The matched page's reward button opens the score ranking, which asks for it (117003),
		// names each grade (desc23 + warGrade: 3rd, 4th) and colours the own guild's row (rank, name, server and score;
		// its grade stays plain).
		[Fact]
		public void TheRankingNamesEachGradeAndColoursTheOwnGuild()
		{
			BaseWindow win = CrossServer(77);
			try
			{
				Deliver(Matched());
				Frames(2);
				BaseWindow rank = null;
				Sent<ReqCrossGuildScoreRankMessage>(() => { Click(win, FOUR + "m_RewardBtn"); rank = WaitFor<BaseWindow>(EM_WinType.WinIntegrationRewardAndRank); });
				ResCrossGuildScoreRankMessage msg = new ResCrossGuildScoreRankMessage();
				msg.ranks.Add(new GuildScoreRankInfo { rank = 1, guildId = 9301, guildName = "s2.Tigers", serverName = "Cross-2", warGrade = 3, score = 700, rewards = "" });
				msg.ranks.Add(new GuildScoreRankInfo { rank = 2, guildId = 77, guildName = "s1.Lions", serverName = "s1", warGrade = 4, score = 500, rewards = "" });
				Deliver(msg);
				Frames(2);
				const string R = "m_ScrollItemList/m_Grid/0000";
				Assert.Equal("Tigers", Text(rank, R + "0/m_ItemObj(Clone)/m_GuildNameL"));
				Assert.Equal("3rd", Text(rank, R + "0/m_ItemObj(Clone)/m_LvNameL"));
				Assert.Equal("[1eff00]2[-]", Text(rank, R + "1/m_ItemObj(Clone)/m_RankL"));
				Assert.Equal("[1eff00]Lions[-]", Text(rank, R + "1/m_ItemObj(Clone)/m_GuildNameL"));
				Assert.Equal("[1eff00]s1[-]", Text(rank, R + "1/m_ItemObj(Clone)/m_ServerNameL"));
				Assert.Equal("[1eff00]500[-]", Text(rank, R + "1/m_ItemObj(Clone)/m_ItegartionL"));
				Assert.Equal("4th", Text(rank, R + "1/m_ItemObj(Clone)/m_LvNameL"));
			}
			finally
			{
				Leave(EM_WinType.WinIntegrationRewardAndRank, EM_WinType.WinCrossServer);
			}
		}
	}
}
