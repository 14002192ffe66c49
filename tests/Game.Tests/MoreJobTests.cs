/*
 * Each test plays one server reply through Deliver, usually after LoadTables has supplied config
 * rows and the matching DBMgr config DBs have been re-initialised. It then checks what the player
 * would get: a window fetched from UIManager, a model's state, or a sound source under a root
 * object. The tests share singletons such as UIManager, DBMgr, BattleMgr, SoundManager and the
 * promotion and activity models. Each test therefore closes its window, clears its map views, or
 * removes its event handler before it ends. The "socket" collection runs these tests one at a
 * time, together with the network tests.
 */
using System.Collections.Generic;
using Core.Panel;
using Core.Sound;
using MU.Base.Eudemon;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Scence.Battle.Model;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// More jobs (dungeons, arena, festival games, eudemon, promotion, sound, share):
	/// the server's reply delivered as ByteSocket delivers it into the owners F_InitScenceMgr creates,
	/// and what the player then sees (a window through UIManager, the model a panel shows, a sound playing).
	/// </summary>
	[Collection("socket")]
	public class MoreJobTests
	{
		/// <summary>
		/// Runs 12 frames first because the window is looked up only after the frames run, then
		/// casts it to T. The test fails here if no window of that type is registered or the window
		/// is not a T.
		/// </summary>
		private static T Shown<T>(EM_WinType type) where T : BaseWindow
		{
			Frames(12);
			T win = UIManager.GetInstance().F_GetWindowByType(type) as T;
			Assert.NotNull(win);
			return win;
		}

		/// <summary>
		/// Looks up a child by its path under the window and returns its UILabel text. A wrong path
		/// gives a null transform, so the test fails with a NullReferenceException rather than an
		/// assertion.
		/// </summary>
		private static string Text(Component win, string field)
		{
			return win.transform.Find(field).GetComponent<UILabel>().text;
		}

		/// <summary>
		/// Tab-separated column names and types for q_dungeon_base. The row below fills only its
		/// first 21 columns: q_level_min is 50 (the "50" entry level) and q_manual_num is 5 (the
		/// "/5" in the attempts label).
		/// </summary>
		private const string DUNGEON_HEADER = "q_dungeonid:int\tq_name:str\tq_type:int\tq_group:int\tq_map_id:int\tq_level_min:int\tq_level_max:int\tq_addit_condition:str\tq_alive_time:int\tq_complete:str\tq_complete_describe:str\tq_complete_target:str\tq_desc:str\tq_encourage:int\tq_encourage_num:str\tq_evaluate:str\tq_evaluate_desc:str\tq_finish_countdown:int\tq_manual_num:int\tq_need_item:str\tq_open_time:str\tq_raid_condition:str\tq_raid_level:int\tq_reward_show:str\tq_start_countdown:int\tq_team_type:int\tq_vip:int";

		// Dungeons: the twilight temple's win opens its result window with the time and exp won.
		[Fact]
		public void TempleWinOpensTheResultWindowWithTheExpWon()
		{
			EnterAs(9101);
			Deliver(new ResTempleWinMessage { useSecondTime = 125, exp = 250000 });

			WinTwillightTempleDone win = Shown<WinTwillightTempleDone>(EM_WinType.WinTwillightTempleDone);
			// 250000 exp is shown in units of 万 (ten thousand): 250000 / 10000 = 25.
			Assert.Equal("25万", Text(win, "m_ExpLabel"));
			// Only the first character of the label is checked, so the exact time format is left
			// open.
			Assert.StartsWith("2", Text(win, "m_TimeLabel"));
			Assert.True(win.transform.Find("m_SuccessGo").gameObject.activeSelf);
			Assert.False(win.transform.Find("m_FailGo").gameObject.activeSelf);
			// Closes the window and runs two frames before the test ends, because the UIManager
			// singleton is shared with later tests.
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinTwillightTempleDone);
			Frames(2);
		}

		// Arena: the panel reply opens WinArena with the arena dungeon, attempts, own rank and the top list.
		[Fact]
		public void ArenaPanelReplyOpensTheArenaWindowWithRankAndAttempts()
		{
			// Links the window to its dungeon: global 200201 holds 9001, active event 9001's
			// q_dungeon_id is 7001, and dungeon 7001 supplies the name "Hall of Images" and entry
			// level 50.
			LoadTables(new[] { "q_global", "q_id:int\tq_int_value:int\tq_string_value:str", "893\t100\t", "200201\t9001\t" },
				new[] { "q_active_event", "q_id:int\tq_value:int\tq_name:str\tq_type:int\tq_type_addition:str\tq_refresh:int\tq_desc:str\tq_group:int\tq_dungeon_id:int\tq_activity_id:int\tq_index:int\tq_score_type:int\tq_score:int\tq_totle_score:int\tq_function_id:int\tq_level:int\tq_max_level:int\tq_pre_txt:str\tq_open_time:str\tq_end_time:str\tq_icon:str\tq_reward_show:str\tq_open_ui:str\tq_close_ui:int\tq_recommand:int\tq_new_active:int\tq_red_id:int\tq_new_open:str\tq_new_end:str\tq_can_help:int\tq_help_score:int\tq_task_id:int\tq_trailer_des:str\tq_activity_id_server:int\tq_activity_id_client:str\tq_interserver:int",
					"9001\t0\tArena\t3\t\t0\t\t0\t7001\t0\t0\t0\t0\t0\t0\t0\t0\t\t-1\t" },
				new[] { "q_dungeon_base", DUNGEON_HEADER, "7001\tHall of Images\t8\t0\t0\t50\t0\t\t0\t\t\t\t\t0\t\t\t\t0\t5\t\t0" });
			// The global and dungeon config DBs are re-initialised after LoadTables so that
			// lookups see these rows.
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			EnterAs(9102);
			// Worked values: leftTimes 3 against q_manual_num 5 gives "3/5", and victory 7 of
			// total 9 gives "7/9".
			ResFightImagePanelMessage msg = new ResFightImagePanelMessage { rank = 2, score = 1300, victory = 7, total = 9, leftTimes = 3, open = true, openToday = true };
			msg.topFive.Add(new FightImageRank { playerId = 9200, playerName = "first", score = 1500, victory = 9, total = 9 });
			msg.topFive.Add(new FightImageRank { playerId = 9102, playerName = "hero", score = 1300, victory = 7, total = 9 });
			Deliver(msg);

			WinArena win = Shown<WinArena>(EM_WinType.WinArena);
			Assert.Equal("Hall of Images", Text(win, "m_LblDungeonName"));
			Assert.Equal("50", Text(win, "m_LblEnterLevel"));
			Assert.Equal("3/5", Text(win, "m_LblLeftTime"));
			Assert.Equal("2", Text(win, "m_LblSelfRank"));
			Assert.Equal("7/9", Text(win, "m_LblSelfVictories"));
			Assert.False(win.transform.Find("m_LblNotOpen").gameObject.activeSelf);
			// Only the shown rows: the copies, not their template m_goRanking (saved hidden).
			List<string> rows = new List<string>();
			// Without includeInactive, GetComponentsInChildren skips inactive objects, so the
			// hidden template row is never collected.
			foreach (UILabel label in win.GetComponentsInChildren<UILabel>())
			{
				if (label.name == "Lbl_Player")
				{
					rows.Add(label.text);
				}
			}
			// The rows must appear in the order topFive was filled.
			Assert.Equal(new[] { "first", "hero" }, rows);
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinArena);
			Frames(2);
		}

		// Hawkeye ("find your sister"): the panel reply opens the event window with the runs left.
		[Fact]
		public void HawkeyePanelReplyOpensTheEventWindowWithRunsLeft()
		{
			Scene();
			Deliver(new ResFindYourSisterPanelMessage { openToday = true, open = true, leftTimes = 2, total = 3 });

			WinHawkeyeActivity win = Shown<WinHawkeyeActivity>(EM_WinType.WinHawkeyeActivity);
			// "2/3" is leftTimes over total.
			Assert.Equal("2/3", Text(win, "m_LblLeftTimes"));
			Assert.False(win.transform.Find("m_GoNotOpen").gameObject.activeSelf);
			Assert.True(win.F_CanEnter());

			// A second reply with open set to false must update the same open window in place, not
			// a new one.
			Deliver(new ResFindYourSisterPanelMessage { openToday = true, open = false, leftTimes = 2, total = 3 });
			Assert.Same(win, UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinHawkeyeActivity));
			Assert.True(win.transform.Find("m_GoNotOpen").gameObject.activeSelf);
			Assert.False(win.F_CanEnter());
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinHawkeyeActivity);
			Frames(2);
		}

		// Eudemon: once the user's eudemon is shown on the map, its level-up and exp replies reach it.
		[Fact]
		public void EudemonRepliesReachTheUsersEudemonOnTheMap()
		{
			// Global 505: the drag steps before the user's motor asks for the horse.
			LoadTables(new[] { "q_global", "q_id:int\tq_int_value:int\tq_string_value:str", "893\t100\t", "505\t6\t" },
				new[] { "q_magicbook_quality", "q_id:int\tq_name:str\tq_level:int\tq_break_attributes:int\tq_condition:str\tq_exp:int\tq_model_unlock:int\tq_name_resource:str\tq_new:int\tq_resmodel:str\tq_resmodel_ui:int\tq_skill:str\tq_star:int\tq_steplv:int",
					"1\tSprite\t1\t0\t\t0\t0\t\t0\teudemon_01\t0\t\t1\t1" });
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_EudemonCofigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_EudemonCofigDB.F_InitConfigInfo();
			EnterAs(9103);
			BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.MAGICBOOK_QUALITY, 0);    // no eudemon yet
			// The user's view is created before the show message, so the eudemon view list can
			// attach the eudemon to player 9103.
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			// type 3 becomes the eudemon's step level, which is asserted as V_StepLv 3 below.
			Deliver(new ResChangeMagicbookShowMessage { playerId = 9103, type = 3 });

			EudemonView view = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(9103) as EudemonView;
			Assert.NotNull(view);
			Assert.True(BattleMgr.GetInstance().V_UserModel.F_IsHasEudemon());
			// The level and exp replies carry no player id, yet they must land on the user's
			// eudemon model behind the view.
			Deliver(new ResUpLevelMessage { currentLevel = 12 });
			Deliver(new ResExpMessage { exp = 340 });

			CUserEudemon eudemon = view.F_GetEntityFightModel() as CUserEudemon;
			Assert.Equal(3, eudemon.V_StepLv);
			Assert.Equal(12, eudemon.V_Lv);
			Assert.Equal(340, eudemon.V_Exp);
			// Clears the map views so the user and eudemon views built here do not stay for later
			// tests.
			BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
		}

		// Promotion: the lit soul grids and dragon chips from the server; a newly lit grid is announced.
		[Fact]
		public void OpenSoulGridsLightTheGridsAndAnnounceTheNewOne()
		{
			// Grids 41 and 42 belong to reincarnation 4, and chip 51 belongs to reincarnation 5.
			// Id 999 has no row.
			LoadTables(new[] { "q_soul_awakening", "q_lattice_id:int\tq_reincarnation:int\tq_lattice_name:str\tq_lattice_order:int\tq_lightening_cost:str\tq_exp:long\tq_attribute:str\tq_dragon_modular:str",
				"41\t4\tGrid 1\t1", "42\t4\tGrid 2\t2", "51\t5\tChip 1\t1" });
			DBMgr.GetInstance().V_SoulAwakeningDB.F_InitConfigInfo();
			PromotionJobModel model = PromotionMgr.GetInstance().V_model;
			List<object[]> lit = new List<object[]>();
			Core.MVC.Notifier.StandardDelegate onLit = args => lit.Add(args);
			// The handler records each LightUpSoulGrids event's arguments. It is removed in
			// finally because the model is a shared singleton.
			model.AddEventHandlerEx(EM_PromotionEventType.LightUpSoulGrids, onLit);
			try
			{
				ResOpenSoulGridsMessage first = new ResOpenSoulGridsMessage();
				// The first reply lights 41 and 51 and names 999, which is not in the table.
				first.ids.AddRange(new[] { 41, 51, 999 });
				Deliver(first);
				ResOpenSoulGridsMessage next = new ResOpenSoulGridsMessage();
				// The second reply repeats 41 and 51 and adds 42.
				next.ids.AddRange(new[] { 41, 42, 51 });
				Deliver(next);
			}
			finally
			{
				model.RemoveEventHandleEx(EM_PromotionEventType.LightUpSoulGrids, onLit);
			}

			Assert.True(model.F_CheckSoulGridLightUp(42));
			Assert.True(model.F_CheckSoulGridLightUp(51, false));
			Assert.False(model.F_CheckSoulGridLightUp(999));
			// Count 2 corresponds to grids 41 and 42 lit together, while 999 was never taken as
			// lit.
			Assert.Equal(2, model.F_GetCurLightUpSoulGridCount());
			Assert.Equal(0, model.F_GetNextSoulGrid());
			// Only the newly lit grid is announced: 41 from the first reply, then 42 from the
			// second. The repeated 41 is not announced again.
			Assert.Equal(new object[] { 41 }, lit[0]);
			Assert.Equal(new object[] { 42 }, lit[1]);
		}

		// Sound: a level-up PlaySound event plays the configured clip on an event voice under the sound root.
		[Fact]
		public void LevelUpSoundEventPlaysItsClipOnAnEventVoice()
		{
			// Sound 601 has path event/levelup and q_volume_acquiescent 80. The clip is expected
			// to be named "levelup" and to play at volume 0.8, which is 80 / 100.
			LoadTables(new[] { "q_sound", "q_id:int\tq_path:str\tq_loop:int\tq_volume_acquiescent:int\tq_time:int\tq_replace_level:int\tq_limit:int\tq_thineffect:int\tq_volume:int",
					"601\tevent/levelup\t0\t80\t0\t0\t0\t0\t0" },
				new[] { "q_eventsound", "q_id:int\tq_EventSoundID_common:str\tq_EventSoundID_horse:str\tq_EventSoundID_role:str\tq_EventType:int\tq_moveframe:str\tq_vocation:int",
					"1\t601\t\t\t" + (int)EM_EventSoundType.LevelUp + "\t\t0" },
				new[] { "q_systemsetting", "q_id:int\tq_name:str\tq_kind:int\tq_value:int\tq_on:int\tq_hot:int\tq_circle:str\tq_time:str",
					(int)EM_RoleSettingType.SoundOpen + "\tSound\t1\t0\t1" });
			// The system-setting row turns the sound option on (q_on 1). Each DB is unloaded and
			// then re-initialised, so it reads the rows loaded above.
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			DBMgr.GetInstance().V_SoundConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SoundConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_EventSoundConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_EventSoundConfigDB.F_InitConfigInfo();
			// The sound list is built under this fresh root, so the search below sees only the
			// sources created here. The root is destroyed in finally even if an assertion fails.
			GameObject root = new GameObject("SoundTestRoot");
			try
			{
				SoundManager.GetInstance().F_CreatSoundList(root.transform);
				// One frame runs after the list is built, before the event is raised, and then 12
				// more frames let the clip start.
				Frames(1);
				EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), EM_EventSoundType.LevelUp);
				Frames(12);

				SoundSource playing = null;
				// Picks a source that has a clip assigned. If several have one, the last one found
				// wins.
				foreach (SoundSource source in root.GetComponentsInChildren<SoundSource>())
				{
					if (source.V_Clip != null)
					{
						playing = source;
					}
				}
				Assert.NotNull(playing);
				Assert.Equal("levelup", playing.V_Clip.name);
				// The clip must play on an Event-type voice, not on another root type.
				Assert.Equal(AudioSourceRootType.Event, playing.V_SoundType);
				Assert.Equal(0.8f, playing.V_Volume, 3);
			}
			finally
			{
				Object.DestroyImmediate(root);
			}
		}

		// Share: the AR share state says whether today's share reward is open, and tells the activity panels.
		[Fact]
		public void ArShareStateSetsTheShareFlagAndTellsTheActivityPanels()
		{
			List<object[]> told = new List<object[]>();
			ActivityModel activity = ActivityMgr.GetInstance().V_Model;
			Core.MVC.Notifier.StandardDelegate onShare = args => told.Add(args);
			// Records each ARShareReward notification from the shared activity model. The handler
			// is removed in finally.
			activity.AddEventHandlerEx(EM_ActivityEvent.ARShareReward, onShare);
			try
			{
				// Share state 0 turns the share flag on, and state 2 below turns it off.
				Deliver(new ResArShareStateMessage { arShareState = 0 });
				Assert.True(FaceBookMgr.GetInstance().v_model.V_FaceBookShare);
				Deliver(new ResArShareStateMessage { arShareState = 2 });
				Assert.False(FaceBookMgr.GetInstance().v_model.V_FaceBookShare);
			}
			finally
			{
				activity.RemoveEventHandleEx(EM_ActivityEvent.ARShareReward, onShare);
			}
			// One notification is made per reply, and the second passes the state 2 as a byte.
			Assert.Equal(2, told.Count);
			Assert.Equal((byte)2, told[1][0]);
		}
	}
}
