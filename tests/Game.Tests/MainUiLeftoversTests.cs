// The mining tab's tip window, the worship panel's counts and cool-downs from the
// server's worship messages, and the chat strip's guild voice button and the team button's level refusal.
using System.Collections.Generic;
using System.Threading;
using Core.Panel;
using Core.Sound;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class MainUiLeftoversTests
	{
		// The mining tab's tip button opens WinMineTaskTips, whose OK closes it.
		[Fact]
		public void TheMiningTabsTipButtonOpensItsTipsWhoseOkClosesIt()
		{
			GrowthActivityJobTests.EnterAs(10001);
			ActivityMgr.GetInstance().V_Model.V_MineTaskData = null;
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinActivity);
			try
			{
				BaseWindow hub = WaitFor<BaseWindow>(EM_WinType.WinActivity);
				Until(() => hub.V_IsEffectFinish);
				Click(hub, "m_TabBtnList/m_AllTabBtn/Mine/TabBtn");
				Frames(3);
				Click(hub, "m_TabBtnList/m_AllTabBtn/Mine/TabPanelObj/m_btnTip");
				BaseWindow tips = WaitFor<BaseWindow>(EM_WinType.WinMineTaskTips);
				Click(tips, "m_btnOk");
				Frames(2);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinMineTaskTips));
			}
			finally
			{
				UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinActivity)?.F_ShowIndexTab(0);
				Close(EM_WinType.WinMineTaskTips, EM_WinType.WinActivity);
			}
		}

		/// <summary>The worship map 100001 entered as that player, with the globals, NPCs and maps read again;
		/// returns the map before, for the test to set back.</summary>
		internal static int EnterWorshipMap(long playerId)
		{
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			int map = SceneMgr.GetInstance().V_CurrentMapId;
			SceneMgr.GetInstance().F_SetCurrentMapId(100001);
			GrowthActivityJobTests.EnterAs(playerId);
			return map;
		}

		// In the worship area the panel counts down to the area's end (139554); the user's own
		// give (139550) starts its button's cool-down and the panel's answer (139553) shows the counts given of
		// q_global 1807/1808's most; another player's give starts no cool-down of the user's.
		[Fact]
		public void TheWorshipMessagesShowTheCountsTheCoolDownAndTheTimeLeft()
		{
			LoadShipped("q_global", "q_npc", "q_map");
			int map = EnterWorshipMap(7811);
			Deliver(new ResEnterMapMessage { line = 1, pos = new Position { x = 1000, y = 1000 } });
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			MU.Scence.Battle.EntityView.WorshipStatueListView statues = BattleMgr.GetInstance().V_AllViewMgr.V_WorshipStatueListView;
			const string PANEL = "m_WorshipBtn/";
			try
			{
				ResRefreshStatue list = new ResRefreshStatue();
				list.statues.Add(new WorshipStatueInfo { playerId = 20001, name = "s1.Ares", guildName = "Lions", declaration = "", job = 101 });
				Deliver(list);
				Deliver(new ResWorshipStatusChange { isInArea = true, endTime = 1861920000000 });
				Until(() => Text(main, PANEL + "CdBg/m_cd") != string.Empty);
				Assert.EndsWith("s", Text(main, PANEL + "CdBg/m_cd"));

				Deliver(new ResGiveToStatue { type = 0, playerId = 7811, statueId = 20001 });
				Deliver(new ResWorshipPanel { giveFlower = 1, giveBomb = 0 });
				Deliver(new ResGiveToStatue { type = 1, playerId = 7899, statueId = 20001 });
				Frames(2);
				Assert.Equal("1/[1EFF00]10", Text(main, PANEL + "m_FlowerBtn/numLabel"));
				Assert.Equal("0/[1EFF00]5", Text(main, PANEL + "m_RockBtn/numLabel"));
				Assert.True(main.transform.Find(PANEL + "m_FlowerBtn").GetComponent<WorshipBtnView>().F_IsCoolDowning());
				Assert.NotEqual(string.Empty, Text(main, PANEL + "m_FlowerBtn/coolDownLb"));
				Assert.False(main.transform.Find(PANEL + "m_RockBtn").GetComponent<WorshipBtnView>().F_IsCoolDowning());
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

		// A level-8 player in a team and a guild sees both voice buttons; the team line needs level
		// 10 (q_global 641): its hold shows 108008 and sends nothing, while the guild line, which has no level gate,
		// goes out on the guild channel (111205).
		[Fact]
		public void BelowTheTeamLevelTheTeamHoldIsRefusedAndTheGuildHoldSends()
		{
			LoadShipped("q_global", "q_systemmessage");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			Scene();
			ResMyPlayerInfoMessage info = new ResMyPlayerInfoMessage { personId = 7812, name = "hero", level = 8, guildName = "s1.Lions" };
			info.attributes.Add(new PlayerAttributeItem { type = (int)EM_Property.TEAMID, value = 501 });
			info.attributes.Add(new PlayerAttributeItem { type = (int)EM_Property.GUILDID, value = 77 });
			Deliver(info);
			SoundManager.GetInstance().F_CreatSoundList(GameObject.Find("GameEnter").transform);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			Transform strip = main.transform.Find("ChatMainUIButton");
			try
			{
				Assert.True(strip.Find("m_Grid/m_GuildBtn").gameObject.activeSelf);
				GameObject team = strip.Find("m_Grid/m_TeamBtn/m_TeamVoiceChat").gameObject;
				List<int> sent = SentIds(() =>
				{
					UICamera.Notify(team, "OnPress", true);
					Assert.False(strip.Find("m_VoiceIcon").gameObject.activeSelf);
					Thread.Sleep(1100);
					UICamera.Notify(team, "OnPress", false);
				});
				Assert.DoesNotContain(111205, sent);
				Assert.True(Shown("Team voice chat opens at level 10"));
				GameObject guild = strip.Find("m_Grid/m_GuildBtn/m_GuildVoiceChat").gameObject;
				ReqVChatMessage line = Sent<ReqVChatMessage>(111205, () =>
				{
					UICamera.Notify(guild, "OnPress", true);
					Thread.Sleep(1100);
					UICamera.Notify(guild, "OnPress", false);
				});
				Assert.Equal((int)EM_ChatType.GROUP, line.chattype);
			}
			finally
			{
				ResPlayerAttributeChangeMessage left = new ResPlayerAttributeChangeMessage();
				left.attributeChangeList.Add(new PlayerAttributeItem { type = (int)EM_Property.TEAMID, value = 0 });
				left.attributeChangeList.Add(new PlayerAttributeItem { type = (int)EM_Property.GUILDID, value = 0 });
				Deliver(left);
				Close(EM_WinType.MainUIView);
				GrowthActivityJobTests.EnterAs(7812);
			}
		}
	}
}
