// Pages no line placed, in the windows that open: the sign-in tab of WinLevelReward
// (PanelSignView), the settings' chat tab (PanelChatSetUI), the guild red-packet and store logs
// (GuildPacketDailyView, GuildStoreDailyView) and the titans war's minimap (PanelTitansMiniMap).
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Sign;
using MU.UI.Sign;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class SignChatLogsMinimapPagesTests
	{
		private const string SIGN = "m_TabBtnList/m_AllTabBtn/Sign/TabPanelObj/";

		/// <summary>Day pDay's touch area in the sign-in page's list (its SignItem's button).</summary>
		private static string Day(int pDay)
		{
			return SIGN + "m_scrollLeft/m_Grid/" + (pDay - 1).ToString("D5") + "/m_ItemObj(Clone)/m_Btn";
		}

		/// <summary>The reward window opened on its first tab, the sign-in page, with the month of q_sign round 1.</summary>
		private static BaseWindow OpenSign(int pFill, byte pToday, params byte[] pSigned)
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_systemmessage", "q_grade_reward", "q_sign", "q_sign_total");
			GrowthActivityJobTests.EnterAs(10901);
			SignInfo info = new SignInfo { fillSignNum = pFill, signedToday = pToday };
			info.signData.AddRange(pSigned);
			Deliver(new ResSignInfoMessage { signInfo = info });
			((Dictionary<EM_WinType, int>)typeof(MU.UI.Common.TabPanelGrid).GetField("m_LastOpenIdx", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Remove(EM_WinType.WinLevelReward);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinLevelReward);
			Until(() => win.transform.Find(Day(pSigned.Length + 1)) != null);
			Frames(3);
			return win;
		}

		private static void LeaveSign()
		{
			UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemTwoAlert);
			Close(EM_WinType.WinLevelReward);
			Deliver(new ResSignInfoMessage { signInfo = new SignInfo { signedToday = 1 } });
			SignMgr.GetInstance().v_model.F_Release();
		}

		// The sign-in page (days 1-2 signed) lists the month's days and total rewards; a day out of reach sends
		// nothing, today's day signs (735001), and the answer (735008) marks it signed and counts it.
		[Fact]
		public void TheSignInPageListsTheMonthAndSignsToday()
		{
			BaseWindow win = OpenSign(1, 0, 0, 0);
			try
			{
				Assert.True(win.transform.Find(SIGN).gameObject.activeSelf);
				Assert.Equal("3", Text(win, SIGN + "m_scrollLeft/m_Grid/00002/m_ItemObj(Clone)/m_DayLabel"));
				Assert.Equal("Sign in on 5 days", Text(win, SIGN + "m_UIGrid_Reward/SignRewardItem1/m_Desc"));
				Assert.Equal("Signed in on 2 days this month; make-up sign-ins left: 1", Text(win, SIGN + "m_BottomText"));
				Assert.Empty(SentIds(() => Click(win, Day(5))));
				Sent<ReqSignMessage>(() => Click(win, Day(3)));
				SignInfo signed = new SignInfo { fillSignNum = 1, signedToday = 1 };
				signed.signData.AddRange(new byte[] { 0, 0, 0 });
				Deliver(new ResSignInfoMessage { signInfo = signed });
				Frames(2);
				Assert.True(win.transform.Find(SIGN + "m_scrollLeft/m_Grid/00002/m_ItemObj(Clone)/m_SignedMark").gameObject.activeSelf);
				Assert.Equal("Signed in on 3 days this month; make-up sign-ins left: 1", Text(win, SIGN + "m_BottomText"));
			}
			finally
			{
				LeaveSign();
			}
		}

		// Signed today with a make-up left, the missed day 4 asks for its price (q_sign's q_pay 2_10) and OK makes
		// it up (735002).
		[Fact]
		public void AMissedDayIsMadeUpAfterItsPriceIsAsked()
		{
			BaseWindow win = OpenSign(1, 1, 0, 0, 0);
			try
			{
				Click(win, Day(4));
				Until(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert) != null);
				BaseAlert alert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert);
				Frames(2);
				Assert.Equal("10 gold to make up this missed day?", Text(alert, "m_txt_desc"));
				Sent<ReqFillSignMessage>(() => { Click(alert, "m_btn_sure"); Frames(2); });
			}
			finally
			{
				LeaveSign();
			}
		}

		// The settings' chat tab (PanelChatSetUI): with no alliance its alliance filter and auto-plays are hidden;
		// the world filter's touch turns the main-UI world lines off (ChatModel), the second voice type and the world
		// voice auto-play are kept in the role's settings.
		[Fact]
		public void TheChatSettingsTabSetsTheFiltersAndTheVoiceSettings()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_systemsetting", "q_vip", "q_global", "q_systemmessage");
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10902);
			MU.Guild.GuildMgr.GetInstance().v_model.F_ClearUser();
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinSystemSet);
			MU.Scence.Battle.Model.ChatModel chat = MU.UI.Chat.ChatManager.GetInstance().V_ChatModel;
			MU.Scence.Battle.SystemSettingMgr settings = MU.Scence.Battle.SystemSettingMgr.GetInstance();
			try
			{
				const string PAGE = "m_TabBtnList/m_AllTabBtn/Chat/TabPanelObj/";
				WindowPagesTests.Tab(win, "Chat");
				Assert.True(win.transform.Find(PAGE + "m_Grid1/filter_2").gameObject.activeInHierarchy);
				Assert.False(win.transform.Find(PAGE + "m_Grid1/filter_8").gameObject.activeSelf);
				Assert.False(win.transform.Find(PAGE + "m_Grid2/AutoPlay_Alliance").gameObject.activeSelf);
				Click(win, PAGE + "m_Grid1/filter_2");
				Click(win, PAGE + "sound_2");
				Click(win, PAGE + "m_Grid2/AutoPlay_World");
				Assert.False(chat.F_IsShowInMain(EM_ChatType.WORLD));
				Assert.Equal(1, settings.F_GetIntSettingVal(EM_RoleSettingType.VoiceType));
				Assert.True(settings.F_GetBoolSettingVal(EM_RoleSettingType.AutoPlay_World));
			}
			finally
			{
				Close(EM_WinType.WinSystemSet);
				chat.v_ShowWorld = true;
				settings.F_SetIntSettingVal(EM_RoleSettingType.VoiceType, 0);
				settings.F_SetBoolSettingVal(EM_RoleSettingType.AutoPlay_World, false);
			}
		}

		// The titans war panel's minimap (PanelTitansMiniMap), shown with the camps (139244), draws the positions
		// of 139250: the other camp's s3.Orm with his job's head, the Blue Tower of camp 1 and the wild bosses' marks;
		// the player's own entry is drawn by his own icon only. The small boss's death (114108) shows no kill effect, the
		// big dragon's (the pid the minimap kept), killed by s3.Orm, his camp's (2: the right one).
		[Fact]
		public void TheTitansMinimapDrawsThePositionsOfTheWar()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_systemmessage", "q_map", "q_monster", "q_titans_strength");
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10903);
			MU.UI.MainUIView main = Open<MU.UI.MainUIView>(EM_WinType.MainUIView);
			try
			{
				ResMobaSimpleInfoMessage camps = new ResMobaSimpleInfoMessage();
				camps.playerSimpleInfos.Add(new PlayerSimpleInfo { pid = 10903, playerName = "s1.hero", job = 101, camp = 1 });
				camps.playerSimpleInfos.Add(new PlayerSimpleInfo { pid = 30001, playerName = "s3.Orm", job = 102, camp = 2 });
				Deliver(camps);
				Frames(2);
				ResSmallMapMessage map = new ResSmallMapMessage();
				map.positions.Add(new SmallMapPerson { pid = 10903, typeId = -1, position = new Position { x = 1000, y = 1000 } });
				map.positions.Add(new SmallMapPerson { pid = 30001, typeId = -1, position = new Position { x = 2400, y = 2400 } });
				map.positions.Add(new SmallMapPerson { pid = 60001, typeId = 130064101, position = new Position { x = 800, y = 800 } });
				map.positions.Add(new SmallMapPerson { pid = 70001, typeId = 330064301, position = new Position { x = 1600, y = 1600 } });
				map.positions.Add(new SmallMapPerson { pid = 70002, typeId = 330064302, position = new Position { x = 1600, y = 2400 } });
				Deliver(map);
				Frames(2);
				const string MAP = "m_TitansWarPanel/PanelTitansMiniMap/";
				Transform icons = main.transform.Find(MAP + "m_IconInMapRoot");
				Assert.Equal("head_102", icons.Find("enemyPlayerTemp(Clone)").GetComponent<UISprite>().spriteName);
				Assert.Null(icons.Find("friendPlayerTemp(Clone)"));
				Assert.True(icons.Find("friendTowerTemp(Clone)").gameObject.activeSelf);
				Assert.True(main.transform.Find(MAP + "m_WildBossList/SmallBoss").gameObject.activeSelf);
				Assert.True(main.transform.Find(MAP + "m_WildBossList/BigBoss").gameObject.activeSelf);
				Deliver(new ResMonsterDieMessage { monsterId = 70001, die = 1, killer = 30001 });
				Assert.False(main.transform.Find(MAP + "m_RightKillDragonEff").gameObject.activeSelf);
				Deliver(new ResMonsterDieMessage { monsterId = 70002, die = 1, killer = 30001 });
				Assert.True(main.transform.Find(MAP + "m_RightKillDragonEff").gameObject.activeSelf);
				Assert.False(main.transform.Find(MAP + "m_LeftKillDragonEff").gameObject.activeSelf);

				// In camp 2, the player sees camp 1's tower as the enemy's.
				Close(EM_WinType.MainUIView);
				main = Open<MU.UI.MainUIView>(EM_WinType.MainUIView);
				camps.playerSimpleInfos[0].camp = 2;
				Deliver(camps);
				Frames(2);
				ResSmallMapMessage tower = new ResSmallMapMessage();
				tower.positions.Add(new SmallMapPerson { pid = 60002, typeId = 130064101, position = new Position { x = 800, y = 800 } });
				Deliver(tower);
				Frames(2);
				Assert.NotNull(main.transform.Find(MAP + "m_IconInMapRoot/enemyTowerTemp(Clone)"));
			}
			finally
			{
				TitansWarMgr.GetInstance().V_Model.V_BigDragonID = -1;
				main.F_ShowHideTitansWarPanel(false);
				Close(EM_WinType.MainUIView);
			}
		}

		private static void GuildTables()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_systemmessage", "q_system_screen", "q_red_packet");
			DBMgr.GetInstance().V_GuildConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
		}

		private static PlayerInfoParam Player(long pId, string pName)
		{
			return new PlayerInfoParam { playerId = pId, playerName = pName };
		}

		// The packet list's log (GuildPacketDailyView) shows a line a 730370 entry (HongBaoTip_2 with q_red_packet's
		// text and diamonds), and a line appended while it is open (730371) shows too.
		[Fact]
		public void ThePacketListsLogShowsItsLinesAndOneAppended()
		{
			GuildTables();
			ResRadPacketLogListMessage logs = new ResRadPacketLogListMessage { maxLogSize = 20 };
			logs.logList.Add(new RedpacketLog { time = 2000003600, typeId = 1, playerInfo = Player(10003, "s1.Bo") });
			Deliver(logs);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinGuildPacket);
			try
			{
				const string LOG = "GuildPacketDailyView/m_Grid/";
				Assert.EndsWith(" Bo handed out A red packet for a charge (100 diamonds)", Text(win, LOG + "Item0/m_DailyText"));
				Deliver(new ResRadPacketLogAppendMessage { log = new RedpacketLog { time = 2000007200, typeId = 1, playerInfo = Player(10001, "s1.Hero") } });
				Frames(2);
				Assert.EndsWith(" Hero handed out A red packet for a charge (100 diamonds)", Text(win, LOG + "Item1/m_DailyText"));
			}
			finally
			{
				Close(EM_WinType.WinGuildPacket);
				Deliver(new ResRadPacketLogListMessage { maxLogSize = 20 });
			}
		}

		// The store's log (GuildStoreDailyView) shows a line a 730364 entry, with the donor's rank and the goods,
		// whose touch opens the goods' tip.
		[Fact]
		public void TheStoresLogShowsItsLinesAndALinesGoodsOpenTheirTip()
		{
			GuildTables();
			ResGSLogListMessage logs = new ResGSLogListMessage { maxLogSize = 20 };
			logs.logList.Add(new GSLog { time = 2000000000, type = 1, guildPower = 1, playerInfo = Player(10002, "s1.Ann"), goodsInfo = new GoodsInfoRes { ItemInfo = new ItemInfo { itemId = 950002, itemModelId = 2, num = 2 } } });
			Deliver(logs);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinGuildStore);
			try
			{
				const string LINE = "GuildStoreDailyView/m_Grid/Item0/m_DailyText";
				Assert.EndsWith(" Leader [1eff00]Ann[-] donated [fffffe]Mana Potion[-][-]", Text(win, LINE));
				Click(win, LINE);
				BaseWindow tip = WaitFor<BaseWindow>(EM_WinType.WinEquipItemTip);
				Assert.Contains(tip.GetComponentsInChildren<UILabel>(), l => l.text == "Mana Potion");
			}
			finally
			{
				Close(EM_WinType.WinEquipItemTip, EM_WinType.WinGuildStore);
				Deliver(new ResGSLogListMessage { maxLogSize = 20 });
			}
		}
	}
}
