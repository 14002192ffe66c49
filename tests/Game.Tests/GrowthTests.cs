using System.Collections.Generic;
using MU.Base.Ring;
using MU.Data.Net;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Character growth (jobs 31-40): server messages decoded and handled by the project's own
	/// NetLogics into their models, then the rules the growth windows rest on.
	/// </summary>
	public class GrowthTests
	{
		private static HorcruxBean Relic(int id, int level)
		{
			HorcruxBean bean = new HorcruxBean();
			bean.id = id;
			bean.level = level;
			return bean;
		}

		[Fact]
		public void HorcruxPanelFromServerFillsModel()
		{
			HorcruxMgr.F_GetInstance();
			ResHorcruxPanelMessage msg = new ResHorcruxPanelMessage();
			msg.records.Add(Relic(7, 3));
			msg.coins.AddRange(new long[] { 10, 20, 30, 40 });
			Deliver(msg);

			HorcruxModel model = HorcruxMgr.F_GetInstance().V_model;
			Assert.Equal(3, model.F_GetHorcruxRecord(7).level);
			Assert.Equal(20, model.V_midIcionNum);
			Assert.Equal(40, model.V_extraCoinNum);
		}

		[Fact]
		public void HorcruxResolveAddsGainedCoinsAndUpgradeReplacesRecord()
		{
			HorcruxModel model = HorcruxMgr.F_GetInstance().V_model;
			model.UpdateIcion(new List<long> { 1, 2, 3, 4 });
			model.UpdateAddIcion(new List<int> { 5, 0, 1 });
			Assert.Equal(6, model.V_lowIcionNum);
			Assert.Equal(4, model.V_highIcionNum);
			Assert.Equal(4, model.V_extraCoinNum);

			model.F_UpdateServerInfo(Relic(9, 1));
			model.F_UpdateServerInfo(Relic(9, 2));
			Assert.Equal(2, model.F_GetHorcruxRecord(9).level);
			Assert.Null(model.F_GetHorcruxRecord(99));
		}

		// 34. Soul equipment: the server's pages (700301) reach SoulEquipModel through the registered
		// handler, keyed by their place in the list; an unload (700302) of a kind not worn still tells
		// the panel.
		[Fact]
		public void SoulEquipPagesFromServerFillModel()
		{
			SoulEquipMgr.GetInstance();
			ResGetSoulEquipDataMessage msg = new ResGetSoulEquipDataMessage();
			msg.labelsInfo.Add(new SoulEquipLabelInfo { labelIndex = 0 });
			msg.labelsInfo.Add(new SoulEquipLabelInfo { labelIndex = 1 });
			Deliver(msg);

			SoulEquipModel model = SoulEquipMgr.GetInstance().V_Model;
			Assert.Equal(1, model.V_AddAttribute[1].V_Index);
			Assert.Equal(0, model.V_AddAttribute[0].V_TotalStar);
			Assert.Empty(model.V_AddAttribute[0].V_EuipDict);

			Deliver(new ResUnloadSoulEquipMessage { label = 1, kind = 3 });
			Assert.Equal(MU.Define.EM_JobSystemType.None, model.V_AddAttribute[1].V_SelectJobSystem);
		}

		[Fact]
		public void InvadeRingIsActiveOnlyAboveLevelZero()
		{
			RingInvadeData data = new RingInvadeData();
			data.F_Set(0, null, 6);
			Assert.False(data.V_IsActive);
			data.F_Refresh(2, new List<int> { 101, 102 });
			Assert.True(data.V_IsActive);
			Assert.Equal(2, data.V_SkillList.Count);
		}

		[Fact]
		public void HorcruxEnchantColourFollowsProgress()
		{
			HorcruxModel model = new HorcruxModel();
			Assert.Equal("[ffffff]", model.F_GetColorByProgress(0));
			Assert.Equal("[1eff00]", model.F_GetColorByProgress(30));
			Assert.Equal("[ff9600]", model.F_GetColorByProgress(100));
		}
	}

	/// <summary>
	/// Character growth jobs (horse, rune, totem, talisman, eudemon, artifact) as the host drives
	/// them: a user action sending the request the server expects, and the server's answer handled
	/// into the model a window shows; then the rules those windows rest on.
	/// </summary>
	[Collection("socket")]
	public class GrowthJobTests
	{
		private static readonly string HORSE_HEADER = "horse_id:str\tq_name:str\tq_level:int\thorse_item_id:int\tq_attack:int\tq_condition:str\tq_defense:int\tq_fighting_capacity:int\tq_horse_exp:int\tq_horse_stand:int\tq_layer:int\tq_maxHp:int\tq_model_unlock:int\tq_skill:str\tq_speed:int\tq_up_item_id:int";

		private static string HorseRow(int layer, int level, int exp)
		{
			return "zq_" + layer + "\tSteed\t" + level + "\t0\t10\t\t5\t100\t" + exp + "\t0\t" + layer + "\t200\t0\t\t5\t2";
		}

		// 31. Horse step up: the upgrade result (126104) raises that layer's level and exp in the
		// user's mount and tells the open panels.
		[Fact]
		public void HorseUpgradeResultRaisesThatLayersLevel()
		{
			GrowthActivityJobTests.EnterAs(7101);
			ResHorseInfoMessage info = new ResHorseInfoMessage { playerId = 7101, displayLayer = 1 };
			info.horseRecords.Add(new HorseInfo { layer = 1, level = 3, curExp = 20 });
			info.horseRecords.Add(new HorseInfo { layer = 2, level = 1 });
			Support.Deliver(info);
			int told = 0;
			MU.Manager.EventMgr.GetInstance().AddEventHandler(MU.Define.EM_PlayerEvent.HorseUpgradeResult.ToString(), args => told++);

			Support.Deliver(new ResHorseUpgradeResultMessage { layer = 1, exp = 5, level = 4 });

			MU.Base.DB.CBaseHorse horse = BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo();
			Assert.Equal(4, horse.F_GetHorseLevel(1));
			Assert.Equal(1, horse.F_GetHorseLevel(2));
			Assert.Equal(1, told);
		}

		// 31. Horse: the exp still needed from a level is the sum of that level's and the higher
		// levels' exp; the top level and an unknown layer need none; an unknown pair reads layer 1 level 1.
		[Fact]
		public void HorseExpNeededSumsTheRemainingLevels()
		{
			Support.LoadTables(new[] { "q_horse", HORSE_HEADER, HorseRow(1, 1, 10), HorseRow(1, 2, 20), HorseRow(1, 3, 30), HorseRow(2, 1, 40) });
			MU.Data.Config.CHouseConfigDB db = new MU.Data.Config.CHouseConfigDB();
			db.F_InitConfigInfo();
			Assert.Equal(50, db.F_GetNextStateHorseNeed(1, 2));
			Assert.Equal(60, db.F_GetNextStateHorseNeed(1, 1));
			Assert.Equal(0, db.F_GetNextStateHorseNeed(1, 3));
			Assert.Equal(0, db.F_GetNextStateHorseNeed(9, 1));
			Assert.Equal(1, db.GetHouseConfig(7, 7).q_layer);
			Assert.Equal(1, db.GetHouseConfig(7, 7).q_level);
		}

		// 32. Rune embed: picking a pack rune for an open slot sends ReqEmbedRune (731101) for that
		// slot; the server's change (731341) puts the rune in the slot, id 0 empties it.
		[Fact]
		public void RuneEmbedSendsTheSlotAndTheReplyFillsIt()
		{
			Support.Scene();
			UnityEngine.GameObject go = new UnityEngine.GameObject("WinRuneList");
			try
			{
				MU.UI.rune.WinRuneList win = go.AddComponent<MU.UI.rune.WinRuneList>();
				win.F_SetEmbedPos(3);
				ReqEmbedRuneMessage sent = Support.Sent<ReqEmbedRuneMessage>(731101, () => win.F_OnClickRuneItem(602));
				Assert.Equal(602L, sent.runeId);
				Assert.Equal(3, sent.position);
			}
			finally
			{
				UnityEngine.Object.DestroyImmediate(go);
			}

			Support.Deliver(new ResEmbedRuneChangedMessage { position = 3, id = 602, modelId = 9102 });
			RuneModel model = RuneMgr.GetInstance().V_Model;
			Assert.Equal(602L, model.F_GetEmbedRuneDateObj(3).V_ID);
			Support.Deliver(new ResEmbedRuneChangedMessage { position = 3, id = 0 });
			Assert.Null(model.F_GetEmbedRuneDateObj(3));
		}

		// 32. Rune lottery: the draw result (731307) is kept on the rune model for the result window.
		[Fact]
		public void RuneLotteryResultIsKeptForTheResultWindow()
		{
			Support.Scene();
			RuneModel model = RuneMgr.GetInstance().V_Model;
			int told = 0;
			model.AddEventHandlerEx(MU.Define.EM_RuneEventType.RuneLotteryResult, args => told++);
			ResRuneLotteryMessage msg = new ResRuneLotteryMessage { lottery = true, runeFragmentNum = 90, crystal = 40 };
			msg.runeModelIds.Add(9103);
			Support.Deliver(msg);

			Assert.Equal(new[] { 9103 }, model.V_RuneLotteryMsg.runeModelIds);
			Assert.Equal(40, model.V_RuneLotteryMsg.crystal);
			Assert.True(model.V_IsRefreshPersonalLog);
			Assert.Equal(1, told);
		}

		// 36. Totem: releasing the selected totem sends ReqTotemAction (528301) with status 0 for it.
		[Fact]
		public void TotemReleaseSendsTheSelectedTotemWithStatusZero()
		{
			// Global 831: totems that can be active from each player level.
			Support.LoadTables(new[] { "q_global", GLOBAL_HEADER, "893\t100\t", "831\t0\t1_1;30_2" });
			MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(7105);
			ResTotemMessage info = new ResTotemMessage();
			info.labels.Add(new TotemLabelInfo { totemId = 201, status = 1 });
			Support.Deliver(info);
			TotemModel model = TotemMgr.GetInstance().V_Model;
			model.V_TotemID = 201;

			ReqTotemActionMessage sent = Support.Sent<ReqTotemActionMessage>(528301, () => model.F_ActiveTotem(0));
			Assert.Equal(201, sent.totemId);
			Assert.Equal(0, sent.status);
		}

		private const string GLOBAL_HEADER = "q_id:int\tq_int_value:int\tq_string_value:str";

		/// <summary>
		/// The globals the user's view reads when it is made (505: the drag steps before the user's
		/// motor asks for the horse), the eudemon's quality row and the guards' item rows.
		/// </summary>
		private static void ViewTables()
		{
			Support.LoadTables(new[] { "q_global", GLOBAL_HEADER, "893\t100\t", "505\t6\t" },
				new[] { "q_magicbook_quality", "q_id:int\tq_name:str\tq_level:int\tq_break_attributes:int\tq_condition:str\tq_exp:int\tq_model_unlock:int\tq_name_resource:str\tq_new:int\tq_resmodel:str\tq_resmodel_ui:int\tq_skill:str\tq_star:int\tq_steplv:int",
					"1\tSprite\t1\t0\t\t0\t0\t\t0\teudemon_01\t0\t\t1\t1" },
				new[] { "q_item", GrowthActivityJobTests.ITEM_HEADER, GrowthActivityJobTests.ItemRow(55, "Guard Wolf"), GrowthActivityJobTests.ItemRow(56, "Guard Hawk") });
			MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			MU.Manager.DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			MU.Manager.DBMgr.GetInstance().V_EudemonCofigDB.F_UnLoadNoUseConfigInfo();
			MU.Manager.DBMgr.GetInstance().V_EudemonCofigDB.F_InitConfigInfo();
		}

		private const string TALISMAN_STRENGTH_HEADER = "q_id:str\tq_streng_exp:int\tq_exp:int\tq_attribute:str\tq_nextlevel_id:str\tq_point:int";

		// 35. Talisman strength: the server's slot update (139575) puts the strengthened seal in its
		// slot (the hole's type is the slot index) and the dust change (139578) sets the dust left.
		[Fact]
		public void TalismanStrengthReplyRaisesTheSlotAndSpendsDust()
		{
			GrowthActivityJobTests.EnterAs(7106);
			ResTalismanInfo info = new ResTalismanInfo { dust = 250 };
			info.talismanStorage.Add(new TalismanHole { available = true, level = 3, type = 0, talisman = new Talisman { id = 11, itemId = 4001 } });
			info.talismanStorage.Add(new TalismanHole { available = true, type = 1, talisman = new Talisman() });
			Support.Deliver(info);

			Support.Deliver(new ResTalismanUpdate { hole = new TalismanHole { available = true, level = 4, type = 0, talisman = new Talisman { id = 11, itemId = 4001 } } });
			Support.Deliver(new ResTalismanDustChange { dust = 50 });

			TalismanModel model = TalismanMgr.GetInstance().V_Model;
			Assert.Equal(4, model.F_GetSlotStrengthLv(0));
			Assert.Equal(0, model.F_GetSlotStrengthLv(1));
			Assert.Equal(50L, model.V_Dust);
		}

		// 35. Talisman strength refusal: a slot level is the top one when its row names no next
		// level, or has no row at all (the window then shows system message 70006).
		[Fact]
		public void TalismanSlotIsAtTopLevelWithoutANextLevel()
		{
			Support.LoadTables(new[] { "q_talisman_strength", TALISMAN_STRENGTH_HEADER,
				"1_3\t100\t0\t1_60\t1_4\t12", "1_4\t200\t0\t1_70\t\t14" });
			MU.Manager.DBMgr.GetInstance().V_TalismanDB.F_InitConfigInfo();
			TalismanModel model = TalismanMgr.GetInstance().V_Model;
			Assert.False(model.F_IsMaxStrengthLv(0, 3));
			Assert.True(model.F_IsMaxStrengthLv(0, 4));
			Assert.True(model.F_IsMaxStrengthLv(1, 3));
			Assert.Equal(100, MU.Manager.DBMgr.GetInstance().V_TalismanDB.F_GetTalismanStrength("1_3").q_streng_exp);
		}

		// 38. Artifact strength: the strengthen reply (813012) replaces the artifact in the bag with
		// its new strength level and keeps the strengthen count left.
		[Fact]
		public void ArtifactStrengthReplyReplacesTheBagArtifact()
		{
			Support.LoadTables(new[] { "q_item", GrowthActivityJobTests.ITEM_HEADER, GrowthActivityJobTests.ItemRow(5001, "Fetish of Storms", ("q_type", 10)) });
			MU.Manager.DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			Support.Scene();
			NewArtifactModel model = NewArtifactMgr.GetInstance().V_Model;
			model.F_AddNewBagArtifact(new List<MU.Property.CEquipItem> { new MU.Property.CEquipItem(9301L) }, false);
			int told = 0;
			model.AddEventHandlerEx(MU.Define.EM_ArtifactEvent.UpdateArtifactStrengthInfo, args => told++);

			Support.Deliver(new ResFetishStrengthenMessage { fetishLocation = 1, leftNum = 4,
				fetishInfo = new ItemInfo { itemId = 9301, itemModelId = 5001, intensify = 3 } });

			Assert.Equal(4, model.V_strengNum);
			MU.Property.CEquipItem item = model.fetishPack.Find(e => e.V_ID == 9301L);
			Assert.Equal(3, item.V_StrengLv);
			Assert.Equal(1, model.fetishPack.FindAll(e => e.V_ID == 9301L).Count);
			Assert.Equal(1, told);
			model.F_RemoveBagArtifact(new List<long> { 9301L });
		}

		// 37. Eudemon: the user's eudemon stays by the user; set far off (a jump), it is put beside
		// the user on the next frame.
		[Fact]
		public void EudemonIsPutBesideTheUserWhenFarOff()
		{
			ViewTables();
			GrowthActivityJobTests.EnterAs(7107);
			// A user without a eudemon yet: the show message brings it in.
			BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(MU.Define.EM_Property.MAGICBOOK_QUALITY, 0);
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			try
			{
				Support.Deliver(new ResChangeMagicbookShowMessage { playerId = 7107, type = 1 });
				MU.Scence.Battle.EntityView.EudemonView view = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(7107) as MU.Scence.Battle.EntityView.EudemonView;
				MU.Scence.Battle.EntityView.UserView user = BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
				Assert.Same(user, view.V_OwnerView);

				user.V_EntityPos.V_Grid = new UnityEngine.Vector2(20, 20);
				view.V_EntityPos.V_Grid = new UnityEngine.Vector2(120, 120);
				UnityEngine.EngineLoop.RunFrame();

				Assert.Equal(new UnityEngine.Vector2(21, 21), view.V_EntityPos.V_Grid);
			}
			finally
			{
				BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
			}
		}

		// 37. Guard: another player's equipped guard (103895) comes into view beside that player with
		// its model; an unequip (id 0) takes it away; the user's own equip adds no second guard.
		[Fact]
		public void EquippedGuardOfAPlayerInViewComesAndGoes()
		{
			ViewTables();
			GrowthActivityJobTests.EnterAs(7108);
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			try
			{
				MU.Entity.Player other = new MU.Entity.Player();
				other.V_ID = 7201;
				BattleMgr.GetInstance().V_AllViewMgr.V_PlayerListView.F_AddPlayerView(other);
				MU.Scence.Battle.EntityView.GuardListView guards = BattleMgr.GetInstance().V_AllViewMgr.V_GuardListView;

				Support.Deliver(new ResEquipPetMessage { playerId = 7201, equipPetId = 55 });
				Assert.NotNull(guards.F_GetGuardView(7201));
				Assert.Equal(55, other.V_GuardModelId);

				Support.Deliver(new ResEquipPetMessage { playerId = 7108, equipPetId = 56 });
				Assert.Null(guards.F_GetGuardView(7108));

				Support.Deliver(new ResEquipPetMessage { playerId = 7201, equipPetId = 0 });
				Assert.Null(guards.F_GetGuardView(7201));
			}
			finally
			{
				BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
			}
		}

		private const string HORSE_SKILL_HEADER = "q_id:int\tq_name:str\tq_type:int\tq_level:int\tq_cd:int\tq_desc:str\tq_icon_id:str\tq_item:str\tq_need_level:str\tq_skill_des:str\tq_skill_id:int";

		// 31. Horse skills: a skill learned the first time (126113) is the one the server names; a
		// skill already known goes on to its next level's row. Its "layer_level" opening is read
		// from the row.
		[Fact]
		public void HorseSkillStudyLearnsThenRaisesTheSkill()
		{
			Support.LoadTables(new[] { "q_horse", HORSE_HEADER, HorseRow(1, 1, 10), HorseRow(1, 2, 20), HorseRow(1, 3, 30) },
				new[] { "q_horse_skill", HORSE_SKILL_HEADER, "8011\tGallop\t1\t1\t0\t\t\t3001_1\t1_2\t\t801", "8012\tGallop\t1\t2\t0\t\t\t3001_2\t1_3\t\t801" });
			MU.Manager.DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
			MU.Manager.DBMgr.GetInstance().V_HouseConfigDB.F_InitConfigInfo();
			MU.Manager.DBMgr.GetInstance().V_HorseSkillConfigDB.F_UnLoadNoUseConfigInfo();
			MU.Manager.DBMgr.GetInstance().V_HorseSkillConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(7109);

			Support.Deliver(new ResHorseSkillStudyMsg { info = new HorseSkillInfo { id = 801, level = 1 } });
			MU.Base.DB.CBaseHorseSkill skill = MU.Skill.SkillMgr.GetInstance().V_SkillModel.F_GetHorseSkillByGroupId(801);
			Assert.Equal(1, skill.V_Lv);
			Assert.Equal(1, skill.V_NeedLayer);
			Assert.Equal(2, skill.V_NeedLevel);

			Support.Deliver(new ResHorseSkillStudyMsg { info = new HorseSkillInfo { id = 801, level = 1 } });
			skill = MU.Skill.SkillMgr.GetInstance().V_SkillModel.F_GetHorseSkillByGroupId(801);
			Assert.Equal(2, skill.V_Lv);
			Assert.True(skill.V_IsLearn);
			Assert.Equal(new List<int> { 8011 }, MU.Manager.DBMgr.GetInstance().V_HorseSkillConfigDB.F_GetFreeSkillKeys(1, 2));
		}
	}
}
