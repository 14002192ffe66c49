using System.Collections.Generic;
using MU.Data.Net;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Character growth jobs (horse, rune, totem, talisman, eudemon, artifact, horcrux) as the host
	/// drives them: the server's answer handled by the project's own NetLogics into the model a window
	/// shows; then the rules those windows rest on.
	/// </summary>
	[Collection("socket")]
	public class GrowthTests
	{
		private static readonly string HORSE_HEADER = "horse_id:str\tq_name:str\tq_level:int\thorse_item_id:int\tq_attack:int\tq_condition:str\tq_defense:int\tq_fighting_capacity:int\tq_horse_exp:int\tq_horse_stand:int\tq_layer:int\tq_maxHp:int\tq_model_unlock:int\tq_skill:str\tq_speed:int\tq_up_item_id:int";

		private static string HorseRow(int layer, int level, int exp)
		{
			return "zq_" + layer + "\tSteed\t" + level + "\t0\t10\t\t5\t100\t" + exp + "\t0\t" + layer + "\t200\t0\t\t5\t2";
		}

		// Horse step up: the upgrade result (126104) raises that layer's level and exp in the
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

		// Horse: the exp still needed from a level is the sum of that level's and the higher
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

		// Rune lottery: the draw result (731307) is kept on the rune model for the result window.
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

		// Talisman strength refusal: a slot level is the top one when its row names no next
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

		// Artifact strength: the strengthen reply (813012) replaces the artifact in the bag with
		// its new strength level and keeps the strengthen count left.
		[Fact]
		public void ArtifactStrengthReplyReplacesTheBagArtifact()
		{
			Support.LoadShipped("q_item");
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

		// Eudemon: the user's eudemon stays by the user; set far off (a jump), it is put beside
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

		// Guard: another player's equipped guard (103895) comes into view beside that player with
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

		// Horcrux: the enchant progress's colour (white, green from 30, orange at 100).
		[Fact]
		public void HorcruxEnchantColourFollowsProgress()
		{
			HorcruxModel model = new HorcruxModel();
			Assert.Equal("[ffffff]", model.F_GetColorByProgress(0));
			Assert.Equal("[1eff00]", model.F_GetColorByProgress(30));
			Assert.Equal("[ff9600]", model.F_GetColorByProgress(100));
		}
	}
}
