using System;
using System.Collections.Generic;
using System.Threading;
using Core.Timer;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.CoolDown;
using MU.Skill;
using MU.UI.Skillbook;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// The battle jobs through the game's own classes: entering the map from the login
	/// reply, a path move, a skill on a monster in view, a learned skill, the auto-fight settings
	/// and the offline-hook report.
	/// </summary>
	[Collection("socket")]
	public class BattleJobTests
	{
		private const int MAP = 100001;
		private const long ME = 9001;

		private const string MAP_HEADER = "q_id:int\tq_is_compatible:int\tq_map_height:int\tq_map_min_level:int\tq_map_name:str\tq_map_pk:int\tq_map_plot:int\tq_map_prefabs:str\tq_map_ride:int\tq_map_width:int\tq_map_zones:int\tq_mapresid:str\tq_vip:int\tq_cost_gold:str";
		private const string MONSTER_HEADER = "q_id:int\tq_name:str\tq_monster_dropdesc:str\tq_isminimap:int\tq_monster_type:int\tq_evasive_style:int\tq_ai_level:int\tq_ai_condition:str\tq_gethit_type:int\tq_sculpt_resid:str\tq_sculpt_zoom:int\tq_head_resid:str\tq_tosay_timeinterval:int\tq_say_condition:str\tq_grade:int\tq_maxhp:long\tq_boss_blood:int\tq_maxmp:int\tq_maxsp:int\tq_attack:int\tq_element_defence_ice:int\tq_element_defence_bolt:int\tq_element_defence_bane:int\tq_ignore_damage:int\tq_equip_attack:int\tq_defense:int\tq_equip_defense:int\tq_crt:int\tq_dodge:int\tq_attack_speed:int\tq_speed:int\tq_luck:int\tq_variation:int\tq_eyeshot:int\tq_patrol:int\tq_patrol_time:int\tq_patrol_pro:int\tq_pursuit:int\tq_default_skill:str\tq_special_skill:int\tq_fixed_hurt:int\tq_fiexd_value:int\tq_carry_exp:long\tq_ranknum:int\tq_extra_ranknum:int\tq_isexclude:int\tq_intensify_prob:str\tq_addition_prob:str\tq_refreshtime:int\tq_revive_time:int\tq_script_id:int\tq_hit:int\tq_weight:int\tq_attack_sound:str\tq_sound:str\tq_die_sound:str\tq_fixed_add:int\tq_money_isexclude:int\tq_drop_isexclude:int\tq_hour:int\tq_max_num:int\tq_group_id:int\tq_isleader:int\tq_shield_exp:int\tq_back_distance:int\tq_back_time:int\tq_birth_sound:int\tq_birth_skill:int\tq_idle_time:int\tq_death_sound:int\tq_buff_resist:str\tq_personal_dropprob_control:int\tq_is_condition:int\tq_monster_area:int\tq_special_effect:int\tq_special_value:str\tq_purge_resistance:int\tq_speak:int\tq_hp_warning:int\tq_drop_limit:int\tq_tx_proportion:int\tq_boss_tired:int\tq_goback:int\tq_rage:int\tq_damage_ranking:str\tq_activities:int\tq_camp:int\tq_belmeza_1:int\tq_belmeza_2:int\tq_belmeza_3:int\tq_def_1:int\tq_def_2:int\tq_def_3:int\tq_special:int\tq_honorPoint:int";
		private const string SKILL_HEADER = "q_skillID_q_grade:str\tq_skillID:int\tq_study_needgrade:int\tq_skill_change:int\tq_skillName:str\tq_desc:str\tq_tips:str\tq_pointtype:int\tq_skill_user:int\tq_trigger_type:int\tq_range_limit:int\tq_target:int\tq_area_shape:int\tq_area_target:int\tq_area_length:int\tq_area_width:int\tq_sector_start:int\tq_sector_radius:int\tq_circular_radius:int\tq_target_max:int\tq_shortcut:int\tq_default_enable:int\tq_cd:int\tq_public_cd:int\tq_public_cd_level:int\tq_trigger_figth_hurt:int\tq_need_mp:int\tq_skill_attack:int\tq_attack_addition:int\tq_passive_buff:str\tq_attack_id:str\tq_keyframe:int\tq_keyframe_start:int\tq_keyframe_end:int\tq_delay_time:int\tq_use_effect:str\tq_use_effect_target:int\tq_use_effect_hit:int\tq_use_effect_start_time:int\tq_use_effect_time:int\tq_connect_effect:str\tq_connect_effect_start_time:int\tq_connect_effect_time:int\tq_trajectory_effect:str\tq_trajectory_speed:str\tq_trajectory_effect_dir:str\tq_trajectory_effect_time:str\tq_fly_Penetrate:int\tq_range_length:str\tq_hit_effect:str\tq_hit_effect_is_world:int\tq_hit_effect_target:int\tq_hit_effect_start_time:int\tq_hit_effect_time:int\tq_ground_effect:str\tq_ground_effect_start_time:int\tq_ground_effect_time:int\tq_hit_ground_effect:str\tq_hit_ground_effect_num:int\tq_hit_ground_effect_start_time:int\tq_hit_ground_effect_time:int\tq_skill_shape:int\tq_num_act:int\tq_blood_num:str\tq_blood_num_time:str\tq_use_sound:str\tq_use_voice:str\tq_hit_sound:str\tq_skill_type:int\tq_skill_key:str\tq_is_combo:int\tq_hurttype:int\tq_job_client:str\tq_ui_visible:int\tq_first_group:str\tq_second_group:str\tq_whirlwind_dead:int\tq_hit_shadow:int\tq_shake_iskill:str\tq_shake_common:str\tq_shake_timer:str\tq_auto_brief_skill_type:int\tq_icon_round:str\tq_is_warning:str\tq_index:int\tq_purification:int\tq_source:str\tq_cd_effect:int\tq_sszw:int\tq_limit:str\tq_death_effect:str\tq_cut:int\tq_anger:int\tq_related_skill:str";

		/// <summary>A row of a table in pHeader's column order: the named cells set, the rest empty.</summary>
		private static string Row(string pHeader, params (string column, object value)[] pCells)
		{
			string[] columns = pHeader.Split('\t');
			string[] row = new string[columns.Length];
			for (int c = 0; c < columns.Length; c++)
			{
				string col = columns[c].Substring(0, columns[c].IndexOf(':'));
				row[c] = "";
				foreach ((string column, object value) cell in pCells)
				{
					if (cell.column == col)
					{
						row[c] = cell.value.ToString();
					}
				}
			}
			return string.Join("\t", row);
		}

		/// <summary>
		/// Map 100001 (1600 x 1600 pixels), monster 3001, the skill 1001 at levels 1 and 2 (reach 3
		/// cells), the skill 1002 (reach 1 cell, 60 s cool-down), and global 505 (the user's motor
		/// reads it when made).
		/// </summary>
		private static void BattleTables()
		{
			LoadTables(
				new[] { "q_map", MAP_HEADER, Row(MAP_HEADER, ("q_id", MAP), ("q_map_name", "Plains"), ("q_mapresid", "map_plains"),
					("q_map_width", 1600), ("q_map_height", 1600), ("q_map_pk", 1), ("q_map_ride", 1)) },
				new[] { "q_monster", MONSTER_HEADER, Row(MONSTER_HEADER, ("q_id", 3001), ("q_name", "Wolf"), ("q_monster_type", 1), ("q_sculpt_resid", "wolf")) },
				new[] { "q_skill_model", SKILL_HEADER,
					Row(SKILL_HEADER, ("q_skillID_q_grade", "1001_1"), ("q_skillID", 1001), ("q_skillName", "Slash"), ("q_attack_id", "attack1"), ("q_skill_type", 1), ("q_range_limit", 3), ("q_shortcut", 1)),
					Row(SKILL_HEADER, ("q_skillID_q_grade", "1001_2"), ("q_skillID", 1001), ("q_skillName", "Slash"), ("q_attack_id", "attack1"), ("q_skill_type", 1), ("q_range_limit", 3), ("q_shortcut", 1)),
					Row(SKILL_HEADER, ("q_skillID_q_grade", "1002_1"), ("q_skillID", 1002), ("q_skillName", "Cyclone"), ("q_attack_id", "attack2"), ("q_skill_type", 1), ("q_range_limit", 1), ("q_cd", 60000), ("q_shortcut", 1)) },
				new[] { "q_global", "q_id:int\tq_int_value:int\tq_string_value:str", "375\t50\t", "505\t10\t", "893\t100\t" },
				new[] { "q_crossworld_global", "q_id:int\tq_int_value:int\tq_string_value:str", "90\t0\t" });
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CrossServerConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
		}

		/// <summary>
		/// The scene GameEnter builds (kept across map loads): the entity views and the UI root.
		/// Timers left by earlier tests (the relink their closed connections queued) are dropped.
		/// </summary>
		private static void Scene()
		{
			TimerHeap.F_Clear();
			Support.Scene();
			UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("GameEnter"));
		}

		/// <summary>Frames of the game loop as GameEnter runs it, each 100 ms later on the timer heap.</summary>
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

		private static PlayerAttributeItem Attr(EM_Property pType, int pValue)
		{
			return new PlayerAttributeItem { type = (int)pType, value = pValue };
		}

		/// <summary>The user's own info and the map entered at pixel (pX, pY).</summary>
		private static void EnterMapAt(int pX, int pY)
		{
			Scene();
			ResMyPlayerInfoMessage info = new ResMyPlayerInfoMessage { personId = ME, name = "knight", level = 45 };
			info.attributes.Add(Attr(EM_Property.MAXHP, 1000));
			info.attributes.Add(Attr(EM_Property.HP, 800));
			Deliver(info);
			Deliver(new ResEnterMapMessage { line = 2, pos = new Position { x = pX, y = pY } });
		}

		// Enter the map: the role chosen on the login connection, the login reply loads the map,
		// the load is reported (100204), and the user's name, level and HP reach the user model the
		// main UI reads.
		[Fact]
		public void LoginReplyLoadsTheMapAndTheUserStandsOnIt()
		{
			Scene();
			BattleTables();
			SceneMgr.GetInstance().F_ClearCurrentMapInfo();    // a login comes from no map (the same map again loads nothing)
			ReqLoadFinishMessage load = Sent<ReqLoadFinishMessage>(100204, () =>
			{
				MU.Scence.GameSelCharacter.SelCharacterMgr.GetInstance().V_SelNetLogic.F_SelectChooseCharacter(ME);
				Deliver(new ResLoginSuccessMessage { mapId = MAP, serverId = 1 });
				Frames(20);
			}, true);
			Assert.Equal((byte)EM_LoadMapType.Normal, load.type);
			Assert.Equal(MAP, SceneMgr.GetInstance().V_CurrentMapId);
			Assert.Equal(MAP, BattleMgr.GetInstance().V_AllViewMgr.V_LoadedMapId);

			EnterMapAt(5 * EntityPos.V_GRID_PIXEL_LEN, 7 * EntityPos.V_GRID_PIXEL_LEN);
			Deliver(new ResHpChangeMessage { personId = ME, currentHp = 650 });

			User user = BattleMgr.GetInstance().V_UserModel;
			Assert.Equal("knight", user.V_Name);
			Assert.Equal(45, user.V_Level);
			Assert.Equal(650L, user.F_GetProperty(EM_Property.HP));
			Assert.Equal(1000L, user.F_GetProperty(EM_Property.MAXHP));
			Assert.Equal(new Vector2(5, 7), user.V_GridPosition);
			UserView view = BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
			Assert.NotNull(view);
			Assert.Equal(ME, view.F_GetId());
			Assert.Equal(new Vector2(5, 7), view.V_EntityPos.V_Grid);
		}

		// Move: a path target is walked over the map's grid and the path goes to the server.
		[Fact]
		public void PathTargetSendsTheGridPathToTheServer()
		{
			Scene();
			BattleTables();
			BattleMgr.GetInstance().V_AllViewMgr.F_PreLoadMap(MAP);
			Frames(2);
			EnterMapAt(2 * EntityPos.V_GRID_PIXEL_LEN, 2 * EntityPos.V_GRID_PIXEL_LEN);
			Frames(1);
			UserView view = BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
			// A wall across column 5 but for row 0: the path has to go round it.
			for (int y = 1; y < 10; y++)
			{
				BattleMgr.GetInstance().V_AllViewMgr.F_SetCellWalkable(new Vector2(5, y), false);
			}

			ReqRunningMessage run = Sent<ReqRunningMessage>(101201, () =>
			{
				view.F_AddPathTarget(EntityPos.F_Grid2World(new Vector2(8, 2)));
				Frames(3);
			});
			Assert.Equal(2 * EntityPos.V_GRID_PIXEL_LEN, run.position.x);
			List<Vector2> cells = UtilPathFind.F_UnZipGridPath(new Vector2(2, 2), run.positions);
			Assert.Equal(new Vector2(8, 2), cells[cells.Count - 1]);
			Assert.Contains(new Vector2(5, 0), cells);
			Assert.DoesNotContain(cells, c => c.x == 5 && c.y > 0);
		}

		// Fight: a monster comes into view, a skill is used on it, the attack goes out and the
		// server's HP result reaches the monster; its death (114108) leaves it at 0 HP out of view,
		// its view among the dead (F_OnMonsterDeadWorld's DeadMonster).
		[Fact]
		public void SkillOnAMonsterInViewSendsTheAttackAndTheResultSetsItsHp()
		{
			Scene();
			BattleTables();
			EnterMapAt(4 * EntityPos.V_GRID_PIXEL_LEN, 4 * EntityPos.V_GRID_PIXEL_LEN);
			MonsterInfo wolf = new MonsterInfo { monsterId = 555, monsterModelId = 3001, level = 10, hp = 300, maxHp = 300,
				x = 6 * EntityPos.V_GRID_PIXEL_LEN, y = 4 * EntityPos.V_GRID_PIXEL_LEN };
			Deliver(new ResMonsterReviveMessage { monster = wolf });
			MonsterView target = BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.F_GetMonsterById(555);
			Assert.NotNull(target);
			Deliver(new SkillInfosMessage());
			Deliver(new SkillAddMessage { skill = new SkillInfo { skillId = 1, skillModelId = 1001, skillLevel = 1 } });
			UserView user = BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
			user.F_EntitySelected(target);

			ReqAttackMonsterMessage attack = Sent<ReqAttackMonsterMessage>(102201, () =>
				Assert.True(SkillMgr.GetInstance().F_UserUseSkill(SkillMgr.GetInstance().V_SkillModel.F_GetSkillItem(1001).V_SkillModelCfg)));
			Assert.Equal(1001, attack.fightType);
			Assert.Equal(555L, attack.fightTarget);
			Assert.Equal(6 * EntityPos.V_GRID_PIXEL_LEN, attack.x);

			Deliver(new ResHpChangeMessage { personId = 555, currentHp = 120 });
			Monster model = BattleMgr.GetInstance().V_EntityModel.V_NearMonster[555];
			Assert.Equal(120L, model.F_GetProperty(EM_Property.HP));
			Assert.Same(model, target.F_GetEntityModel());
			Frames(1);
			Deliver(new ResMonsterDieMessage { monsterId = 555, die = 1, killer = ME });
			Assert.Equal(0L, model.F_GetProperty(EM_Property.HP));
			Assert.False(BattleMgr.GetInstance().V_EntityModel.V_NearMonster.ContainsKey(555));
			Assert.Same(target, BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.F_GetDeadMonsterById(555));
			// The user's view goes with the map (still in its attack, it would walk nowhere in the tests after).
			LeaveMap();
		}

		// Skills: the study request goes out and the server's added skill is kept, flagged new.
		[Fact]
		public void StudiedSkillIsSentAndTheAddedSkillIsKeptAsNew()
		{
			BattleTables();
			SkillModel model = SkillMgr.GetInstance().V_SkillModel;
			Deliver(new SkillInfosMessage());
			ReqStudySkillMessage req = Sent<ReqStudySkillMessage>(107202, () =>
				SkillMgr.GetInstance().V_SkillLogic.F_ReqStudySkill((int)EM_SkillType.ActiveSkill, 1001, 0));
			Assert.Equal(1001, req.skillModelId);

			Deliver(new SkillAddMessage { skill = new SkillInfo { skillId = 7, skillModelId = 1001, skillLevel = 2 } });
			Assert.Equal(2, model.F_GetSkillItem(1001).V_Level);
			Assert.Equal("Slash", model.F_GetSkillItem(1001).V_SkillModelCfg.q_skillName);
			Assert.Contains(1001, model.V_NewSkills);
		}

		// Auto-fight: a settings change goes to the server (131201) and the server's settings
		// (131101) come back into the model.
		[Fact]
		public void AutoFightTypeChangeIsSentAndTheServersSettingsAreKept()
		{
			BattleTables();
			EnterMapAt(320, 320);
			AutoFightView auto = BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_AutoFightView;
			ReqPlugSetInfoMessage req = Sent<ReqPlugSetInfoMessage>(131201, () => auto.F_UpdateAutoFightType(AUTOFIGHT_TYPE.TYPE_POINT));
			Assert.Equal((byte)AUTOFIGHT_TYPE.TYPE_POINT, req.plugsetinfo.type);

			ResPlugSetInfoMessage res = new ResPlugSetInfoMessage();
			res.plugsetinfo = new PlugSetInfo { type = (byte)AUTOFIGHT_TYPE.TYPE_RANGE, hpper = 40, mpper = 30 };
			Deliver(res);
			Assert.Equal(AUTOFIGHT_TYPE.TYPE_RANGE, AutoFightMgr.GetInstance().V_Model.V_FightType);
			Assert.Equal(40, AutoFightMgr.GetInstance().V_Model.V_HPScale);
		}

		// Offline hook: the offline report is kept and opens its window once the map is loaded.
		[Fact]
		public void OfflineReportOpensItsWindowAfterTheMapLoads()
		{
			Scene();
			ResOfflineLurceMessage msg = new ResOfflineLurceMessage { usableTime = 3600, activeTime = 1800, exp = 123456, startlevel = 40, endLevel = 42 };
			Deliver(msg);
			Assert.Equal(5400, BattleMgr.GetInstance().V_OffLineNetLogic.V_OffLineGetInfo.V_LeftOffLineTime);

			// A plot an earlier test's map left pending is not this map's.
			MU.Scence.Plot.PlotManager.GetInstance().V_PlotConfig.F_Clear();
			EventMgr.GetInstance().RaiseEvent(EM_EventType.MapAllLoadingFinish.ToString(), new object[] { MAP });
			Frames(15);
			MU.UI.WinOffLineCount win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.OffLineInfo) as MU.UI.WinOffLineCount;
			Assert.NotNull(win);
			Assert.Equal("123456", win.transform.Find("m_ExpLabel").GetComponent<UILabel>().text);
			Assert.Equal("40 → 42", win.transform.Find("m_LevelLabel").GetComponent<UILabel>().text);
			Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.OffLineInfo);
			Frames(2);
		}

		/// <summary>A monster of model 3001 (300 HP) coming into view at grid (pX, pY).</summary>
		private static MonsterView MonsterAt(long pId, int pX, int pY)
		{
			Deliver(new ResMonsterReviveMessage { monster = new MonsterInfo { monsterId = pId, monsterModelId = 3001, level = 10, hp = 300, maxHp = 300,
				x = pX * EntityPos.V_GRID_PIXEL_LEN, y = pY * EntityPos.V_GRID_PIXEL_LEN } });
			return BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.F_GetMonsterById(pId);
		}

		/// <summary>The map left (no entity in view, no cool-down running) and entered again at grid (pX, pY).</summary>
		private static UserView FreshMapAt(int pX, int pY)
		{
			Scene();
			BattleTables();
			BattleMgr.GetInstance().F_ChangeMapCleanRes(true);
			CoolDownMgr.GetInstance().Clear();
			BattleMgr.GetInstance().V_AllViewMgr.F_PreLoadMap(MAP);
			Frames(2);
			EnterMapAt(pX * EntityPos.V_GRID_PIXEL_LEN, pY * EntityPos.V_GRID_PIXEL_LEN);
			Frames(1);
			return BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
		}

		/// <summary>The map is left: no entity in view and no cool-down for the tests after.</summary>
		private static void LeaveMap()
		{
			BattleMgr.GetInstance().F_ChangeMapCleanRes(true);
			CoolDownMgr.GetInstance().Clear();
			Frames(1);
		}

		/// <summary>A skill button of the main UI's skill bar, with its widgets.</summary>
		private static GodBtnView SkillButton()
		{
			GameObject go = new GameObject("m_NormalSkill");
			GodBtnView btn = go.AddComponent<GodBtnView>();
			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			typeof(GodBtnView).GetField("m_Icon", flags).SetValue(btn, new GameObject("m_Icon").AddComponent<UISprite>());
			typeof(GodBtnView).GetField("m_CoolDownMark", flags).SetValue(btn, new GameObject("m_CoolDownMark").AddComponent<UISprite>());
			typeof(GodBtnView).GetField("m_CoolDownTimeLab", flags).SetValue(btn, new GameObject("m_CoolDownTimeLab").AddComponent<UILabel>());
			typeof(GodBtnView).GetField("m_SkillBtn", flags).SetValue(btn, go.AddComponent<UIButton>());
			return btn;
		}

		// Move and fight from the skill button: with no target, a tap on the skill button picks
		// the nearest monster in view; out of the skill's reach the user walks up to it (the path
		// goes to the server) and the attack goes out on arrival.
		[Fact]
		public void SkillButtonWalksToTheNearestMonsterAndAttacksOnArrival()
		{
			UserView user = FreshMapAt(2, 2);
			MonsterView far = MonsterAt(560, 20, 2);
			MonsterView near = MonsterAt(561, 8, 2);
			Deliver(new SkillInfosMessage { defaultSkill = 1002, skills = { new SkillInfo { skillId = 3, skillModelId = 1002, skillLevel = 1 } } });
			GodBtnView btn = SkillButton();
			btn.F_Refresh(SkillMgr.GetInstance().V_SkillModel.V_DefaultSkill, EM_SkillBtnType.NormalSkill);

			ReqAttackMonsterMessage attack = Sent<ReqAttackMonsterMessage>(102201, () =>
			{
				UICamera.Notify(btn.gameObject, "OnPress", true);
				UICamera.Notify(btn.gameObject, "OnPress", false);
				Assert.Same(near, user.V_SelectView);
				Assert.True(user.V_RunToUseSkill);
				DateTime end = DateTime.Now.AddSeconds(15);
				while (user.V_RunToUseSkill && DateTime.Now < end)
				{
					Frames(1);
					Thread.Sleep(10);
				}
			});
			Assert.Equal(561L, attack.fightTarget);
			Assert.Equal(1002, attack.fightType);
			Assert.True(Vector2.Distance(user.V_EntityPos.V_Grid, near.V_EntityPos.V_Grid) <= 1f);
			Assert.NotSame(far, user.V_SelectView);
			UnityEngine.Object.Destroy(btn.gameObject);
			LeaveMap();
		}

		// Attack results (102xxx): the damage comes off the target's HP, a miss leaves it, a
		// kill (in the user's result or another's fight broadcast) drops it to 0.
		[Fact]
		public void AttackResultsTakeTheDamageOffTheTargetsHp()
		{
			FreshMapAt(4, 4);
			MonsterAt(570, 6, 4);
			MonsterAt(571, 6, 5);
			MonsterAt(572, 6, 6);
			MonsterAt(573, 6, 7);
			ResAttackResultByOneselfMessage mine = new ResAttackResultByOneselfMessage { skillModelId = 1001 };
			mine.states.Add(new AttackInfo { targetId = 570, damage = 180 });
			mine.states.Add(new AttackInfo { targetId = 571, damage = 180, fightResult = (byte)EM_SkillFightResult.Miss });
			mine.states.Add(new AttackInfo { targetId = 572, damage = 10, die = 1 });
			mine.states.Add(new AttackInfo { targetId = 573, damage = 500 });
			Deliver(mine);
			Dictionary<long, Monster> near = BattleMgr.GetInstance().V_EntityModel.V_NearMonster;
			Assert.Equal(120L, near[570].F_GetProperty(EM_Property.HP));
			Assert.Equal(300L, near[571].F_GetProperty(EM_Property.HP));
			Assert.Equal(0L, near[572].F_GetProperty(EM_Property.HP));
			Assert.Equal(0L, near[573].F_GetProperty(EM_Property.HP));

			Deliver(new ResAttackResultMessage { state = new AttackResultInfo { targetId = 570, damage = 20 } });
			Assert.Equal(100L, near[570].F_GetProperty(EM_Property.HP));
			ResFightBroadcastMessage other = new ResFightBroadcastMessage { personId = 777, skillModelId = 1001 };
			other.targets.Add(new FightBroadInfo { targetId = 571, die = 1 });
			Deliver(other);
			Assert.Equal(0L, near[571].F_GetProperty(EM_Property.HP));
			LeaveMap();
		}

		// Skill book: a skill chosen in the skill book and placed on a grid of the skill bar
		// goes to the server (108201); the server's ShortCutAdd puts it on that grid.
		[Fact]
		public void SkillBookPutsTheChosenSkillOnTheSkillBar()
		{
			BattleTables();
			Deliver(new SkillInfosMessage { defaultSkill = 1001, skills = {
				new SkillInfo { skillId = 1, skillModelId = 1001, skillLevel = 1 },
				new SkillInfo { skillId = 3, skillModelId = 1002, skillLevel = 1 } } });
			GameObject go = new GameObject("PanelSkillChange");
			go.SetActive(false);
			PanelSkillChange panel = go.AddComponent<PanelSkillChange>();
			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			typeof(PanelSkillChange).GetField("m_TipSpr", flags).SetValue(panel, new GameObject("m_TipSpr").AddComponent<UISprite>());

			AddShortCutMessage req = Sent<AddShortCutMessage>(108201, () =>
			{
				panel.F_SetSelectSkillId(1002);
				panel.F_SetSelectItem(3);
			});
			Assert.Equal(3, req.shortcutGrid);
			Assert.Equal(1002, req.shortcutSourceModel);
			Assert.Equal(3L, req.shortcutSource);

			Deliver(new ShortCutAddMessage { shortcut = new ShortCutInfo { shortcutType = SkillModel.V_SHORTCUT_TYPE_SKILL, shortcutGrid = 3, shortcutSourceModel = 1002 } });
			Assert.Equal(1002, SkillMgr.GetInstance().V_SkillModel.F_GetShortCutSkill(3));
			UnityEngine.Object.Destroy(go);
		}

		// Edge arrows of units off screen (EnemySign, under a UI root of a 1080-pixel design height on
		// the 1280 x 720 screen): a unit left of the screen at about the user's height gets its arrow
		// on the left edge at its own height, and one below the screen on the right gets it on the right.
		[Fact]
		public void EdgeArrowsSitOnTheSideOfTheirUnit()
		{
			FreshMapAt(30, 30);
			MonsterView left = MonsterAt(580, 0, 31);
			MonsterView below = MonsterAt(581, 42, 16);
			GameObject uiCamera = new GameObject("UI2DCamera");
			Camera cam = uiCamera.AddComponent<Camera>();
			cam.orthographic = true;
			cam.orthographicSize = 1f;
			GameObject root = new GameObject("UIRoot");
			root.transform.localScale = Vector3.one * (2f / 1080f);
			GameObject go = new GameObject("EnemySign");
			go.transform.parent = root.transform;
			go.transform.localScale = Vector3.one;
			EnemySign sign = go.AddComponent<EnemySign>();
			GameObject arrow = new GameObject("arrow");
			typeof(EnemySign).GetField("effect", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(sign, arrow);
			sign.AddEnemyInScreen(left, 580);
			sign.AddEnemyInScreen(below, 581);
			Frames(2);
			sign.UpdateEnemyInScreen();

			Vector3 leftArrow = sign.m_listEnemyScreenObj[0].transform.localPosition;
			Vector3 belowArrow = sign.m_listEnemyScreenObj[1].transform.localPosition;
			Assert.Equal(-Screen.width / 4f, leftArrow.x);
			Assert.True(leftArrow.y > 0f);
			Assert.Equal(Screen.width / 4f, belowArrow.x);
			Assert.Equal(-Screen.height / 4f, belowArrow.y);
			UnityEngine.Object.Destroy(root);
			UnityEngine.Object.Destroy(uiCamera);
			UnityEngine.Object.Destroy(arrow);
			LeaveMap();
		}

		// Edge arrows on a guild battlefield: of three tracked monsters the middle one dies and its
		// view goes (no leave event for it), then the last one leaves; the first keeps its arrow,
		// and the other two arrows go.
		[Fact]
		public void ArrowsOfAGoneUnitAndOfALeavingUnitGoTogether()
		{
			FreshMapAt(30, 30);
			MonsterAt(580, 0, 31);
			MonsterAt(581, 42, 16);
			MonsterAt(582, 0, 10);
			GameObject uiCamera = new GameObject("UI2DCamera");
			uiCamera.AddComponent<Camera>().orthographic = true;
			GameObject go = new GameObject("EnemySign");
			EnemySign sign = go.AddComponent<EnemySign>();
			GameObject arrow = new GameObject("arrow");
			typeof(EnemySign).GetField("effect", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(sign, arrow);
			DungeonMgr.GetInstance().V_Model.V_CurDungeonType = EM_DungeonType.GuildBattleField;
			try
			{
				Frames(1);
				EventMgr.GetInstance().RaiseEvent(EM_EventType.EnemyAppear.ToString(), 580L, true);
				EventMgr.GetInstance().RaiseEvent(EM_EventType.EnemyAppear.ToString(), 581L, true);
				EventMgr.GetInstance().RaiseEvent(EM_EventType.EnemyAppear.ToString(), 582L, true);
				Deliver(new ResMonsterDieMessage { monsterId = 581, die = 1, killer = ME });
				BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.F_DelDeadMonster(581);
				Frames(1);
				EventMgr.GetInstance().RaiseEvent(EM_EventType.EnemyAppear.ToString(), 582L, false);

				Assert.Equal(new[] { "580" }, sign.m_listEnemyScreenObj.ConvertAll(a => a.name));
				Assert.Equal(new[] { "580" }, sign.m_listEnemyObj.ConvertAll(u => u.name));
			}
			finally
			{
				DungeonMgr.GetInstance().V_Model.V_CurDungeonType = EM_DungeonType.None;
				UnityEngine.Object.Destroy(go);
				UnityEngine.Object.Destroy(uiCamera);
				UnityEngine.Object.Destroy(arrow);
				LeaveMap();
			}
		}

		// Skill book, passive page: entries sharing a second group show one of them; with the group's skill (Iron
		// Will) owned, the highest step (Guard II over Guard I), and without it the lowest (Focus I over Focus II).
		[Fact]
		public void PassivePageShowsOneStepOfEachSecondGroup()
		{
			LoadTables(new[] { "q_skill_model", SKILL_HEADER,
				Row(SKILL_HEADER, ("q_skillID_q_grade", "5000_1"), ("q_skillID", 5000), ("q_skillName", "Iron Will"), ("q_trigger_type", 1), ("q_job_client", "1"), ("q_ui_visible", 1), ("q_index", 1)),
				Row(SKILL_HEADER, ("q_skillID_q_grade", "5101_1"), ("q_skillID", 5101), ("q_skillName", "Guard I"), ("q_trigger_type", 1), ("q_job_client", "1"), ("q_ui_visible", 1), ("q_first_group", "51_1"), ("q_second_group", "5000_1"), ("q_index", 2)),
				Row(SKILL_HEADER, ("q_skillID_q_grade", "5201_1"), ("q_skillID", 5201), ("q_skillName", "Guard II"), ("q_trigger_type", 1), ("q_job_client", "1"), ("q_ui_visible", 1), ("q_first_group", "52_1"), ("q_second_group", "5000_2"), ("q_index", 3)),
				Row(SKILL_HEADER, ("q_skillID_q_grade", "6101_1"), ("q_skillID", 6101), ("q_skillName", "Focus II"), ("q_trigger_type", 1), ("q_job_client", "1"), ("q_ui_visible", 1), ("q_first_group", "61_1"), ("q_second_group", "6000_2"), ("q_index", 4)),
				Row(SKILL_HEADER, ("q_skillID_q_grade", "6201_1"), ("q_skillID", 6201), ("q_skillName", "Focus I"), ("q_trigger_type", 1), ("q_job_client", "1"), ("q_ui_visible", 1), ("q_first_group", "62_1"), ("q_second_group", "6000_1"), ("q_index", 5)) });
			DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = ME, name = "knight", level = 45, job = 1 });
			Deliver(new SkillInfosMessage { skills = { new SkillInfo { skillId = 1, skillModelId = 5000, skillLevel = 1 } } });
			Core.Panel.BaseWindow book = Open<Core.Panel.BaseWindow>(EM_WinType.WinSkillbook);
			try
			{
				Until(() => book.V_IsEffectFinish);
				Click(book, "m_TabBtnList/m_AllTabBtn/Passive/TabBtn");
				Frames(2);
				List<string> names = new List<string>();
				foreach (SkillbookItemView item in book.transform.Find("m_TabBtnList/m_AllTabBtn/Passive/TabPanelObj").GetComponentsInChildren<SkillbookItemView>())
				{
					names.Add(Text(item, "m_NameLabel"));
				}
				Assert.Equal(new[] { "Iron Will", "Guard II", "Focus I" }, names);
			}
			finally
			{
				Close(EM_WinType.WinSkillbook);
				Deliver(new SkillInfosMessage());
				BattleTables();
			}
		}
	}
}
