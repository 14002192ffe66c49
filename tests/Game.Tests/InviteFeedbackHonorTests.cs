// Issue 116 items 2-4: the team invitation's pick, feedback's refusals and starting title, and the guild honour
// page's help window, each through the program's own path.
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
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
		// Item 2: with two invitations (Ann's team 501, Bo's 502) the rows are one toggle group, so a touch on Bo's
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

		/// <summary>The shipped q_global and q_systemmessage (q_global 849 pointed at pPort), a player at level 120 and the mail window's feedback tab.</summary>
		private static Transform FeedbackTab(int pPort)
		{
			string[] global = Shipped("q_global");
			for (int i = 0; i < global.Length; i++)
			{
				if (global[i].StartsWith("849\t"))
				{
					global[i] = "849\t0\thttp://127.0.0.1:" + pPort + "/feedback";
				}
			}
			LoadTables(global, Shipped("q_systemmessage"));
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

		// Item 3: the title starts on the Suggestion type's (app_feedback_select_1), so a send with no title picked
		// posts it.
		[Fact]
		public async Task FeedbackWithNoTitlePickedPostsTheSuggestionTitle()
		{
			bool had = LastTabs.TryGetValue(EM_WinType.WinMail, out int was);
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			HttpListener service = new HttpListener();
			service.Prefixes.Add("http://127.0.0.1:" + port + "/");
			service.Start();
			FeedbackCount(0);
			Transform page = FeedbackTab(port);
			try
			{
				Assert.Equal("Suggestion", Text(page, "m_txt_Title"));
				page.Find("m_Input").GetComponent<UIInput>().value = "The quest log does not scroll";
				Task<HttpListenerContext> posted = service.GetContextAsync();
				Click(page, "BtnSend");
				Until(() => posted.IsCompleted);
				Assert.True(posted.IsCompleted);
				HttpListenerContext ctx = await posted;
				string form = WebUtility.UrlDecode(new StreamReader(ctx.Request.InputStream).ReadToEnd());
				byte[] ok = System.Text.Encoding.UTF8.GetBytes("{\"status\":0}");
				ctx.Response.OutputStream.Write(ok, 0, ok.Length);
				ctx.Response.Close();
				Assert.Contains("title=Suggestion&content=The quest log does not scroll", form);
				Until(() => Text(page, "m_txt_SendCount") == "1/3");
			}
			finally
			{
				service.Close();
				CloseTabbed(EM_WinType.WinMail, had, was);
				FeedbackCount(0);
			}
		}

		// Item 3: a text above PanelFeedback's 160 characters shows 210005, and with today's sends used up (3/3 of
		// q_global 840) a send shows 210002.
		[Fact]
		public void FeedbackRefusesATooLongTextAndASendOverTodaysCount()
		{
			bool had = LastTabs.TryGetValue(EM_WinType.WinMail, out int was);
			FeedbackCount(0);
			try
			{
				Transform page = FeedbackTab(9101);
				page.Find("m_Input").GetComponent<UIInput>().value = new string('a', 161);
				Click(page, "BtnSend");
				Assert.True(Shown("Feedback holds at most 160 characters"));
				Close(EM_WinType.WinMail);
				FeedbackCount(3);
				page = FeedbackTab(9101);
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

		// Item 4: the guild honour page's help button opens WinGuildHonorInfor, whose button closes it.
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
