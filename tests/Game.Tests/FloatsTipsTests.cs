// The placed floats and tips: the twilight temple's panel on the main UI, the
// new-skill float, the got-title float, the titans war's scrolling notice and the sheep-surgery cast's tip.
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Skill;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class FloatsTipsTests
	{
		static Transform Float(string pName)
		{
			return GameObject.Find("GameEnter/AllUIViewRoot/FloatRoot/" + pName + "(Clone)")?.transform;
		}

		// The temple's info (134201) goes from DungeonModel through MainUIView to PanelTwillightTempleInfo: its round,
		// its rating (q_global 1000) with the countdown to the next one down, and the bonus of its encouragements
		// (q_dungeon_base 34001's q_encourage_num: 2 of them, 1.2, 20%).
		[Fact]
		public void TempleInfoShowsTheRoundTheRatingCountdownAndTheBonus()
		{
			LoadShipped("q_global", "q_dungeon_base");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9771);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Deliver(new ResTempleInfoMessage { bean = new TempleBean { rounds = 1, maxRounds = 5, type = 34, moduleId = 34001, endTime = 600,
					roundTimeLimit = 40, appraise = 3, encourageCount = 2 } });
				Frames(3);
				Transform panel = main.transform.Find("m_PanelTwillightTempleInfo");
				Assert.True(panel.gameObject.activeSelf);
				Assert.Equal("Twilight Temple", Text(panel, "m_TitleLabel"));
				Assert.Equal("Round 1/5", Text(panel, "m_RoundLabel"));
				Assert.Equal("Rating: Gold", Text(panel, "m_TargetLabel"));
				Until(() => Text(panel, "EvaluatRow/m_EvaluatTipLabel") != string.Empty);
				Assert.EndsWith(" left before the rating falls to Silver", Text(panel, "EvaluatRow/m_EvaluatTipLabel"));
				Assert.Equal("20%", Text(panel, "m_BonusLabel"));
			}
			finally
			{
				Close(EM_WinType.MainUIView);
			}
		}

		// A skill learned (107102) floats its name (PanelNewSkillTip); a touch on the float cuts its wait, and at its
		// end the skill goes on the first free grid of the bar (108201: grid 4, Cyclone and Twisting Slash on 2 and 3).
		[Fact]
		public void LearnedSkillFloatsItsNameAndGoesOnTheFirstFreeGrid()
		{
			Scene();
			LoadShipped("q_skill_model");
			DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			Deliver(new SkillInfosMessage());
			ShortCutInfosMessage bar = new ShortCutInfosMessage();
			bar.shortcut.Add(new ShortCutInfo { shortcutId = 1, shortcutType = 1, shortcutSourceModel = 1002, shortcutGrid = 2 });
			bar.shortcut.Add(new ShortCutInfo { shortcutId = 2, shortcutType = 1, shortcutSourceModel = 1003, shortcutGrid = 3 });
			Deliver(bar);
			try
			{
				Deliver(new SkillAddMessage { skill = new SkillInfo { skillId = 4, skillModelId = 1004, skillLevel = 1 } });
				Until(() => Float("NewSkill") != null);
				Assert.Equal("New skill: Rising Slash", Text(Float("NewSkill"), "m_NameLabel"));
				AddShortCutMessage sent = Sent<AddShortCutMessage>(108201, () =>
				{
					Click(Float("NewSkill"), "m_BtnSkip");
					Until(() => Float("NewSkill") == null);
				});
				Assert.Equal(1004, sent.shortcutSourceModel);
				Assert.Equal(4, sent.shortcutGrid);
			}
			finally
			{
				UIManager.GetInstance().F_CloseFloatingPanel(EM_FloatGroupType.NewSkill);
				Deliver(new SkillInfosMessage());
				Deliver(new ShortCutInfosMessage());
			}
		}

		// A title item used (529207, a title not yet owned) floats GetTitleTip with the title's name (q_title 101).
		[Fact]
		public void TitleGotFloatsTheTitlesName()
		{
			Scene();
			LoadShipped("q_title");
			DBMgr.GetInstance().V_TitleConfigDB.F_InitConfigInfo();
			Deliver(new ResTitleInfoMessage());
			try
			{
				Deliver(new ResGetTitleMessage { info = new TitleInfo { id = 101, forever = 1 } });
				Until(() => Float("GetTitleTip") != null);
				Assert.Equal("Pioneer", Text(Float("GetTitleTip"), "m_TitleName"));
			}
			finally
			{
				UIManager.GetInstance().F_CloseFloatingPanel(EM_FloatGroupType.GetTitleTip);
				Deliver(new ResTitleInfoMessage());
			}
		}

		// In the titans war the main UI's panel counts the war's end down (ResDungeon 700023's endTime) and at 180 s
		// left scrolls its notice (SystemNoticeTips, design_titans_desc21).
		[Fact]
		public void TitansWarCountdownAt180SecondsScrollsTheNotice()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_systemmessage", "q_titans_strength", "q_titans_broadcast");
			DBMgr.GetInstance().V_TitansWarDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TitansWarDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9772);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				ResMobaSimpleInfoMessage camps = new ResMobaSimpleInfoMessage();
				camps.playerSimpleInfos.Add(new PlayerSimpleInfo { pid = 9772, playerName = "s1.hero", job = 101, camp = 1 });
				camps.playerSimpleInfos.Add(new PlayerSimpleInfo { pid = 30001, playerName = "s3.Orm", job = 101, camp = 2 });
				Deliver(camps);
				Frames(2);
				Deliver(new ResDungeonMessage { dungeonBean = new DungeonBean { endTime = 181 } });
				Transform line = null;
				Until(() => (line = UIManager.GetInstance().F_GetTipsByType(EM_TipsType.SystemNoticeTips)?.transform.Find("m_Parent/msg_Label")) != null);
				Assert.Equal("The titans war ends in 3 minutes", line.GetComponent<UILabel>().text);
			}
			finally
			{
				UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemNoticeTips);
				BattleMgr.GetInstance().V_UserModel.V_ResDungeonMessage = null;
				main.F_ShowHideTitansWarPanel(false);
				Close(EM_WinType.MainUIView);
			}
		}

		// Casting a q_skill_type 14 skill (Sheep Spell, 1005) on a monster in reach shows TipsSheepSurgery with its name.
		[Fact]
		public void SheepSurgeryCastShowsItsTipWithTheSkillsName()
		{
			Scene();
			// No main UI: its joystick, reset as the map is entered, reports a release at the next frame, which ends the cast's tip.
			Close(EM_WinType.MainUIView);
			LoadShipped("q_map", "q_monster", "q_skill_model", "q_global", "q_crossworld_global");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			int grid = EntityPos.V_GRID_PIXEL_LEN;
			Deliver(new ResMyPlayerInfoMessage { personId = 9773, name = "knight", level = 45 });
			Deliver(new ResEnterMapMessage { line = 1, pos = new Position { x = 4 * grid, y = 4 * grid } });
			Deliver(new ResMonsterReviveMessage { monster = new MonsterInfo { monsterId = 557, monsterModelId = 3001, level = 10, hp = 300, maxHp = 300,
				x = 6 * grid, y = 4 * grid } });
			MonsterView wolf = BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.F_GetMonsterById(557);
			BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_EntitySelected(wolf);
			SkillInfosMessage skills = new SkillInfosMessage();
			skills.skills.Add(new SkillInfo { skillId = 5, skillModelId = 1005, skillLevel = 1 });
			Deliver(skills);
			try
			{
				Assert.True(SkillMgr.GetInstance().F_UserUseSkill(SkillMgr.GetInstance().V_SkillModel.F_GetSkillItem(1005).V_SkillModelCfg));
				Transform head = null;
				Until(() => (head = UIManager.GetInstance().F_GetTipsByType(EM_TipsType.SheepSurgery)?.transform.Find("m_HeadText")) != null);
				Assert.Equal("Sheep Spell", head.GetComponent<UILabel>().text);
			}
			finally
			{
				SkillMgr.GetInstance().F_CloseAndShowSheepTip();
				BattleMgr.GetInstance().F_ChangeMapCleanRes(true);
				MU.CoolDown.CoolDownMgr.GetInstance().Clear();
				Deliver(new SkillInfosMessage());
				Frames(1);
			}
		}
	}
}
