// The titans minimap's command and attacked-tower effects, the first page WinCrossServer opens on
// with the panel it asks for, and the ring potential's new-skill tip (the rune lottery's ten-draw cost and the fifth
// promotion's stage tasks are checked in HolderPartsMoreTests' and HolderPartsTests', the auction market's "all"
// excellence label in TaskBreakGuideTests').
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class MinimapFirstPagesDataTests
	{
		// The war panel's Belmeza button sends the camp command (139043: the player, command 1); its answer (139248)
		// shows the command's effect on the minimap and the attacked tower's (139252) its own, both gone a moment later.
		[Fact]
		public void TheBelmezaCommandShowsItsEffectsOnTheMinimapAndTheyGo()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_systemmessage", "q_map", "q_monster", "q_titans_strength");
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10904);
			Deliver(new ResEnterMapMessage { line = 1, pos = new Position { x = 1000, y = 1000 } });
			MU.UI.MainUIView main = Open<MU.UI.MainUIView>(EM_WinType.MainUIView);
			try
			{
				ResMobaSimpleInfoMessage camps = new ResMobaSimpleInfoMessage();
				camps.playerSimpleInfos.Add(new PlayerSimpleInfo { pid = 10904, playerName = "s1.hero", job = 101, camp = 1 });
				Deliver(camps);
				Frames(2);
				ReqMobaCommandMessage sent = Sent<ReqMobaCommandMessage>(139043, () => Click(main, "m_TitansWarPanel/m_BelmezaBtn"));
				Assert.Equal(10904L, sent.pid);
				Assert.Equal(1, sent.commandId);
				Deliver(new ResMobaCommandMessage { pid = 10904, commandId = 1, value = string.Empty });
				Deliver(new ResTowerBeBelmezaMessage { typeId = 130064101, position = new Position { x = 800, y = 800 } });
				Frames(1);
				Transform icons = main.transform.Find("m_TitansWarPanel/PanelTitansMiniMap/m_IconInMapRoot");
				Assert.NotNull(icons.Find("Belmeza(Clone)"));
				Assert.NotNull(icons.Find("yourCrystalTowerUnderBelmezaEff(Clone)"));
				Until(() => icons.Find("Belmeza(Clone)") == null && icons.Find("yourCrystalTowerUnderBelmezaEff(Clone)") == null);
				Assert.Null(icons.Find("Belmeza(Clone)"));
				Assert.Null(icons.Find("yourCrystalTowerUnderBelmezaEff(Clone)"));
			}
			finally
			{
				main.F_ShowHideTitansWarPanel(false);
				Close(EM_WinType.MainUIView);
				BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
				Frames(1);
			}
		}

		// WinCrossServer asks for the ladder's panel as it opens (800009), and the answer (810009) shows on the
		// ladder page it opens on, before any tab is touched.
		[Fact]
		public void TheCrossServerWindowAsksForItsPanelAndShowsItOnItsFirstPage()
		{
			LoadShipped("q_ladderconfig", "q_ladder_rank", "q_ladder_season_awards", "q_ladder_ring", "q_ring", "q_item", "q_map");
			DBMgr.GetInstance().V_CrossServerConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_RingConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 10001, name = "s1.Hero", level = 12, job = 101 });
			((Dictionary<EM_WinType, int>)typeof(MU.UI.Common.TabPanelGrid).GetField("m_LastOpenIdx", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Remove(EM_WinType.WinCrossServer);
			BaseWindow win = null;
			try
			{
				Sent<ReqLoadPanelMessage>(800009, () => win = Open<BaseWindow>(EM_WinType.WinCrossServer));
				Deliver(new ResLoadPanelMessage { season = 1, rate = 60, fightCount = 10, winCCount = 6, score = 1200, point = 120, useCount = 3, buyUseCount = 2,
					seasonEndTime = 1798761600000, cron = "0 0 20 * * ? *|0 0 22 * * ? *", status = true, curSeasonJoinCount = 4, openActivity = true });
				const string LADDER = "m_TabBtnList/m_AllTabBtn/Ladder/TabPanelObj/";
				Until(() => win.transform.Find(LADDER).gameObject.activeInHierarchy);
				Frames(2);
				Assert.True(win.transform.Find(LADDER).gameObject.activeInHierarchy);
				Assert.Equal("3 attempts left", Text(win, LADDER + "m_winTimes"));
				Assert.Equal("Silver", Text(win, LADDER + "m_nameTitle"));
			}
			finally
			{
				Close(EM_WinType.WinCrossServer);
				CrossServerMgr.GetInstance().V_Model.V_loadPanelInfo = null;
			}
		}

		// A ring potential's first level sent as a new skill (107102: 9201) floats its tip from q_skill_model's row.
		[Fact]
		public void ARingPotentialSentAsANewSkillFloatsItsTip()
		{
			Scene();
			LoadShipped("q_skill_model");
			DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			Deliver(new SkillInfosMessage());
			try
			{
				Deliver(new SkillAddMessage { skill = new SkillInfo { skillId = 920101, skillModelId = 9201, skillLevel = 1 } });
				Until(() => GameObject.Find("GameEnter/AllUIViewRoot/FloatRoot/NewSkill(Clone)") != null);
				Transform tip = GameObject.Find("GameEnter/AllUIViewRoot/FloatRoot/NewSkill(Clone)").transform;
				Assert.Equal("New skill: Keen Hunt", Text(tip, "m_NameLabel"));
				Assert.Equal("Hunt damage +5%", Text(tip, "m_DescLabel"));
			}
			finally
			{
				UIManager.GetInstance().F_CloseFloatingPanel(EM_FloatGroupType.NewSkill);
				Deliver(new SkillInfosMessage());
			}
		}
	}
}
