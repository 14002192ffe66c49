// The dragon window at its top stage, the shield dust's decompose and the member's red packet,
// through their placeholders (Assets/prefabs.txt) and the shipped tables.
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.UI.Ring;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class GrowthGuildSlipTests : System.IDisposable
	{
		public void Dispose()
		{
			DBMgr.GetInstance().V_EragonGradeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_EragonSkillDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_GuildConfigDB.F_UnLoadNoUseConfigInfo();
		}

		/// <summary>Loads the shipped text tables (Assets/Config) through CfgManager.</summary>
		internal static void LoadShippedTables(params string[] names)
		{
			LoadShipped(names);
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
		}

		/// <summary>The texts of the labels shown in the dragon window's attribute rows.</summary>
		private static List<string> ShownRows(Component panel)
		{
			List<string> texts = new List<string>();
			foreach (UILabel l in panel.transform.Find("m_AttributeUnlockGO/m_AttrGrid").GetComponentsInChildren<UILabel>())
			{
				texts.Add(l.text);
			}
			return texts;
		}

		// The dragon window: the Azure Dragon at stage 2 shows its stage-2 and stage-3 rows; the upgrade's answer
		// (137203) at stage 3, its top stage, shows only the top stage's rows, none of stage 2's beside them.
		[Fact]
		public void TheDragonAtItsTopStageShowsOnlyItsMaxRows()
		{
			LoadShippedTables("q_global", "q_item", "q_dragon_grade", "q_dragon_skill");
			DBMgr.GetInstance().V_EragonGradeDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_EragonSkillDB.F_InitConfigInfo();
			EnterAs(9431);
			Close(EM_WinType.WinDragon);
			ResGetGragonInfoMessage info = new ResGetGragonInfoMessage { level = 1, dragonGradeExp = 500, showDragonId = 1 };
			PlayerDragonInfo azure = new PlayerDragonInfo { dragonId = 1, grade = 2 };
			azure.skillId.AddRange(new[] { 9001, 9002 });
			info.list.Add(azure);
			Deliver(info);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinDragon);
			PanelDragonView panel = null;
			// The panel and its scene (a placeholder here) load asynchronously; the panel fills once both are in.
			for (int i = 0; i < 400 && (panel == null || Text(panel, "m_DragonExp") == string.Empty); i++)
			{
				panel = win.GetComponentInChildren<PanelDragonView>();
				Frames(1);
				System.Threading.Thread.Sleep(5);
			}
			try
			{
				Assert.Contains("200", ShownRows(panel));
				Assert.Contains("350", ShownRows(panel));

				ResDragonChangeMessage changed = new ResDragonChangeMessage { dragonGradeExp = 0, playerDragonInfo = new PlayerDragonInfo { dragonId = 1, grade = 3 } };
				changed.playerDragonInfo.skillId.AddRange(new[] { 9001, 9002 });
				Deliver(changed);
				Frames(2);
				List<string> rows = ShownRows(panel);
				Assert.Contains("350", rows);
				Assert.Contains("120", rows);
				Assert.DoesNotContain("200", rows);
				Assert.DoesNotContain("80", rows);
				Assert.Equal(6, rows.Count);
			}
			finally
			{
				Close(EM_WinType.WinDragon);
			}
		}

		// Shield dust: the decompose window counts the bag's 4 Shield Dust (50 each); its button asks to break
		// them down (744007 with the dust's id); once the server took the dust away, the button is refused with
		// q_systemmessage 219013 and asks nothing.
		[Fact]
		public void ShieldDustIsBrokenDownAndWithNoneLeftTheButtonShowsItsRefusal()
		{
			LoadShippedTables("q_global", "q_item", "q_systemmessage");
			EnterAs(9432);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 900008, itemModelId = 8001, gridId = 1, num = 4 });
			Deliver(bag);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinShieldDustDecompose);
			try
			{
				Assert.Equal("200", Text(win, "m_StarExpLabel"));
				ReqResolveStarItemMessage sent = Sent<ReqResolveStarItemMessage>(744007, () => Click(win, "m_DecomposeBtn"));
				Assert.Equal(new List<long> { 900008 }, sent.ids);

				Deliver(new ResItemRemoveMessage { itemId = 900008 });
				win = Open<BaseWindow>(EM_WinType.WinShieldDustDecompose);
				Assert.Equal("0", Text(win, "m_StarExpLabel"));
				BaseWindow again = win;
				Assert.DoesNotContain(SentAll(() => Click(again, "m_DecomposeBtn")), m => m.Key == 744007);
				Assert.True(Shown("You have no shield dust to break down"));
			}
			finally
			{
				Close(EM_WinType.WinShieldDustDecompose);
			}
		}

		/// <summary>
		/// A guild of two members, 500 gold and the day's credit left (730372); the member's red packet opens
		/// through UIManager as the packet list's send button opens it.
		/// </summary>
		private static BaseWindow OpenPacket(long playerId, int credit)
		{
			LoadShippedTables("q_global", "q_item", "q_systemmessage", "q_red_packet");
			DBMgr.GetInstance().V_GuildConfigDB.F_InitConfigInfo();
			EnterAs(playerId);
			ResGetMemberListMessage members = new ResGetMemberListMessage();
			members.memberList.Add(new MemberInfo { playerId = 10002, playerName = "s1.Ann", playerLevel = 30, guildPowerLevel = 1 });
			members.memberList.Add(new MemberInfo { playerId = playerId, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 4 });
			Deliver(members);
			Deliver(new ResGoldChangeMessage { gold = 500 });
			Deliver(new ResRadPacketExtraInfoMessage { credit = credit });
			return Open<BaseWindow>(EM_WinType.WinGuildPlayerPacketSend);
		}

		// The member's red packet: the amount raised twice (3 gold, one share) is sent with its send button (730137).
		[Fact]
		public void ARedPacketIsSentWithTheChosenAmount()
		{
			BaseWindow win = OpenPacket(9433, 700);
			try
			{
				Assert.Equal("(300/1000)", Text(win, "m_LimitSend"));
				Click(win, "m_Btn_PricePlus");
				Click(win, "m_Btn_PricePlus");
				Assert.Equal("3", Text(win, "m_txt_price"));
				ReqCreateRedPacketMessage sent = Sent<ReqCreateRedPacketMessage>(730137, () => Click(win, "m_BtnSend"));
				Assert.Equal(3, sent.money);
				Assert.Equal(1, sent.partNum);
			}
			finally
			{
				Close(EM_WinType.WinGuildPlayerPacketSend);
				GuildMgr.GetInstance().v_model.F_ClearUser();
			}
		}

		// With 1 gold of the day's credit left, the amount stops there (q_systemmessage 205015); two shares raise
		// it to 2, above the credit, and the send is refused with 205010 and asks nothing.
		[Fact]
		public void ARedPacketAboveTheDaysCreditIsRefusedWithItsText()
		{
			BaseWindow win = OpenPacket(9434, 1);
			try
			{
				Click(win, "m_Btn_PricePlus");
				Assert.True(Shown("The amount is at its limit"));
				Click(win, "m_Btn_NumPlus");
				Assert.Equal("2", Text(win, "m_txt_price"));
				Assert.DoesNotContain(SentAll(() => Click(win, "m_BtnSend")), m => m.Key == 730137);
				Assert.True(Shown("The amount is above today's red packet credit"));
			}
			finally
			{
				Close(EM_WinType.WinGuildPlayerPacketSend);
				GuildMgr.GetInstance().v_model.F_ClearUser();
			}
		}
	}
}
