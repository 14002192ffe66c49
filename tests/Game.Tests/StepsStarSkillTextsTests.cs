// The eudemon window's star and its preview's tiers, a new mount skill kept off the bar, the daily tracker's
// cool-down, the ring window of a ring with no skill, and the lock page's answer refusals.
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.Logic;
using MU.Task;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class StepsStarSkillTextsTests
	{
		private static void Tables(params string[] pNames)
		{
			LoadShipped(pNames);
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
		}

		// The eudemon window reads its step's star from the step infos (600028: step 1 at star 1, 120 star exp,
		// q_magicbook_quality 1/1 needs 100), and the level-up's answer (600043: star 2, the step's top) shows at once.
		[Fact]
		public void TheEudemonWindowShowsTheStepsStarAndItsNeed()
		{
			Tables("q_global", "q_item", "q_magicbook_quality", "q_magicbook_level");
			DBMgr.GetInstance().V_EudemonCofigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_EudemonCofigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(8701);
			BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.MAGICBOOK_QUALITY, 0);
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			try
			{
				Deliver(new ResChangeMagicbookShowMessage { playerId = 8701, type = 1 });
				BaseWindow win = Open<BaseWindow>(EM_WinType.WinEudemon);
				ResMagicbookMessage steps = new ResMagicbookMessage { starExp = 120 };
				steps.infos.Add(new MagicbookStepInfo { type = 1, step = 1 });
				Deliver(steps);
				Assert.Equal("1-1", Text(win, "m_StepLabel"));
				Assert.Equal("120/100", Text(win, "m_StarExpLabel"));

				Deliver(new ResMagicPetUpStepMessage { type = 1, step = 2, stepExp = 20 });
				Assert.Equal("1-2", Text(win, "m_StepLabel"));
				Assert.Equal("20", Text(win, "m_StarExpLabel"));
			}
			finally
			{
				Close(EM_WinType.WinEudemon);
				BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
				DBMgr.GetInstance().V_EudemonCofigDB.F_UnLoadNoUseConfigInfo();
			}
		}

		// The eudemon preview (no opener: built here with its grid and tier template) names each step's tier and
		// reads its star from the step infos: step 1 at star 1 of 2, step 2 (no step info) locked, as level 0.
		[Fact]
		public void TheEudemonPreviewsTiersShowTheirNamesAndTheStepsStar()
		{
			Tables("q_global", "q_item", "q_magicbook_level");
			List<string> quality = new List<string>(Shipped("q_magicbook_quality")) { "4\tCrimson Grimoire\t2\t\t\t0\t\t\t\tmfs_2\t\t\t0\t2" };
			LoadTables(quality.ToArray());
			DBMgr.GetInstance().V_EudemonCofigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_EudemonCofigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(8706);
			BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.MAGICBOOK_QUALITY, 0);
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			GameObject go = new GameObject("WinEudemonPreview");
			GameObject template = new GameObject("m_ItemPrefab");
			try
			{
				Deliver(new ResChangeMagicbookShowMessage { playerId = 8706, type = 1 });
				ResMagicbookMessage steps = new ResMagicbookMessage();
				steps.infos.Add(new MagicbookStepInfo { type = 1, step = 1 });
				Deliver(steps);
				System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
				template.SetActive(false);
				MU.UI.eudemon.EudemonPreviewItem item = template.AddComponent<MU.UI.eudemon.EudemonPreviewItem>();
				foreach (string name in new[] { "m_NameLabel", "m_Mark", "m_Widget", "m_LvLabel", "m_NewMark", "m_Dot", "m_QualityLabel" })
				{
					System.Reflection.FieldInfo field = typeof(MU.UI.eudemon.EudemonPreviewItem).GetField(name, flags);
					GameObject child = new GameObject(name);
					child.transform.parent = template.transform;
					field.SetValue(item, field.FieldType == typeof(GameObject) ? child : child.AddComponent(field.FieldType));
				}
				MU.UI.eudemon.WinEudemonPreview win = go.AddComponent<MU.UI.eudemon.WinEudemonPreview>();
				UIGrid grid = new GameObject("m_Grid").AddComponent<UIGrid>();
				grid.transform.parent = go.transform;
				typeof(MU.UI.eudemon.WinEudemonPreview).GetField("m_Grid", flags).SetValue(win, grid);
				typeof(MU.UI.eudemon.WinEudemonPreview).GetField("m_Center", flags).SetValue(win, grid.gameObject.AddComponent<UICenterOnChild>());
				typeof(MU.UI.eudemon.WinEudemonPreview).GetField("m_ItemPrefab", flags).SetValue(win, template);
				Frames(2);

				Assert.Equal("Azure Grimoire", Text(grid, "0/m_NameLabel"));
				Assert.Equal(string.Format(Localization.Get("design_Eudemon_decs10"), 1), Text(grid, "0/m_LvLabel"));
				Assert.Equal(Localization.Get("design_eudemon_quality_1"), Text(grid, "0/m_QualityLabel"));
				Assert.Equal("Crimson Grimoire", Text(grid, "1/m_NameLabel"));
				Assert.Equal(Localization.Get("design_Eudemon_decs9"), Text(grid, "1/m_LvLabel"));
			}
			finally
			{
				UnityEngine.Object.DestroyImmediate(go);
				UnityEngine.Object.DestroyImmediate(template);
				BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
				DBMgr.GetInstance().V_EudemonCofigDB.F_UnLoadNoUseConfigInfo();
			}
		}

		// A mount skill learned for the first time (126113: Gallop, not learned before) floats PanelNewSkillTip
		// with ZuoQiSkillTip_13, and at its end nothing goes on the bar: the mount skill has no q_skill_model row.
		[Fact]
		public void ANewMountSkillFloatsItsNameAndTakesNoBarSlot()
		{
			Tables("q_global", "q_item", "q_horse", "q_horse_skill", "q_skill_model");
			DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_HorseSkillConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HorseSkillConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(8702);
			MU.Skill.SkillMgr.GetInstance().V_SkillModel.ClearHorseSkillDataCache();
			Deliver(new SkillInfosMessage());
			Deliver(new ShortCutInfosMessage());
			ResHorseInfoMessage horse = new ResHorseInfoMessage { playerId = 8702, displayLayer = 1 };
			horse.horseRecords.Add(new HorseInfo { layer = 1, level = 3 });
			Deliver(horse);
			Deliver(new ResHorseSkillMessage());
			Open<BaseWindow>(EM_WinType.WinHorseSkill);
			try
			{
				Deliver(new ResHorseSkillStudyMsg { info = new HorseSkillInfo { id = 1, level = 1 } });
				Until(() => NewSkillFloat() != null);
				Assert.Equal("New mount skill: Gallop", Text(NewSkillFloat(), "m_NameLabel"));
				List<int> sent = SentIds(() =>
				{
					Click(NewSkillFloat(), "m_BtnSkip");
					Until(() => NewSkillFloat() == null);
				});
				Assert.Null(NewSkillFloat());
				Assert.DoesNotContain(108201, sent);
			}
			finally
			{
				UIManager.GetInstance().F_CloseFloatingPanel(EM_FloatGroupType.NewSkill);
				Close(EM_WinType.WinHorseSkill);
				MU.Skill.SkillMgr.GetInstance().V_SkillModel.ClearHorseSkillDataCache();
			}
		}

		private static Transform NewSkillFloat()
		{
			return GameObject.Find("GameEnter/AllUIViewRoot/FloatRoot/NewSkill(Clone)")?.transform;
		}

		// The tracker's daily row in its ring's cool-down (the task list's cd, a server time 15 minutes on)
		// reads the time left, not the cool-down's end.
		[Fact]
		public void TheDailyRowInItsCoolDownReadsTheTimeLeft()
		{
			Tables("q_task_daily", "q_task_main", "q_task_extra_rewards", "q_npc", "q_global", "q_item");
			DBMgr.GetInstance().V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_InitConfigInfo();
			Scene();
			Close(EM_WinType.MainUIView, EM_WinType.WinTask);
			Deliver(new ResMyPlayerInfoMessage { personId = 8703, name = "s1.Hero", job = 101, level = 12 });
			TaskMgr.GetInstance().v_model.F_Clear();
			int serverTime = BattleMgr.V_ServerTime;
			BattleMgr.V_ServerTime = 1800000000;
			try
			{
				ResTaskListMessage list = new ResTaskListMessage { ring = 2, currIndexInRing = 4, dailyTaskAcceptedCount = 4 };
				list.dailyTask.Add(new DailyTaskInfo { type = TaskNetLogic.DailyType, taskModelId = 50001, progress = 3, cd = 1800000000 + 900 });
				Deliver(list);
				MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
				Transform grid = main.transform.Find("m_LeftCenterAnchor/TaskLead/m_Grid");
				Until(() => grid.childCount > 0);
				Assert.Matches("^00:1(5:00|4:5[0-9])$", Text(grid.GetChild(0), "m_TaskTarget"));
			}
			finally
			{
				Close(EM_WinType.MainUIView);
				TaskMgr.GetInstance().v_model.F_Clear();
				BattleMgr.V_ServerTime = serverTime;
			}
		}

		// The Ring of Shadows got (733111: ring 3, no q_skill nor q_common_value) opens WinRingSkillOpen with
		// the ring's own skill columns of q_ring.
		[Fact]
		public void ARingWithNoSkillShowsItsOwnSkillColumns()
		{
			Tables("q_ring", "q_map", "q_skill_model", "q_global", "q_item");
			DBMgr.GetInstance().V_RingConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			MU.Ring.RingMgr.GetInstance().v_model.F_Init();
			GrowthActivityJobTests.EnterAs(8704);
			int map = SceneMgr.GetInstance().V_CurrentMapId;
			SceneMgr.GetInstance().F_SetCurrentMapId(100001);
			Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Deliver(new ResGainRingMessage { modelId = 3 });
				BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinRingSkillOpen);
				Assert.Equal("Ring of Shadows", Text(win, "m_RingNameLabel"));
				Assert.Equal("Shadow", Text(win, "m_SkillNameLabel"));
				Assert.Equal("Hides you from foes for a while.", Text(win, "m_SkillDescLabel"));
			}
			finally
			{
				Close(EM_WinType.WinRingSkillOpen, EM_WinType.MainUIView);
				MU.Ring.RingMgr.GetInstance().v_model.F_Init();
				SceneMgr.GetInstance().F_SetCurrentMapId(map);
			}
		}

		// The lock page's set with the answer left empty is refused with 223002, and with an answer that holds a
		// space and a '!' (password 123456 from the keypad) with 223018; neither sends the set (123001), nor does a
		// right answer while no question is picked from the drop-down (it went with question id 0).
		[Fact]
		public void TheLockPagesEmptyAndWrongAnswersAreRefusedWithTheirTexts()
		{
			Tables("q_global", "q_item", "q_systemmessage");
			GrowthActivityJobTests.EnterAs(8705);
			Deliver(new ResLockStateChangeMessage { question = 0, enable = false });
			WinBag bag = Open<WinBag>(EM_WinType.WinBag);
			try
			{
				Until(() => bag.V_IsEffectFinish);
				Click(bag, "m_TabBtnList/m_AllTabBtn/Lock/TabBtn");
				Frames(4);
				Click(bag, "PanelLock/m_GOSet/m_btnSetPassword");
				WinPassword pass = WaitFor<WinPassword>(EM_WinType.WinPassword);
				List<int> sent = SentIds(() => Click(pass, "m_SetPassword/m_btnSetPassword"));
				Assert.True(Shown("Type the answer to the security question"));

				Click(pass, "m_SetPassword/m_TriggerPassword_set");
				Frames(2);
				foreach (string key in new[] { "1", "2", "3", "4", "5", "6", "Ok" })
				{
					Click(pass, "m_SetPassword/m_TriggerPassword_set/KeyBordTips(Clone)/m_Btn" + key);
				}
				pass.transform.Find("m_SetPassword/m_InputAnswer_set").GetComponent<UIInput>().value = "Oak vale!";
				sent.AddRange(SentIds(() => Click(pass, "m_SetPassword/m_btnSetPassword")));
				Assert.True(Shown("The answer may hold only letters, digits and _"));
				pass.transform.Find("m_SetPassword/m_InputAnswer_set").GetComponent<UIInput>().value = "Oakvale";
				sent.AddRange(SentIds(() => Click(pass, "m_SetPassword/m_btnSetPassword")));
				Assert.DoesNotContain(123001, sent);
			}
			finally
			{
				Click(bag, "m_TabBtnList/m_AllTabBtn/Bag/TabBtn");
				Frames(2);
				Close(EM_WinType.WinPassword, EM_WinType.WinBag);
			}
		}
	}
}
