// Mends that no test guarded: a graded alliance row's grade (GuildAllianceItem), the
// alliance operate menu's invite (730139) and contact (730185) and their refusals (101111, 101113, 101114, 101127,
// 101128), booking a dated cross-server fight (220037, 220045, q_crossworld_global 45) and the worship check with no
// statue selected (273018).
using System;
using System.Linq;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class GuardedMendsTests
	{
		private const string ALLIANCE = "m_TabBtnList/m_AllTabBtn/Alliance/TabPanelObj/";
		private const string MENU = ALLIANCE + "m_OperateView/";
		private const string THREE = "m_TabBtnList/m_AllTabBtn/Alliance/TabPanelObj/m_BeginFightGo/m_panelThree/";

		/// <summary>
		/// The deputy chief s1.Hero (10001) of Lions (77, no ally) at war grade pWarGrade, with the guild window open on the
		/// guilds to ally with: s2.Tigers (78, grade 2), s3.Wolves (79, grade 1) and s4.Bears (80, no grade, allied with 90).
		/// </summary>
		private static BaseWindow AlliancePage(int pWarGrade)
		{
			LoadShipped("q_systemmessage", "q_guildbanner", "q_global");
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_GuildConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			GuildMgr.GetInstance().v_model.F_ClearUser();
			Deliver(new ResGuildInfoMessage { guildInfo = new GuildInfo { guildId = 77, guildName = "Lions", guildLevel = 2, memberCount = 3, maxMember = 30, presidentName = "s1.Ann", warGrade = pWarGrade } });
			Deliver(new ResGetMemberListMessage { memberList = { new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 2 } } });
			BaseWindow win = Open<BaseWindow>(EM_WinType.Guild);
			WindowPagesTests.Tab(win, "Alliance");
			ResGetAllianceGuildListMessage list = new ResGetAllianceGuildListMessage();
			list.guildList.Add(new GuildShortInfo { guildId = 78, guildName = "s2.Tigers", presidentName = "s2.Kai", memberCount = 12, maxMember = 40, guildLevel = 3, serverName = "s2", warGrade = 2 });
			list.guildList.Add(new GuildShortInfo { guildId = 79, guildName = "s3.Wolves", presidentName = "s3.Rex", memberCount = 5, maxMember = 30, guildLevel = 1, serverName = "s3", warGrade = 1 });
			list.guildList.Add(new GuildShortInfo { guildId = 80, guildName = "s4.Bears", presidentName = "s4.Ude", memberCount = 8, maxMember = 30, guildLevel = 2, serverName = "s4", allianceGuildId = 90 });
			Deliver(list);
			Until(() => win.transform.Find(ALLIANCE + "m_GuildShowList/m_Grid").childCount == 3);
			Assert.Equal(3, win.transform.Find(ALLIANCE + "m_GuildShowList/m_Grid").childCount);
			return win;
		}

		/// <summary>The alliance page's row of the guild named pName.</summary>
		private static Transform Row(BaseWindow pWin, string pName)
		{
			Transform grid = pWin.transform.Find(ALLIANCE + "m_GuildShowList/m_Grid");
			return Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).Find("m_ItemObj(Clone)")).Single(r => Text(r, "m_GuildName") == pName);
		}

		/// <summary>The row's touch, once its operate menu shows: the menu's button pButton's touch.</summary>
		private static Action Menu(BaseWindow pWin, string pGuild, string pButton)
		{
			UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
			UICamera.Notify(Row(pWin, pGuild).gameObject, "OnClick", null);
			Until(() => pWin.transform.Find(MENU).gameObject.activeSelf);
			Assert.True(pWin.transform.Find(MENU).gameObject.activeSelf);
			Assert.Equal(pGuild, Text(pWin, MENU + "m_PalyerName"));
			return () => Click(pWin, MENU + pButton);
		}

		private static void LeaveGuild()
		{
			UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
			Close(EM_WinType.Guild);
			GuildMgr.GetInstance().v_model.V_GuildId = 0;
			GuildMgr.GetInstance().v_model.F_ClearUser();
		}

		// A row of a guild with a war grade reads the grade's name (GuildModel.F_GetWarGrade), one without it `Not ranked`.
		[Fact]
		public void AnAllianceRowReadsItsWarGradesName()
		{
			BaseWindow win = AlliancePage(2);
			try
			{
				Assert.Equal("1st", Text(Row(win, "Wolves"), "m_WarGrade"));
				Assert.Equal("2nd", Text(Row(win, "Tigers"), "m_WarGrade"));
				Assert.Equal("Not ranked", Text(Row(win, "Bears"), "m_WarGrade"));
			}
			finally
			{
				LeaveGuild();
			}
		}

		// The operate menu of a guild of another server and war grade invites it (730139) and asks for its chief (730185);
		// the invite of one of the same grade (101114) or with an ally (101113) and the contact of one with no grade (101128)
		// are refused and send nothing.
		[Fact]
		public void TheOperateMenuInvitesAndContactsAGradedGuildAndRefusesTheOthers()
		{
			BaseWindow win = AlliancePage(2);
			try
			{
				Assert.DoesNotContain(730139, SentIds(Menu(win, "Tigers", "m_Btn_Invite")));
				Assert.True(Shown("Only a guild of another server with another war grade can be invited"));
				Assert.DoesNotContain(730139, SentIds(Menu(win, "Bears", "m_Btn_Invite")));
				Assert.True(Shown("This guild already has an ally"));
				Assert.DoesNotContain(730185, SentIds(Menu(win, "Bears", "m_Btn_Contact")));
				Assert.True(Shown("This guild has no war grade to be contacted"));

				Assert.Equal(79, Sent<ReqMakeAllianceMessage>(730139, Menu(win, "Wolves", "m_Btn_Invite")).guildId);
				Assert.Equal(79, Sent<ReqGetAlliancePresidentMessage>(730185, Menu(win, "Wolves", "m_Btn_Contact")).guildId);
			}
			finally
			{
				LeaveGuild();
			}
		}

		// A guild with no war grade of its own is refused the invite (101111) and the contact (101127), and sends nothing.
		[Fact]
		public void AGuildWithNoWarGradeIsRefusedTheInviteAndTheContact()
		{
			BaseWindow win = AlliancePage(0);
			try
			{
				Assert.DoesNotContain(730139, SentIds(Menu(win, "Wolves", "m_Btn_Invite")));
				Assert.True(Shown("Only a guild with a war grade can invite an ally"));
				Assert.DoesNotContain(730185, SentIds(Menu(win, "Wolves", "m_Btn_Contact")));
				Assert.True(Shown("Only a guild with a war grade can contact another guild"));
			}
			finally
			{
				LeaveGuild();
			}
		}

		/// <summary>The declare phase (117202) with dated fights (status 0), open to the guild, nothing booked: s3.Dragons, not booked.</summary>
		private static ResCrossGuildWarDeclarePanelMessage DatedFights(int pScore)
		{
			ResCrossGuildWarDeclarePanelMessage msg = new ResCrossGuildWarDeclarePanelMessage { status = 0, canDeclecare = 1, guildScore = pScore, order = 1 };
			msg.guilds.Add(new CrossGuildInfo { id = 9201, serverName = "Cross-3", guildName = "s3.Dragons", assistGuildName = "s3.Wolves", score = 900, rewards = "" });
			return msg;
		}

		/// <summary>The Dragons row's touch and the dated-fight button, once its question shows: the question's OK.</summary>
		private static Action Book(BaseWindow pWin)
		{
			Click(pWin, THREE + "m_AlianceOpenFightScrollItemList/m_Grid/00000/m_ItemObj(Clone)/m_ClickBtn");
			Click(pWin, THREE + "m_DateFightBtn");
			Until(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert) != null);
			Frames(3);
			BaseAlert alert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert);
			Assert.NotNull(alert);
			Assert.Equal("Book a war on this guild? It costs alliance score.", Text(alert, "m_txt_desc"));
			return () => { Click(alert, "m_btn_sure"); Frames(2); };
		}

		// The dated-fight button asks first (220037); OK books the war at q_crossworld_global 45's stake (2000: 117004), or,
		// with the guild's score below it, refuses (220045) and sends nothing.
		[Fact]
		public void BookingADatedFightAsksThenBooksAtTheStakeOrRefusesALowScore()
		{
			LoadShipped("q_item", "q_systemmessage", "q_crossworld_game", "q_crossworld_global");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			GuildMgr.GetInstance().v_model.F_ClearUser();
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinCrossServer);
			try
			{
				LadderPagesTests.ShowTab(win, "Alliance");
				Frames(2);
				Deliver(DatedFights(1800));
				Frames(2);
				Assert.DoesNotContain(117004, SentIds(Book(win)));
				Assert.True(Shown("Your guild's score is too low to book a war"));

				Deliver(DatedFights(2500));
				Frames(2);
				ReqCrossGuildDeclareWarMessage sent = Sent<ReqCrossGuildDeclareWarMessage>(117004, Book(win));
				Assert.Equal(9201, sent.targetGuild);
				Assert.Equal(2000, sent.bookScore);
			}
			finally
			{
				UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemTwoAlert);
				UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
				Close(EM_WinType.WinCrossServer);
			}
		}

		// In the worship area with no statue on the map, the worship panel's check is refused (273018) and sends nothing.
		[Fact]
		public void TheWorshipCheckWithNoStatueSelectedIsRefused()
		{
			LoadShipped("q_global", "q_npc", "q_map", "q_systemmessage");
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			int map = MainUiLeftoversTests.EnterWorshipMap(9926);
			Deliver(new ResEnterMapMessage { line = 1, pos = new Position { x = 1000, y = 1000 } });
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Deliver(new ResRefreshStatue());
				Deliver(new ResWorshipStatusChange { isInArea = true });
				Until(() => main.transform.Find("m_WorshipBtn/m_CheckBtn").gameObject.activeInHierarchy);
				Frames(2);
				Assert.Null(BattleMgr.GetInstance().V_AllViewMgr.V_WorshipStatueListView.CurSelected);
				Assert.DoesNotContain(139502, SentIds(() => Click(main, "m_WorshipBtn/m_CheckBtn")));
				Assert.True(Shown("Choose a statue first"));
			}
			finally
			{
				UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
				Deliver(new ResWorshipStatusChange { isInArea = false });
				Close(EM_WinType.MainUIView);
				BattleMgr.GetInstance().V_AllViewMgr.V_WorshipStatueListView.F_RemoveAllStatues();
				BattleMgr.GetInstance().V_EntityModel.RemoveAllWorshipModel();
				SceneMgr.GetInstance().F_SetCurrentMapId(map);
			}
		}
	}
}
