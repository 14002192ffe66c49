// The team invitation's pick, feedback's refusals and the guild honour page's help window, each
// through the program's own path (feedback's starting title is checked in ForgeFeedbackHonorRunePagesTests' feedback
// test, which takes its path).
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
using static Game.Tests.ForgeFeedbackHonorRunePagesTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class InviteFeedbackHonorTests
	{
		// With two invitations (Ann's team 501, Bo's 502) the rows are one toggle group, so a touch on Bo's
		// row and then on Ann's picks Ann's, whose agree answers her team (118205: 501, select 0).
		[Fact]
		public void TheInvitationsAgreeAnswersTheTouchedRowsTeam()
		{
			GrowthActivityJobTests.EnterAs(10001);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Deliver(new ResInviteClientMessage { teamid = 501, captaininfo = new TeamMemberInfo { memberid = 10002, membername = "s1.Ann", memberlevel = 30, job = 102 } });
				Deliver(new ResInviteClientMessage { teamid = 502, captaininfo = new TeamMemberInfo { memberid = 10003, membername = "s1.Bo", memberlevel = 20, job = 201 } });
				Frames(2);
				Click(main, "m_QueueTip/m_TeamInviteTip");
				BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinTeamInvite);
				Transform[] rows = win.GetComponentsInChildren<UIToggle>().Select(t => t.transform).ToArray();
				Assert.Equal(new[] { "Ann", "Bo" }, rows.Select(r => Text(r, "Table/Lbl_Name")).ToArray());
				UICamera.Notify(rows[1].gameObject, "OnClick", null);
				UICamera.Notify(rows[0].gameObject, "OnClick", null);
				ReqInviteGameSelectMessage sent = Sent<ReqInviteGameSelectMessage>(118205, () => Click(win, "m_BtnAgree"));
				Assert.Equal("501:0", sent.teamid + ":" + sent.select);
			}
			finally
			{
				TeamMgr.GetInstance().V_Model.F_RemoveTeamInvite(501);
				TeamMgr.GetInstance().V_Model.F_RemoveTeamInvite(502);
				Close(EM_WinType.WinTeamInvite, EM_WinType.MainUIView);
			}
		}

		/// <summary>The shipped q_global and q_systemmessage, a player at level 120 and the mail window's feedback tab.</summary>
		private static Transform FeedbackTab()
		{
			LoadTables(Shipped("q_global"), Shipped("q_systemmessage"));
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9611);
			return OpenTab(EM_WinType.WinMail, "Feedback", out BaseWindow win);
		}

		private static void FeedbackCount(int pCount)
		{
			SystemSettingMgr.GetInstance().F_SetIntSettingVal(EM_RoleSettingType.AppFeedbackCount, pCount);
			SystemSettingMgr.GetInstance().F_SetIntSettingVal(EM_RoleSettingType.AppFeedbackFristTime, 0);
			DBMgr.GetInstance().V_SettingConfigDB.F_WriteRoleSettingToFile();
		}

		// A text above PanelFeedback's 160 characters shows 210005, and with today's sends used up (3/3 of
		// q_global 840) a send shows 210002.
		[Fact]
		public void FeedbackRefusesATooLongTextAndASendOverTodaysCount()
		{
			bool had = LastTabs.TryGetValue(EM_WinType.WinMail, out int was);
			FeedbackCount(0);
			try
			{
				Transform page = FeedbackTab();
				page.Find("m_Input").GetComponent<UIInput>().value = new string('a', 161);
				Click(page, "BtnSend");
				Assert.True(Shown("Feedback holds at most 160 characters"));
				Close(EM_WinType.WinMail);
				FeedbackCount(3);
				page = FeedbackTab();
				Assert.Equal("3/3", Text(page, "m_txt_SendCount"));
				page.Find("m_Input").GetComponent<UIInput>().value = "The quest log does not scroll";
				Click(page, "BtnSend");
				Assert.True(Shown("You have sent all of today's feedback"));
			}
			finally
			{
				CloseTabbed(EM_WinType.WinMail, had, was);
				FeedbackCount(0);
			}
		}

		// The guild honour page's help button opens WinGuildHonorInfor, whose button closes it.
		[Fact]
		public void GuildHonorHelpOpensItsWindow()
		{
			bool had = LastTabs.TryGetValue(EM_WinType.WinRank, out int was);
			GrowthActivityJobTests.EnterAs(9612);
			try
			{
				Transform page = OpenTab(EM_WinType.WinRank, "GuildHonor", out BaseWindow win);
				Click(page, "m_btn_help");
				BaseWindow help = WaitFor<BaseWindow>(EM_WinType.WinGuildHonorInfor);
				Click(help, "NearPlayerBtns/Btn_Invite");
				Frames(2);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinGuildHonorInfor));
			}
			finally
			{
				CloseTabbed(EM_WinType.WinRank, had, was, EM_WinType.WinGuildHonorInfor);
			}
		}
	}
}
