// The user's eudemon says q_magicbook_bubble's lines over its head (UserEudemonTalk on the view
// EudemonListView makes, EudemonHeadUI), and a worship statue's head label (StatueHeadUI) shows its owner or
// the none text.
using MU.Data.Net;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.HeadUI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class EudemonTalkStatueTests
	{
		/// <summary>The line an eudemon's bubble shows now (its dialog is shown), or null.</summary>
		private static string Said()
		{
			foreach (UILabel l in BattleMgr.GetInstance().V_AllViewMgr.V_HeadTextRoot.GetComponentsInChildren<UILabel>())
			{
				if (l.name == "m_DialogLabel" && l.GetComponentInParent<EudemonHeadUI>() != null) return l.text;
			}
			return null;
		}

		/// <summary>The map's statues anew (139552) with this one in slot 0; its head label once it is in.</summary>
		private static StatueHeadUI Statue(MU.Scence.Battle.EntityView.WorshipStatueListView pStatues, WorshipStatueInfo pInfo)
		{
			pStatues.F_RemoveAllStatues();
			BattleMgr.GetInstance().V_EntityModel.RemoveAllWorshipModel();
			Frames(2);
			ResRefreshStatue list = new ResRefreshStatue();
			list.statues.Add(pInfo);
			Deliver(list);
			StatueHeadUI head = null;
			Until(() => (head = BattleMgr.GetInstance().V_AllViewMgr.V_HeadTextRoot.GetComponentInChildren<StatueHeadUI>()) != null);
			Frames(2);
			return Assert.IsType<StatueHeadUI>(head);
		}

		// The user's eudemon shown (600042) on Lorencia says the map's line (type 1, 100001), and at the user's
		// level 13 (103104) that level's line (type 3) once the map's line has had q_global 516's time; its bubble
		// shows each line for that time.
		[Fact]
		public void TheUsersEudemonSaysTheMapsLineAndThenTheLevelsLine()
		{
			LoadShipped("q_global", "q_magicbook_bubble", "q_magicbook_quality", "q_map");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_EudemonCofigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_EudemonCofigDB.F_InitConfigInfo();
			int map = SceneMgr.GetInstance().V_CurrentMapId;
			SceneMgr.GetInstance().F_SetCurrentMapId(100001);
			GrowthActivityJobTests.EnterAs(8601);
			BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(MU.Define.EM_Property.MAGICBOOK_QUALITY, 0);    // no eudemon yet
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			try
			{
				Deliver(new ResChangeMagicbookShowMessage { playerId = 8601, type = 1 });
				Until(() => Said() != null);
				Assert.Equal("Lorencia again. Stay close and I will guard you.", Said());

				Deliver(new ResPlayerLevelUpMessage { personId = 8601, currentLevel = 13 });
				Frames(2);
				Assert.Equal("Lorencia again. Stay close and I will guard you.", Said());

				// The bubble hides after q_global 516's 6 s (the engine's clock, sped up twenty times).
				Time.timeScale = 20f;
				Until(() => Said() == "Level 13! Your strength flows into me too.");
				Until(() => Said() == null);
				Assert.Null(Said());
			}
			finally
			{
				Time.timeScale = 1f;
				BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
				SceneMgr.GetInstance().F_SetCurrentMapId(map);
			}
		}

		// A claimed statue (139552) shows its rank badge, guild, player and declaration; one held by no one
		// (job 0) shows the none text alone.
		[Fact]
		public void AStatuesHeadShowsItsOwnerOrTheNoneText()
		{
			LoadShipped("q_global", "q_npc", "q_map");
			ActivityTipWindowsTests.FreshStatueRows();
			int map = MainUiLeftoversTests.EnterWorshipMap(8602);
			MU.Scence.Battle.EntityView.WorshipStatueListView statues = BattleMgr.GetInstance().V_AllViewMgr.V_WorshipStatueListView;
			try
			{
				StatueHeadUI head = Statue(statues, new WorshipStatueInfo { playerId = 20001, name = "s1.Ares", guildName = "Lions", declaration = "Bow to the champion", job = 101 });
				Assert.Equal("tongyong_0299", head.transform.Find("m_RankSprite").GetComponent<UISprite>().spriteName);
				Assert.Equal("GuildLions", Text(head, "textRoot/m_GuideName"));
				Assert.Equal("s1.Ares", Text(head, "textRoot/m_PlayerName"));
				Assert.Equal("Bow to the champion", Text(head, "textRoot/m_Declaration"));
				Assert.False(head.transform.Find("m_NoneDesc").gameObject.activeSelf);

				head = Statue(statues, new WorshipStatueInfo { playerId = 0, name = "", guildName = "", declaration = "", job = 0 });
				Assert.False(head.transform.Find("textRoot").gameObject.activeSelf);
				Assert.True(head.transform.Find("m_NoneDesc").gameObject.activeSelf);
				Assert.Equal("No one holds this statue yet", Text(head, "m_NoneDesc"));
			}
			finally
			{
				statues.F_RemoveAllStatues();
				BattleMgr.GetInstance().V_EntityModel.RemoveAllWorshipModel();
				SceneMgr.GetInstance().F_SetCurrentMapId(map);
			}
		}
	}
}
