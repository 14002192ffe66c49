// The worship check's answer (139555) opens the statue's info window, where a comment is sent
// (one too long refused) and the owner's new declaration (a type-1 comment) reaches the window, the head label and the
// bullet comments, and a second statue list's new declaration goes on the head label, the statue kept selected,
// and a tap on a statue selects it for the worship panel's check. (The titans war's camps step is
// in ActivityPvpTests.ActivityTipQueueSkipsARepeatAndShowsTheNext.)
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI;
using MU.UI.HeadUI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class TipsStatueStepsTests
	{
		private static MU.Scence.Battle.EntityView.WorshipStatueListView Statues
		{
			get { return BattleMgr.GetInstance().V_AllViewMgr.V_WorshipStatueListView; }
		}

		/// <summary>The map's statues (139552): slot 0 held by this owner; the head label once it shows them.</summary>
		private static StatueHeadUI StatueList(long pOwner, string pName, string pDeclaration)
		{
			Frames(2);
			ResRefreshStatue list = new ResRefreshStatue();
			list.statues.Add(new WorshipStatueInfo { playerId = pOwner, name = pName, guildName = "Lions", declaration = pDeclaration, job = 101 });
			Deliver(list);
			StatueHeadUI head = null;
			Until(() => (head = BattleMgr.GetInstance().V_AllViewMgr.V_HeadTextRoot.GetComponentInChildren<StatueHeadUI>()) != null
				&& Text(head, "textRoot/m_PlayerName") == pName);
			Assert.NotNull(head);
			Assert.Equal(pName, Text(head, "textRoot/m_PlayerName"));
			return head;
		}

		/// <summary>The check's answer (139555) for the statue of pOwner, with its comments and no waits; the window it opens.</summary>
		private static WinStatueInfo StatueInfo(long pOwner, params string[] pComments)
		{
			ResStatueInfo info = new ResStatueInfo { playerId = pOwner };
			info.comments.AddRange(pComments);
			info.playerInfo = new OtherPlayerInfo { personId = pOwner, name = "s1.Hero", job = 101, level = 12, otherGuildInfo = new OtherGuildInfo { guildName = "Lions" } };
			Deliver(info);
			WinStatueInfo win = WaitFor<WinStatueInfo>(EM_WinType.WinWorshipStatueInfo);
			Frames(2);
			return win;
		}

		private static List<string> Comments(WinStatueInfo pWin)
		{
			List<string> texts = new List<string>();
			foreach (CommentItem c in pWin.transform.Find("m_Scroll").GetComponentsInChildren<CommentItem>())
			{
				texts.Add(c.F_GetString());
			}
			return texts;
		}

		private static void LeaveWorshipMap(int pMap)
		{
			Close(EM_WinType.WinChangeDeclaration, EM_WinType.WinWorshipStatueInfo);
			Statues.F_RemoveAllStatues();
			BattleMgr.GetInstance().V_EntityModel.RemoveAllWorshipModel();
			ActivityMgr.GetInstance().V_Model.F_GetTenDanmu();
			SceneMgr.GetInstance().F_SetCurrentMapId(pMap);
		}

		// The check's answer opens WinWorshipStatueInfo with the statue's owner, guild, declaration and
		// comments; an empty comment is refused (273011) and sends nothing, as are a comment and a declaration longer than
		// q_global 1830/1829 allow (273017, 273016), a written one goes out (139501, type 0)
		// and, come back (139551), is listed; the owner's new declaration (WinChangeDeclaration: type 1) come back
		// shows in the window and on the head label, and queues a bullet titled design_mobai_desc25.
		[Fact]
		public void TheCheckOpensTheStatuesInfoWhereACommentAndTheOwnersDeclarationShow()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_npc", "q_map", "q_systemmessage");
			int map = MainUiLeftoversTests.EnterWorshipMap(9922);
			try
			{
				StatueHeadUI head = StatueList(9922, "s1.Hero", "Bow to the champion");
				WinStatueInfo win = StatueInfo(9922, "First!");
				Assert.Equal("s1.Hero", Text(win, "m_NameLb"));
				Assert.Equal("GuildLions", Text(win, "m_GuildLb"));
				Assert.Equal("Bow to the champion", Text(win, "m_DeclarationLb"));
				Assert.Equal(new[] { "· First!" }, Comments(win));
				// The owner's model turns with a drag.
				ModelShowTests.DragTurns(win, "m_Tex");

				Assert.DoesNotContain(139501, SentIds(() => Click(win, "m_BtnSend")));
				Assert.True(Shown("Write something first"));
				win.transform.Find("m_Input").GetComponent<UIInput>().value = new string('a', 31);
				Assert.DoesNotContain(139501, SentIds(() => Click(win, "m_BtnSend")));
				Assert.True(Shown("A comment holds at most 30 characters"));
				win.transform.Find("m_Input").GetComponent<UIInput>().value = "Glory to Lions";
				ReqSendComment comment = Sent<ReqSendComment>(139501, () => Click(win, "m_BtnSend"));
				Assert.Equal(9922L, comment.playerId);
				Assert.Equal(0, comment.type);
				Deliver(new ResSendComment { statueId = 9922, playerId = 9922, type = 0, comment = "Glory to Lions" });
				Assert.Equal(new[] { "· First!", "· Glory to Lions" }, Comments(win));

				Click(win, "m_BtnChange");
				WinChangeDeclaration change = WaitFor<WinChangeDeclaration>(EM_WinType.WinChangeDeclaration);
				change.transform.Find("m_Input").GetComponent<UIInput>().value = new string('a', 31);
				Assert.DoesNotContain(139501, SentIds(() => Click(change, "sureBtn")));
				Assert.True(Shown("A declaration holds at most 30 characters"));
				change.transform.Find("m_Input").GetComponent<UIInput>().value = "Lions never kneel";
				ReqSendComment declaration = Sent<ReqSendComment>(139501, () => Click(change, "sureBtn"));
				Assert.Equal(1, declaration.type);
				Assert.Equal("Lions never kneel", declaration.comment);
				ActivityMgr.GetInstance().V_Model.F_GetTenDanmu();
				Deliver(new ResSendComment { statueId = 9922, playerId = 9922, type = 1, comment = "Lions never kneel" });
				Frames(2);
				Assert.Equal("Lions never kneel", Text(win, "m_DeclarationLb"));
				Assert.Equal("Lions never kneel", Text(head, "textRoot/m_Declaration"));
				Danmu bullet = Assert.Single(ActivityMgr.GetInstance().V_Model.F_GetTenDanmu());
				Assert.Equal("Declaration of s1.Hero:", bullet.title);
			}
			finally
			{
				LeaveWorshipMap(map);
			}
		}

		// The declaration check: the owner's new declaration (139551 type 1) starts the owner's wait, so the change
		// window opens locked, while a statue list that repeats the declaration (139552) starts none.
		[Fact]
		public void OnlyANewDeclarationStartsTheOwnersWait()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_npc", "q_map", "q_systemmessage");
			int map = MainUiLeftoversTests.EnterWorshipMap(9923);
			try
			{
				StatueList(9923, "s1.Hero", "Bow to the champion");
				WinStatueInfo win = StatueInfo(9923);
				StatueList(9923, "s1.Hero", "Bow to the champion");
				Click(win, "m_BtnChange");
				WinChangeDeclaration change = WaitFor<WinChangeDeclaration>(EM_WinType.WinChangeDeclaration);
				Assert.True(change.transform.Find("sureBtn").GetComponent<BoxCollider>().enabled);
				Close(EM_WinType.WinChangeDeclaration);

				Deliver(new ResSendComment { statueId = 9923, playerId = 9923, type = 1, comment = "Lions never kneel" });
				Click(win, "m_BtnChange");
				change = WaitFor<WinChangeDeclaration>(EM_WinType.WinChangeDeclaration);
				Assert.False(change.transform.Find("sureBtn").GetComponent<BoxCollider>().enabled);
			}
			finally
			{
				LeaveWorshipMap(map);
			}
		}

		// A statue list that repeats a slot (its empty declaration read as design_mobai_desc24)
		// keeps its statue; one with the same owner's new declaration puts it on its head label in place, so the
		// statue the area selected stays selected and the worship panel's check asks for its owner (139502).
		[Fact]
		public void ASecondStatueListChangesTheStatueInPlaceAndKeepsItSelected()
		{
			LoadShipped("q_global", "q_npc", "q_map", "q_systemmessage");
			int map = MainUiLeftoversTests.EnterWorshipMap(9924);
			Deliver(new ResEnterMapMessage { line = 1, pos = new Position { x = 1000, y = 1000 } });
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				StatueList(20001, "s1.Ares", "");
				MU.Entity.WorshipStatueModel ares = BattleMgr.GetInstance().V_EntityModel.F_GetStatueModel(0);
				StatueList(20001, "s1.Ares", "");
				Assert.Same(ares, BattleMgr.GetInstance().V_EntityModel.F_GetStatueModel(0));
				Until(() => Statues.statues[0].transform.localPosition != Vector3.zero);
				Assert.NotEqual(Vector3.zero, Statues.statues[0].transform.localPosition);
				Deliver(new ResWorshipStatusChange { isInArea = true });
				Frames(2);

				StatueHeadUI head = StatueList(20001, "s1.Ares", "Kneel before the new king");
				Assert.Equal("Kneel before the new king", Text(head, "textRoot/m_Declaration"));
				Assert.Same(ares, Statues.F_CurSelectedStatue());
				Assert.Equal(20001L, Sent<ReqStatueInfo>(139502, () => Click(main, "m_WorshipBtn/m_CheckBtn")).id);
				Frames(2);
				Assert.Single(BattleMgr.GetInstance().V_AllViewMgr.V_HeadTextRoot.GetComponentsInChildren<StatueHeadUI>());
			}
			finally
			{
				Deliver(new ResWorshipStatusChange { isInArea = false });
				Close(EM_WinType.MainUIView);
				LeaveWorshipMap(map);
			}
		}

		// A tap on a statue's model (npc_statue, with its collider) selects it over the one the area
		// selected, and the worship panel's check then asks for it (139502).
		[Fact]
		public void ATapOnAStatueSelectsItForTheWorshipCheck()
		{
			LoadShipped("q_global", "q_npc", "q_map", "q_systemmessage");
			int map = MainUiLeftoversTests.EnterWorshipMap(9925);
			Deliver(new ResEnterMapMessage { line = 1, pos = new Position { x = 950, y = 950 } });
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				ResRefreshStatue list = new ResRefreshStatue();
				list.statues.Add(new WorshipStatueInfo { playerId = 20001, name = "s1.Ares", guildName = "Lions", job = 101 });
				list.statues.Add(new WorshipStatueInfo { playerId = 20002, name = "s1.Orm", guildName = "Wolves", job = 101 });
				Deliver(list);
				Until(() => Statues.statues.Count == 2 && Statues.statues[1].transform.localPosition != Vector3.zero);
				BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.F_SetScenceCameraActive(true);
				Deliver(new ResWorshipStatusChange { isInArea = true });
				Frames(10);
				Assert.Same(Statues.statues[0], Statues.CurSelected);
				System.Threading.Thread.Sleep(120);
				UICamera.Tap(Camera.main.WorldToScreenPoint(Statues.statues[1].transform.position));
				Assert.Same(Statues.statues[1], Statues.CurSelected);
				Assert.Equal(20002L, Sent<ReqStatueInfo>(139502, () => Click(main, "m_WorshipBtn/m_CheckBtn")).id);
			}
			finally
			{
				Deliver(new ResWorshipStatusChange { isInArea = false });
				Close(EM_WinType.MainUIView);
				LeaveWorshipMap(map);
			}
		}
	}
}
