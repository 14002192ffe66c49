using System;
using System.Collections.Generic;
using System.IO;
using Core.Panel;
using Core.Timer;
using MU.CoolDown;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Scence.Plot;
using MU.Skill;
using MU.Task;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Through the game's own classes: a monster at 0 HP, buffs and skill effects on the
	/// entities, the daily kill task that turns auto-fight on and auto-fight's pace, the settings the
	/// auto-fight tab and a reminder row send, the map's music and plot, and a share.
	/// </summary>
	[Collection("socket")]
	public class BattleAutoFightPresentationTests
	{
		private const int MAP = 100001;
		private const long ME = 9101;

		private const string BUFF_HEADER = "q_buff_id:int\tq_buff_name:str\tq_buff_describe:str\tq_effect_prompt:str\tq_effect_vanish:str\tq_cast_type:int\tq_action_type_client:str\tq_type_key:str\tq_effect_ratio:int\tq_overlay:int\tq_overlay_maxcount:int\tq_conflict:int\tq_replace_level:int\tq_buff_shape:int\tq_swf_over:str\tq_swf_over_target:int\tq_swf_over_time:int\tq_swf_obtain:str\tq_swf_obtain_target:int\tq_swf:str\tq_swf_group:int\tq_buffswf_location:int\tq_ico:str\tq_client_memory:int\tq_type:int\tq_effect_type:int\tq_buff_limit:str\tq_hurt_type:int\tq_prification_clean:int\tq_models:str";
		private const string MAP_HEADER = "q_id:int\tq_is_compatible:int\tq_map_height:int\tq_map_min_level:int\tq_map_name:str\tq_map_pk:int\tq_map_plot:int\tq_map_prefabs:str\tq_map_ride:int\tq_map_width:int\tq_map_zones:int\tq_mapresid:str\tq_vip:int\tq_cost_gold:str";

		private static string Buff(int pId, string pEffect, int pGroup = 0)
		{
			return pId + "\tBuff" + pId + "\t\t\t\t0\t\t\t0\t1\t0\t0\t0\t0\t\t0\t0\t\t0\t" + pEffect + "\t" + pGroup + "\t4\t" + pEffect + "\t0\t0\t0\t\t0\t0\t";
		}


		/// <summary>
		/// Map 100001 (its plot pPlot), the shipped wolf 3001 and skills (Slash 1001: reach 1 cell,
		/// 1 s cool-down, a use and a hit effect), the buffs 2001 and 2002 with their effects, and the
		/// daily wolf hunt 50001 (its point three cells east of the user's).
		/// </summary>
		private static void Tables(int pPlot = 0)
		{
			string[] daily = Support.Shipped("q_task_daily");
			Support.LoadTables(
				new[] { "q_map", MAP_HEADER, MAP + "\t0\t1600\t1\tPlains\t1\t" + pPlot + "\t\t1\t1600\t0\tmap_plains\t0\t" },
				Support.Shipped("q_monster"),
				Support.Shipped("q_skill_model"),
				Support.Shipped("q_npc"),
				new[] { "q_buff", BUFF_HEADER, Buff(2001, "buff_poison"), Buff(2002, "buff_rage"), Buff(2003, "buff_shield", 1) },
				new[] { "q_task_daily", daily[1], "50001\t1\t\t2\t1\t99\t\t3001\t\t" + MAP + "\t3\t2\t10\t\tHunt the wolves\t\t\t\t\t" },
				new[] { "q_director", "q_id:int\tq_director:int\tq_mapid:int\tq_implement_num:int\tq_director_type:int\tq_director_trigger:str\tq_cartoon_camera:str\tq_fight_camera:str\tq_fight_position:str\tq_fight_number:int\tq_fight_endkey:str\tq_task_complete:int\tq_end_director:int\tq_start_black:int\tq_end_black:int\tq_skill_type:str\tq_ring_function:int\tq_ring_start:int\tq_half_dead:int\tq_transfer_mapid:int\tq_pause:int\tq_settlement:str\tq_object_information:str\tq_global:int\tq_waiting:int",
					"1\t9001\t" + MAP + "\t1\t1\t\tplot_9001\t\t\t0\t\t0\t0\t0\t0\t\t0\t0\t0\t0\t0\t\t\t0\t0" },
				new[] { "q_global", "q_id:int\tq_int_value:int\tq_string_value:str", "375\t30\t", "505\t10\t", "893\t100\t" },
				new[] { "q_crossworld_global", "q_id:int\tq_int_value:int\tq_string_value:str", "90\t0\t" });
			DBMgr.GetInstance().V_CrossServerConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_PlotConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_PlotConfigDB.F_InitConfigInfo();
		}

		private static void Frames(int pCount)
		{
			for (int i = 0; i < pCount; i++)
			{
				TimerHeap.F_AddTime(100);
				TimerHeap.Tick();
				EnterFrameManager.GetInstance().F_Update();
				EngineLoop.RunFrame();
			}
		}

		/// <summary>The scene GameEnter builds, kept across map loads.</summary>
		private static void Scene()
		{
			Support.Scene();
			UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("GameEnter"));
		}

		/// <summary>The map entered afresh (nothing in view, no cool-down) with the user at grid (pX, pY).</summary>
		private static UserView EnterMap(int pX, int pY, int pPlot = 0)
		{
			TimerHeap.F_Clear();
			// A plot an earlier test's map left pending is not this map's.
			PlotManager.GetInstance().V_PlotConfig.F_Clear();
			Scene();
			Tables(pPlot);
			BattleMgr.GetInstance().F_ChangeMapCleanRes(true);
			CoolDownMgr.GetInstance().Clear();
			BattleMgr.GetInstance().V_AllViewMgr.F_PreLoadMap(MAP);
			Frames(2);
			ResMyPlayerInfoMessage info = new ResMyPlayerInfoMessage { personId = ME, name = "knight", level = 45 };
			info.attributes.Add(new PlayerAttributeItem { type = (int)EM_Property.HP, value = 800 });
			Support.Deliver(info);
			Support.Deliver(new ResEnterMapMessage { line = 1, pos = new Position { x = pX * EntityPos.V_GRID_PIXEL_LEN, y = pY * EntityPos.V_GRID_PIXEL_LEN } });
			Support.Deliver(new SkillInfosMessage { defaultSkill = 1001, skills = { new SkillInfo { skillId = 1, skillModelId = 1001, skillLevel = 1 } } });
			Frames(1);
			return BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
		}

		private static void LeaveMap()
		{
			BattleMgr.GetInstance().V_UserModel.V_AutoFightState = false;
			BattleMgr.GetInstance().V_UserModel.F_CleanBuff();
			BattleMgr.GetInstance().F_ChangeMapCleanRes(true);
			CoolDownMgr.GetInstance().Clear();
			Frames(1);
		}

		/// <summary>A wolf (300 HP, the buffs given) coming into view at grid (pX, pY).</summary>
		private static MonsterView Wolf(long pId, int pX, int pY, params BuffInfo[] pBuffs)
		{
			MonsterInfo wolf = new MonsterInfo { monsterId = pId, monsterModelId = 3001, level = 10, hp = 300, maxHp = 300,
				x = pX * EntityPos.V_GRID_PIXEL_LEN, y = pY * EntityPos.V_GRID_PIXEL_LEN };
			wolf.buffs.AddRange(pBuffs);
			Support.Deliver(new ResMonsterReviveMessage { monster = wolf });
			return BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.F_GetMonsterById(pId);
		}

		private static ResAttackResultByOneselfMessage Hit(long pTarget, int pDamage)
		{
			ResAttackResultByOneselfMessage msg = new ResAttackResultByOneselfMessage { skillModelId = 1001 };
			msg.states.Add(new AttackInfo { targetId = pTarget, damage = pDamage });
			return msg;
		}

		private static bool HasChild(Component pView, string pName)
		{
			foreach (Transform t in pView.GetComponentsInChildren<Transform>())
			{
				if (t.name == pName)
				{
					return true;
				}
			}
			return false;
		}

		// A monster dies at 0 HP: the server's results take the wolf's HP down to 0, the wolf then
		// counts as dead, and a skill finds nothing left to attack.
		[Fact]
		public void AWolfAtZeroHpIsDeadAndNoLongerAttacked()
		{
			UserView user = EnterMap(2, 2);
			MonsterView wolf = Wolf(555, 3, 2);
			Support.Deliver(Hit(555, 180));
			Assert.False(wolf.F_IsDead());
			Support.Deliver(Hit(555, 180));
			Assert.Equal(0L, wolf.F_GetEntityFightModel().F_GetProperty(EM_Property.HP));
			Assert.True(wolf.F_IsDead());

			user.F_EntitySelected(wolf);
			Assert.False(SkillMgr.GetInstance().F_UserUseDefaultSkill());
			Assert.Null(BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.F_GetNearestLiveMonster(user.V_EntityPos.V_Grid));
			LeaveMap();
		}

		// Effects: the user's attack result plays the skill's use effect on the user and its hit
		// effect on the target; each is removed when its time (q_skill_model, 5000 ms) is over.
		[Fact]
		public void TheUsersAttackResultShowsTheSkillsUseAndHitEffects()
		{
			UserView user = EnterMap(2, 2);
			MonsterView wolf = Wolf(556, 3, 2);
			Support.Deliver(Hit(556, 10));
			// The effects load as assets do: up to three loads start on every fifth frame.
			Frames(10);
			Assert.True(HasChild(user, "skill_1001_use(Clone)"));
			Assert.True(HasChild(wolf, "skill_1001_hit(Clone)"));
			Assert.False(HasChild(user, "skill_1001_hit(Clone)"));
			// 5 s of game time (the engine's clock, sped up twenty times).
			Time.timeScale = 20f;
			try
			{
				for (int i = 0; i < 50 && (HasChild(user, "skill_1001_use(Clone)") || HasChild(wolf, "skill_1001_hit(Clone)")); i++)
				{
					System.Threading.Thread.Sleep(20);
					Frames(1);
				}
			}
			finally
			{
				Time.timeScale = 1f;
			}
			Assert.False(HasChild(user, "skill_1001_use(Clone)"));
			Assert.False(HasChild(wolf, "skill_1001_hit(Clone)"));
			LeaveMap();
		}

		// A buff shows: the wolf comes into view poisoned (its buffs kept), the server's added buff
		// shows on the user, and a removed buff's effect goes.
		[Fact]
		public void BuffsFromTheServerShowOnTheirEntityUntilRemoved()
		{
			UserView user = EnterMap(2, 2);
			MonsterView wolf = Wolf(557, 3, 2, new BuffInfo { buffId = 71, modelId = 2001, remain = 30, overlay = 1 });
			Frames(8);
			Assert.Single(wolf.F_GetEntityFightModel().V_BuffList);
			Assert.True(HasChild(wolf, "buff_poison(Clone)"));

			Support.Deliver(new ResAddBuffMessage { personId = ME, buff = new BuffInfo { buffId = 72, modelId = 2002, remain = 10, overlay = 1, value = 5 } });
			Frames(8);
			Assert.Equal(5, BattleMgr.GetInstance().V_UserModel.V_BuffList[0].V_Value);
			Assert.True(HasChild(user, "buff_rage(Clone)"));

			Support.Deliver(new ResRemoveBuffMessage { personId = 557, buffId = 71 });
			Frames(2);
			Assert.Empty(wolf.F_GetEntityFightModel().V_BuffList);
			Assert.False(HasChild(wolf, "buff_poison(Clone)"));
			LeaveMap();
		}

		// A buff the table lacks (2999) beside one of an effect group (2003, group 1): the wolf comes into
		// view with both, and the grouped buff's effect shows.
		[Fact]
		public void ABuffTheTableLacksLeavesTheGroupedBuffsEffectShowing()
		{
			EnterMap(2, 2);
			MonsterView wolf = Wolf(559, 3, 2, new BuffInfo { buffId = 91, modelId = 2999, remain = 30, overlay = 1 },
				new BuffInfo { buffId = 92, modelId = 2003, remain = 30, overlay = 1 });
			Frames(8);
			Assert.Equal(2, wolf.F_GetEntityFightModel().V_BuffList.Count);
			Assert.True(HasChild(wolf, "buff_shield(Clone)"));
			LeaveMap();
		}

		// The user's whole buff list replaces the old one, a buff's new value and time reach it, and
		// a buff's damage takes HP off its targets (never below 0).
		[Fact]
		public void TheUsersBuffListAndBuffDamageFollowTheServer()
		{
			EnterMap(2, 2);
			User me = BattleMgr.GetInstance().V_UserModel;
			me.F_AddBuff(new MU.Property.CBuffItem(2001));
			ResBuffsMessage all = new ResBuffsMessage();
			all.buff.Add(new BuffInfo { buffId = 81, modelId = 2002, remain = 20, overlay = 2 });
			Support.Deliver(all);
			Assert.Single(me.V_BuffList);
			Assert.Equal(81L, me.V_BuffList[0].V_ID);
			Assert.Equal(2, me.V_BuffList[0].V_OverLay);

			Support.Deliver(new ResBuffInfoMessage { buffId = 81, value = 9, remain = 5 });
			Assert.Equal(9, me.V_BuffList[0].V_Value);
			Assert.Equal(5, me.V_BuffList[0].V_RemainTime);

			Wolf(558, 3, 2);
			ResChangeHpByBuffMessage hurt = new ResChangeHpByBuffMessage { personId = ME, buffId = 2001 };
			hurt.infos.Add(new BuffAttackInfo { targetId = 558, damage = 120 });
			hurt.infos.Add(new BuffAttackInfo { targetId = ME, damage = 5000 });
			Support.Deliver(hurt);
			Assert.Equal(180L, BattleMgr.GetInstance().V_EntityModel.V_NearMonster[558].F_GetProperty(EM_Property.HP));
			Assert.Equal(0L, me.F_GetProperty(EM_Property.HP));
			// The user lives again: a dead user walks nowhere in the tests after.
			me.F_SetPropertyAndNotify(EM_Property.HP, 800);
			LeaveMap();
		}

		// Auto-fight on: the daily task is a kill task (q_task_type), so running it goes to its map
		// point rather than to an NPC and turns auto-fight on there, which starts its logic on the
		// user's view.
		[Fact]
		public void RunningTheDailyKillTaskTurnsAutoFightOn()
		{
			UserView user = EnterMap(2, 2);
			SceneMgr.GetInstance().F_SetCurrentMapId(MAP);
			ResTaskListMessage list = new ResTaskListMessage { ring = 1, currIndexInRing = 1, dailyTaskAcceptedCount = 1 };
			list.dailyTask.Add(new DailyTaskInfo { type = MU.Scence.Battle.Logic.TaskNetLogic.DailyType, taskModelId = 50001 });
			Support.Deliver(list);
			Assert.Equal(EM_DailyTaskType.KillMonster, TaskMgr.GetInstance().v_model.V_DailyTaskModel.V_TaskType);
			Assert.Null(user.GetComponent<AutoFightView>());

			Assert.True(TaskMgr.GetInstance().v_net.F_RunTask(EM_TaskPayType.DailyTask, 50001, true, true));
			Frames(2);
			Assert.True(BattleMgr.GetInstance().V_UserModel.V_AutoFightState);
			Assert.NotNull(user.GetComponent<AutoFightView>());
			TaskMgr.GetInstance().v_model.F_Clear();
			LeaveMap();
		}

		// Auto-fight attacks the nearest living monster with the default skill at the skill's pace
		// (one attack, then nothing while the skill cools down) and stops once the target is dead.
		[Fact]
		public void AutoFightAttacksAtTheSkillsPaceAndStopsWhenTheTargetDies()
		{
			UserView user = EnterMap(2, 2);
			Wolf(559, 3, 2);
			AutoFightView auto = user.V_AutoFightView;
			List<int> sent = Support.SentIds(() =>
			{
				auto.F_Step();
				auto.F_Step();
				auto.F_Step();
			});
			Assert.Single(sent.FindAll(i => i == 102201));
			Assert.Same(BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.F_GetMonsterById(559), auto.V_Target);

			Support.Deliver(Hit(559, 300));
			CoolDownMgr.GetInstance().Clear();
			Frames(12);
			sent = Support.SentIds(() => auto.F_Step());
			Assert.DoesNotContain(102201, sent);
			Assert.Null(auto.V_Target);
			LeaveMap();
		}

		// A skill is not used again while its cool-down or the user's attack still runs.
		[Fact]
		public void ASkillWaitsForItsCoolDownAndTheAttackInProgress()
		{
			UserView user = EnterMap(2, 2);
			user.F_EntitySelected(Wolf(560, 3, 2));
			Assert.True(SkillMgr.GetInstance().F_UserUseDefaultSkill());
			Assert.False(SkillMgr.GetInstance().F_UserUseDefaultSkill());
			CoolDownMgr.GetInstance().Clear();
			Assert.True(user.F_ChangeToAttack("attack1"));
			Assert.False(SkillMgr.GetInstance().F_UserUseDefaultSkill());
			user.F_ChangeToStand(string.Empty);
			Assert.True(SkillMgr.GetInstance().F_UserUseDefaultSkill());
			LeaveMap();
		}

		// The auto-fight tab's toggles refresh from the model when it opens: a setting shown again
		// sends nothing, a changed one goes out once (131201).
		[Fact]
		public void AnAutoFightSettingShownAgainSendsNothingAndAChangeSendsOnce()
		{
			UserView user = EnterMap(2, 2);
			MU.Scence.Battle.Model.AutoFightModel model = AutoFightMgr.GetInstance().V_Model;
			model.V_FightType = AUTOFIGHT_TYPE.TYPE_RANGE;
			AutoFightView auto = user.V_AutoFightView;
			List<int> sent = Support.SentIds(() =>
			{
				auto.F_UpdateAutoFightType(AUTOFIGHT_TYPE.TYPE_RANGE);
				auto.F_UpdatePickUpConfig(model.V_PickUpConfig.F_ToByte());
				auto.F_UpdateFunctionConfig(model.V_FunctionConfig.F_ToByte());
				auto.F_UpdateHPMPScale(model.V_HPScale, model.V_MPScale);
				auto.F_UpdateAutoFightType(AUTOFIGHT_TYPE.TYPE_POINT);
				auto.F_UpdateAutoFightType(AUTOFIGHT_TYPE.TYPE_POINT);
			});
			Assert.Single(sent.FindAll(i => i == 131201));
			Assert.Equal(AUTOFIGHT_TYPE.TYPE_POINT, model.V_FightType);
			model.V_FightType = AUTOFIGHT_TYPE.TYPE_RANGE;
			LeaveMap();
		}

		// A reminder toggle: the server's reminder settings (700050) fill the settings model and the
		// settings window lists them, and a click on a row's toggle sends its new state (720220 "id;0").
		[Fact]
		public void AReminderRowsToggleSendsItsNewState()
		{
			UserView user = EnterMap(2, 2);
			Support.LoadTables(Support.Shipped("q_systemsetting"), Support.Shipped("q_vip"));
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_InitConfigInfo();
			ResSystemSetMessage set = new ResSystemSetMessage { privateSet = 1, overdueTime = BattleMgr.V_ServerTime + 3600, shunDisturb = "22:00;07:30" };
			set.activity.Add(new Setting { type = 301, value = 1 });
			set.activity.Add(new Setting { type = 302, value = 0 });
			Support.Deliver(set);
			MU.Scence.Battle.Model.SystemSettingModel model = MU.Scence.Battle.SystemSettingMgr.GetInstance().V_Model;
			Assert.True(model.V_IsRemindOpen);
			Assert.False(model.V_TimeLost);
			Assert.False(model.F_GetRemindState(302));
			Assert.Equal("22:00;07:30", model.V_ShunDisturb);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinSystemSet);
			Frames(8);
			BaseWindow win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSystemSet);
			Assert.NotNull(win);
			WindowPagesTests.Tab(win, "Private");
			try
			{
				Transform row = win.transform.Find("m_TabBtnList/m_AllTabBtn/Private/TabPanelObj/m_Grid").GetChild(0);
				Assert.Equal("Boss Invasion", row.Find("m_Activity").GetComponent<UILabel>().text);
				ReqSaveSystemSetMessage sent = Support.Sent<ReqSaveSystemSetMessage>(720220, () =>
					UICamera.Notify(row.Find("m_UIToggle").gameObject, "OnClick", null));
				Assert.Equal(2, sent.type);
				Assert.Equal("301;0", sent.systemSet);
				Assert.False(model.F_GetRemindState(301));
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinSystemSet);
				LeaveMap();
			}
		}

		// The map's music: loading a map stops every sound, and the background music plays again.
		[Fact]
		public void LoadingTheMapPlaysTheBackgroundMusicAgain()
		{
			Support.LoadTables(
				new[] { "q_sound", "q_id:int\tq_path:str\tq_loop:int\tq_volume_acquiescent:int\tq_time:int\tq_replace_level:int\tq_limit:int\tq_thineffect:int\tq_volume:int",
					"11017\tmusic/lorencia\t1\t100\t0\t0\t0\t0\t0" },
				new[] { "q_map", MAP_HEADER, MAP + "\t0\t1600\t1\tPlains\t1\t0\t\t1\t1600\t0\tmap_plains\t0\t" },
				new[] { "q_systemsetting", "q_id:int\tq_name:str\tq_kind:int\tq_value:int\tq_on:int\tq_hot:int\tq_circle:str\tq_time:str",
					(int)EM_RoleSettingType.MusicOpen + "\tMusic\t3\t0\t1\t0\t\t", (int)EM_RoleSettingType.MusicVolume + "\tVolume\t3\t0\t100\t0\t\t" });
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			DBMgr.GetInstance().V_SoundConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SoundConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			Scene();
			GameObject root = new GameObject("MusicTestRoot");
			UnityEngine.Object.DontDestroyOnLoad(root);
			// A fresh sound manager: an earlier test's sound roots are gone with its scene.
			System.Reflection.FieldInfo instance = typeof(Core.Sound.SoundManager).GetField("_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
			instance.SetValue(null, null);
			try
			{
				Core.Sound.SoundManager.GetInstance().F_CreatSoundList(root.transform);
				Core.Sound.SoundManager.GetInstance().F_PlayBGM(11017);
				Frames(12);
				Core.Sound.SoundSource music = root.GetComponentInChildren<Core.Sound.SoundSource>();
				Assert.True(music.F_IsPlaying());
				music.F_Stop();

				BattleMgr.GetInstance().V_AllViewMgr.F_PreLoadMap(MAP);
				Frames(12);
				Assert.True(music.F_IsPlaying());
				Assert.Equal("lorencia", music.V_Clip.name);
			}
			finally
			{
				UnityEngine.Object.DestroyImmediate(root);
				instance.SetValue(null, null);
			}
		}

		// A plot after entering the map: the map's plot opens the plot window, its cut-scene played
		// out ends the plot, which is reported (700246) and closes the window.
		[Fact]
		public void TheMapsPlotPlaysAndItsEndIsReported()
		{
			EnterMap(2, 2, 9001);
			SceneMgr.GetInstance().F_ClearCurrentMapInfo();
			SceneMgr.GetInstance().F_SetCurrentMapId(MAP);
			BattleMgr.GetInstance().V_AllViewMgr.F_PreLoadMap(MAP);
			// The cut-scene's parts load on the loader's thread, after what earlier windows asked for.
			for (int i = 0; i < 200 && PlotManager.GetInstance().V_CurRoot == null; i++)
			{
				System.Threading.Thread.Sleep(10);
				Frames(1);
			}
			Assert.True(PlotManager.GetInstance().V_InPlot);
			Assert.NotNull(UIManager.GetInstance().F_GetWindowByType(EM_WinType.PlotMainUI));
			Assert.NotNull(PlotManager.GetInstance().V_CurRoot);

			// Its six seconds of game time (the engine's clock, sped up twenty times), played out.
			Time.timeScale = 20f;
			ReqPlotFinishMessage end;
			try
			{
				end = Support.Sent<ReqPlotFinishMessage>(700246, () =>
				{
					for (int i = 0; i < 100 && PlotManager.GetInstance().V_InPlot; i++)
					{
						System.Threading.Thread.Sleep(20);
						Frames(1);
					}
				});
			}
			finally
			{
				Time.timeScale = 1f;
			}
			Assert.Equal("9001", end.movieId);
			Frames(2);
			Assert.False(PlotManager.GetInstance().V_InPlot);
			Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.PlotMainUI));
			LeaveMap();
		}

		// The map's plot again once its cut-scene is loaded: the cut-scene comes at once, before the new scene
		// replaces the old one, and outlives that scene load, so the plot still plays out and is reported.
		[Fact]
		public void TheMapsPlotWithItsCutSceneLoadedOutlivesTheSceneLoad()
		{
			EnterMap(2, 2, 9001);
			Time.timeScale = 20f;
			try
			{
				for (int round = 0; round < 2; round++)
				{
					SceneMgr.GetInstance().F_ClearCurrentMapInfo();
					SceneMgr.GetInstance().F_SetCurrentMapId(MAP);
					BattleMgr.GetInstance().V_AllViewMgr.F_PreLoadMap(MAP);
					ReqPlotFinishMessage end = Support.Sent<ReqPlotFinishMessage>(700246, () =>
					{
						for (int i = 0; i < 300 && PlotManager.GetInstance().V_InPlot; i++)
						{
							System.Threading.Thread.Sleep(10);
							Frames(1);
						}
					});
					Assert.Equal("9001", end.movieId);
				}
			}
			finally
			{
				Time.timeScale = 1f;
				PlotManager.GetInstance().F_Skip();
				LeaveMap();
			}
		}

		// A share: the share button of an open window shoots the window and hands the picture to the
		// SDK's share (the file it names is written); the share buttons then cool down.
		[Fact]
		public void AShareButtonSavesTheWindowsPictureAndCoolsDown()
		{
			Scene();
			Frames(1);
			GameObject cam = new GameObject("UICamera");
			cam.AddComponent<Camera>();
			UIManager.GetInstance().M_UICameraGo = cam;
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinChatShare, false);
			Frames(8);
			Assert.NotNull(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinChatShare));
			GameObject go = new GameObject("m_ShareBtn");
			go.transform.parent = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinChatShare).transform;
			go.layer = LayerMask.NameToLayer("UI");
			try
			{
				MU.UI.Share.ShareButton share = go.AddComponent<MU.UI.Share.ShareButton>();
				typeof(MU.UI.Share.ShareButton).GetField("m_WinType", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(share, EM_WinType.WinChatShare);
				typeof(MU.UI.Share.ShareButton).GetField("m_BtnType", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(share, MU.Scence.Battle.Model.ShareButtonType.ST_Role);
				string file = MU.Tool.PathHelper.GetInstance().F_PathCombineRes("Share/ShareImage1.jpg");
				if (File.Exists(file))
				{
					File.Delete(file);
				}
				share.F_Share();
				Frames(3);
				Assert.True(File.Exists(file));
				Assert.Equal(LayerMask.NameToLayer("UI"), go.layer);
				Assert.True(CoolDownMgr.GetInstance().F_GetBtnGroupCDInfo(EM_BtnCDGroup.ShareCD).F_GetLastCDTime() > 0f);
			}
			finally
			{
				CoolDownMgr.GetInstance().Clear();
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinChatShare);
				UIManager.GetInstance().M_UICameraGo = null;
				UnityEngine.Object.DestroyImmediate(go);
				UnityEngine.Object.DestroyImmediate(cam);
				Frames(1);
			}
		}
	}
}
