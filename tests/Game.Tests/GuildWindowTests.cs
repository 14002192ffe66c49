using System;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.Scence.Battle.Model;
using MU.UI.Guild;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Issue 51: the guild windows' touches that the prefab binds (Assets/prefabs.txt), each pressed
	/// as the host presses it, with the request it sends or the window it opens.
	/// </summary>
	[Collection("socket")]
	public class GuildWindowTests
	{
		/// <summary>The player 10001 as deputy chief (2) of guild 77 beside Ann the chief and Bo, a member.</summary>
		private static GuildModel Officer()
		{
			LoadShipped("q_systemmessage", "q_guildbanner", "q_global", "q_item", "q_system_screen", "q_red_packet", "q_task_daily", "q_npc", "q_monster", "q_active");
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_GuildConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			GuildModel model = GuildMgr.GetInstance().v_model;
			model.F_ClearUser();
			Deliver(new ResGuildInfoMessage { guildInfo = new GuildInfo { guildId = 77, guildName = "Lions", guildLevel = 2, autoJoinFlag = 1, memberCount = 3, maxMember = 30 } });
			ResGetMemberListMessage members = new ResGetMemberListMessage();
			members.memberList.Add(new MemberInfo { playerId = 10002, playerName = "s1.Ann", playerLevel = 30, guildPowerLevel = 1 });
			members.memberList.Add(new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 2, salaryAvailable = true });
			members.memberList.Add(new MemberInfo { playerId = 10003, playerName = "s1.Bo", playerLevel = 20, guildPowerLevel = 4 });
			Deliver(members);
			return model;
		}

		private static void Leave(params EM_WinType[] pWins)
		{
			UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemTwoAlert);
			Close(pWins);
			GuildModel model = GuildMgr.GetInstance().v_model;
			model.V_GuildId = 0;
			model.F_ClearUser();
		}

		/// <summary>The two-button alert once it is up, with its text.</summary>
		private static BaseAlert Alert(string pText)
		{
			Until(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert) != null);
			Frames(3);
			BaseAlert alert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert);
			Assert.NotNull(alert);
			Assert.Equal(pText, Text(alert, "m_txt_desc"));
			return alert;
		}

		/// <summary>The alert's OK: its answer reaches the caller once it is destroyed, at the frame's end.</summary>
		private static void Sure(BaseAlert pAlert)
		{
			Click(pAlert, "m_btn_sure");
			Frames(2);
		}

		// Item 1: the list page's join asks to join the touched row's guild (nothing without a row);
		// in a guild its quit asks first (101038 with the guild's name) and sends 730114 on OK.
		[Fact]
		public void TheGuildListJoinsTheTouchedRowsGuildAndQuitsAfterItsAlert()
		{
			LoadShipped("q_systemmessage", "q_global");
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			GuildMgr.GetInstance().v_model.V_GuildId = 0;
			ResGetGuildListMessage list = new ResGetGuildListMessage { page = 1, totalPage = 1 };
			list.guildList.Add(new GuildShortInfo { guildId = 77, guildName = "s1.Lions", presidentName = "s1.Ann", memberCount = 2, maxMember = 30, guildRank = 1 });
			Deliver(list);
			BaseWindow win = Open<BaseWindow>(EM_WinType.Guild);
			try
			{
				Assert.Empty(SentIds(() => Click(win, "m_GuildList/m_OpeateBtn")));
				GuildListItem row = null;
				Until(() => (row = Array.Find(win.transform.Find("m_GuildList/m_GuildShowList").GetComponentsInChildren<GuildListItem>(), r => r.V_GuildInfo != null)) != null);
				UICamera.Notify(row.gameObject, "OnClick", null);
				Assert.Equal(77, Sent<ReqApplyJoinGuildMessage>(730105, () => Click(win, "m_GuildList/m_OpeateBtn")).guildId);

				Deliver(new ResGuildInfoMessage { guildInfo = new GuildInfo { guildId = 77, guildName = "s1.Lions" } });
				win = Open<BaseWindow>(EM_WinType.Guild);
				Click(win, "m_GuildList/m_ExitBtn");
				BaseAlert alert = Alert("Leave the guild Lions?\nYour contribution stays with it.");
				Sent<ReqQuitGuildMessage>(730114, () => Sure(alert));
			}
			finally
			{
				Leave(EM_WinType.Guild);
			}
		}

		// Item 1: an officer's pages: the hall's daily pay (730131), the auto-agree toggle turned off
		// (730104 with 0) and the apply list's window.
		[Fact]
		public void AnOfficerDrawsThePaySwitchesAutoAgreeAndOpensTheApplyList()
		{
			Officer();
			BaseWindow win = Open<BaseWindow>(EM_WinType.Guild);
			try
			{
				Sent<ReqDrawBannerSalaryMessage>(730131, () => Click(win, "m_GuildHall/m_GetPay_a"));
				Assert.Equal(0, Sent<ReqChangeGuildAutoJoinFlagMessage>(730104, () => Click(win, "m_GuildBase/m_AutoBtn")).autoJoinFlag);
				Click(win, "m_GuildBase/m_BtnApplyList");
				WaitFor<BaseWindow>(EM_WinType.GuildApply);
			}
			finally
			{
				Leave(EM_WinType.GuildApply, EM_WinType.Guild);
			}
		}
	}
}
