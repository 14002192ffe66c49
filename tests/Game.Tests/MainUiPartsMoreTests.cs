// Main UI parts that start themselves (and the star soul dot), placed in
// Assets/prefabs.txt on WinMainUI (the chat strip's voice buttons, the star soul checker, the guild study
// checker, the promotion entrance, the worship panel, the live icon), each through the main UI opened by UIManager.
using System.Collections.Generic;
using System.Threading;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using Core.Sound;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class MainUiPartsMoreTests
	{
		private static ResPlayerAttributeChangeMessage Attribute(EM_Property pType, int pValue)
		{
			ResPlayerAttributeChangeMessage msg = new ResPlayerAttributeChangeMessage();
			msg.attributeChangeList.Add(new PlayerAttributeItem { type = (int)pType, value = pValue });
			return msg;
		}

		// In a team (the user's TEAMID) the chat strip shows its team button; held, it records with the
		// microphone icon shown, and released after a second the line goes out on the team channel (111205).
		[Fact]
		public void TheTeamVoiceButtonShowsInATeamAndSendsItsHeldLine()
		{
			LoadShipped("q_global");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			EnterAs(7801);
			SoundManager.GetInstance().F_CreatSoundList(GameObject.Find("GameEnter").transform);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			Transform strip = main.transform.Find("ChatMainUIButton");
			try
			{
				Assert.False(strip.Find("m_Grid/m_TeamBtn").gameObject.activeSelf);
				Deliver(Attribute(EM_Property.TEAMID, 501));
				Assert.True(strip.Find("m_Grid/m_TeamBtn").gameObject.activeSelf);
				GameObject talk = strip.Find("m_Grid/m_TeamBtn/m_TeamVoiceChat").gameObject;
				ReqVChatMessage line = Sent<ReqVChatMessage>(111205, () =>
				{
					UICamera.Notify(talk, "OnPress", true);
					Assert.True(strip.Find("m_VoiceIcon").gameObject.activeSelf);
					Thread.Sleep(1100);
					UICamera.Notify(talk, "OnPress", false);
				});
				Assert.Equal((int)EM_ChatType.TEAM, line.chattype);
				Assert.False(strip.Find("m_VoiceIcon").gameObject.activeSelf);
			}
			finally
			{
				Deliver(Attribute(EM_Property.TEAMID, 0));
				Close(EM_WinType.MainUIView);
			}
		}

		// The main UI asks the star soul info (720401); with enough soul for the next soul
		// the boss window's star soul tab shows its red dot, and a lighting that leaves too little hides it.
		[Fact]
		public void TheStarSoulTipShowsTheStarSoulTabsDotUntilALightingSpendsIt()
		{
			LoadShipped("q_soul");
			EnterAs(7802);
			Sent<ReqSoulInfoMessage>(720401, () => Open<MainUIView>(EM_WinType.MainUIView));
			ResSoulInfoMessage souls = new ResSoulInfoMessage { soul = 30 };
			souls.soulIds.AddRange(new[] { 1, 2 });
			souls.attrbutes.AddRange(new[] { 20, 10, 100 });
			Deliver(souls);
			MU.UI.Boss.WinMonsterBoss win = Open<MU.UI.Boss.WinMonsterBoss>(EM_WinType.WinMonsterBoss);
			try
			{
				UISprite dot = win.transform.Find("m_TabBtnList/m_AllTabBtn/SoulStar/TabBtn/Dot").GetComponent<UISprite>();
				Assert.True(dot.enabled);
				ResSoulLightMessage lit = new ResSoulLightMessage { soulId = 3, soul = 10 };
				lit.attrbutes.AddRange(new[] { 40, 20, 200 });
				Deliver(lit);
				Assert.False(dot.enabled);
			}
			finally
			{
				Close(EM_WinType.WinMonsterBoss, EM_WinType.MainUIView);
			}
		}

		// The guild red packet function's opening (700110) reaches GuildPacket.F_PacketFunctionOpen through
		// the main UI's guild study checker, which shows the open members page's packet button.
		[Fact]
		public void TheRedPacketFunctionOpeningShowsTheMembersPagesPacketButton()
		{
			LoadShipped("q_map");
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			EnterAs(10001);
			GuildModel model = GuildMgr.GetInstance().v_model;
			model.F_ClearUser();
			FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(EM_QFunction.GuildPacket, false);
			Deliver(new ResGuildInfoMessage { guildInfo = new GuildInfo { guildId = 77, guildName = "Lions", guildLevel = 2, memberCount = 1, maxMember = 30 } });
			ResGetMemberListMessage members = new ResGetMemberListMessage();
			members.memberList.Add(new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 4 });
			Deliver(members);
			Open<MainUIView>(EM_WinType.MainUIView);
			BaseWindow guild = Open<BaseWindow>(EM_WinType.Guild);
			try
			{
				Until(() => guild.V_IsEffectFinish);
				Click(guild, "m_TabBtnList/m_AllTabBtn/Info/TabBtn");
				Frames(2);
				GameObject button = guild.transform.Find("m_TabBtnList/m_AllTabBtn/Info/TabPanelObj/m_PacketBtn").gameObject;
				Assert.False(button.activeSelf);
				Deliver(new ResOpenFunctionMessage { functionId = (int)EM_QFunction.GuildPacket });
				Assert.True(button.activeSelf);
			}
			finally
			{
				FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(EM_QFunction.GuildPacket, false);
				Close(EM_WinType.Guild, EM_WinType.MainUIView);
				model.V_GuildId = 0;
				model.F_ClearUser();
			}
		}

		// A job change to the fifth promotion (job 105) hides the main UI's promotion button at once;
		// another (104) shows it again.
		[Fact]
		public void AJobChangeHidesOrShowsThePromotionButtonAtOnce()
		{
			LoadShipped("q_global");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			EnterAs(7804);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				GameObject button = main.transform.Find("m_PanelActivityIcon/m_BtnPromotion").gameObject;
				Deliver(Attribute(EM_Property.JOB, 105));
				Assert.False(button.activeSelf);
				Deliver(Attribute(EM_Property.JOB, 104));
				Assert.True(button.activeSelf);
			}
			finally
			{
				Close(EM_WinType.MainUIView);
			}
		}

		// Near a claimed statue of map 100001 (q_global 1801) the worship area's change shows the main UI's
		// worship panel with the statue selected; its flower, rock and check buttons send their requests (q_active's row
		// keeps Island2, and with it the cross-hall rule, shut).
		[Fact]
		public void InTheWorshipAreaThePanelShowsAndItsButtonsSendTheirRequests()
		{
			StepsShopCountsWorshipTests.WorshipTables();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			int map = SceneMgr.GetInstance().V_CurrentMapId;
			SceneMgr.GetInstance().F_SetCurrentMapId(100001);
			EnterAs(7805);
			Deliver(new ResEnterMapMessage { line = 1, pos = new Position { x = 1000, y = 1000 } });
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			MU.Scence.Battle.EntityView.WorshipStatueListView statues = BattleMgr.GetInstance().V_AllViewMgr.V_WorshipStatueListView;
			try
			{
				Assert.False(main.transform.Find("m_WorshipBtn").gameObject.activeSelf);
				ResRefreshStatue list = new ResRefreshStatue();
				list.statues.Add(new WorshipStatueInfo { playerId = 20001, name = "s1.Ares", guildName = "Lions", declaration = "", job = 101 });
				Deliver(list);
				Until(() => statues.statues.Count == 1 && statues.statues[0].transform.localPosition != Vector3.zero);
				Deliver(new ResWorshipStatusChange { isInArea = true });
				Frames(2);
				Assert.True(main.transform.Find("m_WorshipBtn").gameObject.activeSelf);
				ReqGiveToStatue flower = Sent<ReqGiveToStatue>(139500, () => Click(main, "m_WorshipBtn/m_FlowerBtn"));
				Assert.Equal(20001L, flower.playerId);
				Assert.Equal(0, flower.type);
				Assert.Equal(1, Sent<ReqGiveToStatue>(139500, () => Click(main, "m_WorshipBtn/m_RockBtn")).type);
				Assert.Equal(20001L, Sent<ReqStatueInfo>(139502, () => Click(main, "m_WorshipBtn/m_CheckBtn")).id);
			}
			finally
			{
				Deliver(new ResWorshipStatusChange { isInArea = false });
				Deliver(new ResRefreshStatue());
				statues.F_RemoveAllStatues();
				BattleMgr.GetInstance().V_EntityModel.RemoveAllWorshipModel();
				Close(EM_WinType.MainUIView);
				SceneMgr.GetInstance().F_SetCurrentMapId(map);
			}
		}

		// The SDK's live message to the game's root, in the first scene as the program builds it (the receiver
		// HotGameStart adds, PhoneMsgReceiver: "1" on, "0" off), switches the live button's icon.
		[Fact]
		public void TheSdksLiveMessageSwitchesTheLiveIcon()
		{
			if (ActivityMgr.GetInstance().V_Model.V_IsOnlive)
			{
				ActivityMgr.GetInstance().V_Model.F_StopLive();
			}
			StartupFlowTests.RunToRoleWindow((roleWin, frames) =>
			{
				EnterAs(7806);
				MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
				GameObject root = GameObject.Find("GameEnter");
				UISprite icon = main.transform.Find("m_PanelActivityIcon/m_BtnFBLive/m_Icon").GetComponent<UISprite>();
				Assert.Equal("mainui_haiwai_0106", icon.spriteName);
				root.SendMessage("OnReceiveSqliveServiceState", "1");
				Assert.Equal("mainui_haiwai_0107", icon.spriteName);
				root.SendMessage("OnReceiveSqliveServiceState", "0");
				Assert.Equal("mainui_haiwai_0106", icon.spriteName);
			});
		}
	}
}
