using System.Collections.Generic;
using MU.Manager;
using MU.Data.Net;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Growth, activity and system jobs: the feature owners created as
	/// BattleMgr.F_InitScenceMgr creates them, the server's reply delivered as ByteSocket delivers it
	/// (id → registered class → its own bytes read back → handler), and the model a window shows.
	/// </summary>
	[Collection("socket")]
	public class GrowthActivityJobTests
	{
		internal const string ITEM_HEADER = "q_id:int\tq_name:str\tq_type:int\tq_level:int\tq_add_type:int\tq_bind:int\tq_buff:str\tq_describe:str\tq_drop_model:str\tq_drop_music:int\tq_effective_time:int\tq_effict_type:str\tq_effict_value:str\tq_equip_effect:str\tq_equip_resource:str\tq_equip_steplv:int\tq_equipshow_value:str\tq_is_precious:str\tq_item_icon:str\tq_item_limit:str\tq_job_limit:str\tq_kind:int\tq_max:int\tq_max_promote:str\tq_max_strength:int\tq_quality_lv:int\tq_remarkable_score:str\tq_score:int\tq_sell_price:int\tq_set_uniquelevel:int\tq_stars_score:str\tq_strength_type:int\tq_third_type:int\tq_value:str";

		/// <summary>A q_item row: the id, a name and the named columns' values, the rest empty.</summary>
		internal static string ItemRow(int id, string name, params (string column, object value)[] cells)
		{
			string[] columns = ITEM_HEADER.Split('\t');
			string[] row = new string[columns.Length];
			for (int c = 0; c < columns.Length; c++)
			{
				string col = columns[c].Substring(0, columns[c].IndexOf(':'));
				row[c] = col == "q_id" ? id.ToString() : col == "q_name" ? name : "";
				foreach ((string column, object value) cell in cells)
				{
					if (cell.column == col)
					{
						row[c] = cell.value.ToString();
					}
				}
			}
			return string.Join("\t", row);
		}

		/// <summary>The player's own info (103107), as after entering the game.</summary>
		internal static void EnterAs(long playerId)
		{
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = playerId, name = "hero", level = 120 });
		}

		// Horse: the mount info of the player goes into the user's horse data.
		[Fact]
		public void HorseInfoOfThePlayerBecomesTheUsersMount()
		{
			EnterAs(7001);
			ResHorseInfoMessage msg = new ResHorseInfoMessage { playerId = 7001, displayLayer = 3, status = 1 };
			msg.horseRecords.Add(new HorseInfo { layer = 2, level = 9 });
			msg.horseRecords.Add(new HorseInfo { layer = 3, level = 5 });
			msg.currProps.AddRange(new[] { 0, 150 });
			Deliver(msg);

			MU.Base.DB.CUserHorse horse = BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo() as MU.Base.DB.CUserHorse;
			Assert.NotNull(horse);
			Assert.True(horse.V_IsRideState);
			Assert.Equal(3, horse.V_DisplayLayer);
			Assert.Equal(5, horse.V_DisplayLevel);
			Assert.Equal("150", horse.F_GetCurAttribe(1));
			Assert.Equal(string.Empty, horse.F_GetCurAttribe(0));
		}

		// Rune: the full rune state fills RuneModel's slots, pack and counters.
		[Fact]
		public void AllRuneInfoFillsTheRuneModel()
		{
			LoadTables(new[] { "q_item", ITEM_HEADER, "9101\tRune of Fire\t12", "9102\tRune of Ice\t12", "9103\tRune of Wind\t12" });
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			ResAllRuneInfoMessage msg = new ResAllRuneInfoMessage { enabledHoles = 4, runeExp = 320, crystal = 12, runeFragmentNum = 8 };
			msg.embedInfos.Add(new RuneInfo { position = 2, id = 501, modelId = 9101 });
			msg.packInfos.Add(new RuneInfo { id = 601, modelId = 9102 });
			msg.packInfos.Add(new RuneInfo { id = 602, modelId = 9103 });
			Deliver(msg);

			RuneModel model = RuneMgr.GetInstance().V_Model;
			Assert.Equal(501L, model.F_GetEmbedRuneDateObj(2).V_ID);
			Assert.Equal(9102, model.F_GetPackRuneDateObj(601).V_ModelID);
			Assert.Equal(new[] { 601L, 602L }, model.V_PackRuns.Keys);
			Assert.Equal(320, model.V_RuneCurExp);
			Assert.Equal(12, model.V_CrystalNum);
			Assert.Equal(4, model.V_OpenGrooveNum);

			Deliver(new ResRuneRemovedMessage { runeId = 601 });
			Assert.Equal(new[] { 602L }, model.V_PackRuns.Keys);
		}

		// Magic ring: the soul ring's state reaches RingModel; a higher level is a level-up.
		[Fact]
		public void SoulRingReplyUpdatesTheRingModelAndFlagsALevelUp()
		{
			RingModel model = MU.Ring.RingMgr.GetInstance().v_model;
			List<object[]> events = new List<object[]>();
			Core.MVC.Notifier.StandardDelegate onSoul = args => events.Add(args);
			model.AddEventHandlerEx(MU.Define.EM_RingModelMsg.SoulRing, onSoul);
			try
			{
				Deliver(new ResSoulRingInfoMessage { active = true, exp = 40, level = 2 });
				Deliver(new ResSoulRingInfoMessage { active = true, exp = 5, level = 3 });
			}
			finally
			{
				model.RemoveEventHandleEx(MU.Define.EM_RingModelMsg.SoulRing, onSoul);
			}

			Assert.True(model.V_SoulRingInfo.V_Active);
			Assert.Equal(3, model.V_SoulRingInfo.V_Level);
			Assert.Equal(5L, model.V_SoulRingInfo.V_Exp);
			Assert.Equal(2, events.Count);
			Assert.Equal(true, events[1][0]);
		}

		// Title: the title list, the title in use and a time update reach the user.
		[Fact]
		public void TitlesFromServerAreTheUsersTitlesAndTheOneInUseIsShown()
		{
			ResTitleInfoMessage info = new ResTitleInfoMessage();
			info.infos.Add(new TitleInfo { id = 31, forever = 1 });
			info.infos.Add(new TitleInfo { id = 32, forever = 0, time = 3600 });
			Deliver(info);
			Deliver(new ResUseTitleMessage { titleId = 32 });
			Deliver(new ResTitleTimeUpdateMessage { id = 32, time = 1800 });

			MU.Entity.User user = BattleMgr.GetInstance().V_UserModel;
			Assert.Equal(new[] { 31, 32 }, user.V_Titles.Keys);
			Assert.True(user.V_Titles[31].V_IsForever);
			Assert.False(user.V_Titles[32].V_IsForever);
			Assert.Equal(1800, user.V_Titles[32].V_LostTime);
			Assert.Equal(32, user.F_TopTitleId());
		}

		// Welfare hall: the hall's entries and exp multiplier, then one entry's reward reply.
		[Fact]
		public void WelfareHallInfoListsTheOpenEntriesAndARewardReplacesOne()
		{
			ResWelfareHallInfoMessage info = new ResWelfareHallInfoMessage { addappedExp = 15000 };
			info.infos.Add(new WelfareHallBean { type = 1, activate = 1, state = 1 });
			info.infos.Add(new WelfareHallBean { type = 4, activate = 0, state = 0 });
			Deliver(info);

			WelfareHallModel model = WelfareHallMgr.GetInstance().V_Model;
			Assert.True(model.F_IsActivityOpenInWelfareHall(4));
			Assert.False(model.F_IsActivityOpenInWelfareHall(2));
			Assert.Equal(1.5, model.V_ExpCoefficient, 3);

			Deliver(new ResWelfareHallRewardMessage { bean = new WelfareHallBean { type = 1, activate = 1, state = 2 }, addappedExp = 20000 });
			Assert.Equal(2, model.V_WelfareHallInfo.Find(b => b.type == 1).state);
			Assert.Equal(2, model.V_WelfareHallInfo.Count);
			Assert.Equal(2.0, model.V_ExpCoefficient, 3);
		}

		// Rank: a rank page fills the rank list with its places; the next page follows it.
		[Fact]
		public void RankPagesFillTheRankListInPlaceOrder()
		{
			ResRanksQueryMessage first = new ResRanksQueryMessage { type = 7, start = 0, end = 2, selfRank = 3 };
			first.ranks.Add(new RankInfo { name = "a", job = 1, value = 900, playerId = 11 });
			first.ranks.Add(new RankInfo { name = "b", job = 2, value = 800, playerId = 12 });
			Deliver(first);
			ResRanksQueryMessage next = new ResRanksQueryMessage { type = 7, start = 2, end = 4, selfRank = 3 };
			next.ranks.Add(new RankInfo { name = "me", job = 3, value = 700, playerId = 13 });
			Deliver(next);

			ActivityModel model = ActivityMgr.GetInstance().V_Model;
			List<MyRankInfo> list = model.V_RankInfo[7];
			Assert.Equal(new[] { "a", "b", "me" }, list.ConvertAll(r => r.V_Name));
			Assert.Equal(new[] { 1, 2, 3 }, list.ConvertAll(r => r.V_Rank));
			Assert.Equal(700L, list[2].V_Value);
			Assert.Equal(3, model.V_MyRankInfo[7]);
		}

		// Titans war: the battle's player list splits into the player's camp and the enemy's.
		[Fact]
		public void TitansWarPlayersSplitIntoFriendAndEnemyCamps()
		{
			EnterAs(8001);
			ResMobaSimpleInfoMessage msg = new ResMobaSimpleInfoMessage();
			msg.playerSimpleInfos.Add(new PlayerSimpleInfo { pid = 8001, playerName = "me", camp = 2, job = 1 });
			msg.playerSimpleInfos.Add(new PlayerSimpleInfo { pid = 8002, playerName = "ally", camp = 2, job = 2 });
			msg.playerSimpleInfos.Add(new PlayerSimpleInfo { pid = 8003, playerName = "foe", camp = 1, job = 3 });
			Deliver(msg);

			TitansWarModel model = TitansWarMgr.GetInstance().V_Model;
			Assert.Equal(2, model.V_MyCamp);
			Assert.Equal(new[] { "ally" }, model.V_FriendCampPlayersInfo.ConvertAll(p => p.playerName));
			Assert.Contains(model.V_EnemyCampPlayersInfo, p => p.playerName == "foe");
			Assert.DoesNotContain(model.V_EnemyCampPlayersInfo, p => p.playerName == "ally");
		}

		// Soul equip: the labels' equipment fills the soul-equip model by kind; a piece's stars are its
		// attributes' stars (the server's params), and the page totals its pieces' stars, the count
		// q_soul_equip's q_star_num is reached by; an unload empties that kind.
		[Fact]
		public void SoulEquipLabelsFillTheModelAndUnloadEmptiesAKind()
		{
			LoadTables(new[] { "q_item", ITEM_HEADER,
				ItemRow(30001, "Soul Helm", ("q_kind", 1), ("q_equip_steplv", 5)),
				ItemRow(30002, "Soul Armour", ("q_kind", 2), ("q_equip_steplv", 5)) });
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			EquipInfo helm = new EquipInfo { itemId = 71, itemModelId = 30001 };
			helm.itemAttributes.Add(new EquipAttribute { attributeType = 1, param = 3 });
			helm.itemAttributes.Add(new EquipAttribute { attributeType = 2, param = 4 });
			EquipInfo armour = new EquipInfo { itemId = 72, itemModelId = 30002 };
			armour.itemAttributes.Add(new EquipAttribute { attributeType = 3, param = 5 });
			SoulEquipLabelInfo label = new SoulEquipLabelInfo { labelIndex = 0 };
			label.equips.Add(helm);
			label.equips.Add(armour);
			ResGetSoulEquipDataMessage msg = new ResGetSoulEquipDataMessage();
			msg.labelsInfo.Add(label);
			Deliver(msg);

			MU.UI.Soul.SoulEquipInfo page = SoulEquipMgr.GetInstance().V_Model.V_AddAttribute[0];
			Assert.Equal(new[] { 1, 2 }, page.V_EuipDict.Keys);
			Assert.Equal(72L, page.V_EuipDict[2].V_ID);
			Assert.Equal(5, page.V_SelectStage);
			Assert.Equal(7, page.V_EuipDict[1].V_TotalStar);

			Deliver(new ResUnloadSoulEquipMessage { label = 0, kind = 1 });
			Assert.Equal(new[] { 2 }, page.V_EuipDict.Keys);
		}

		// Talisman: the talisman state fills the model; a pack talisman fitting an open empty slot is offered.
		[Fact]
		public void TalismanInfoFillsSlotsAndOffersAFittingTalisman()
		{
			LoadTables(new[] { "q_talisman",
				"q_id:int\tq_name:str\tq_quality:int\tq_attribute_type:int\tq_kind:int\tq_type:int\tq_swallow:int\tq_level:int\tq_attribute:str\tq_point:int\tq_coordinates:int\tq_icon:str\tq_coordinates_show:str\tq_desc:str",
				"4001\tFits slot 2\t1\t2\t1\t1\t0\t10",
				"4002\tSlot 1 is taken\t1\t1\t1\t1\t0\t10",
				"4003\tToo high\t1\t2\t1\t1\t0\t999" });
			DBMgr.GetInstance().V_TalismanDB.F_InitConfigInfo();
			EnterAs(7002);
			ResTalismanInfo msg = new ResTalismanInfo { dust = 250 };
			msg.talismanPack.Add(new Talisman { id = 11, itemId = 4001 });
			msg.talismanPack.Add(new Talisman { id = 12, itemId = 4002 });
			msg.talismanPack.Add(new Talisman { id = 13, itemId = 4003 });
			msg.talismanStorage.Add(new TalismanHole { available = true, level = 3, talisman = new Talisman { id = 900, itemId = 4002 } });
			msg.talismanStorage.Add(new TalismanHole { available = true, talisman = new Talisman() });
			msg.talismanStorage.Add(new TalismanHole { available = false, talisman = new Talisman() });
			Deliver(msg);

			TalismanModel model = TalismanMgr.GetInstance().V_Model;
			Assert.Equal(250L, model.V_Dust);
			Assert.Equal(3, model.F_GetSlotStrengthLv(0));
			Assert.Equal(new[] { 11L }, model.F_ShowEffEquips());
			Assert.Equal(new[] { 11L, 12L, 13L, 900L }, model.V_OldTalisman);
		}

		// Totem: the totem labels set each totem's state; an action reply activates one.
		[Fact]
		public void TotemStatesFollowTheLabelsAndTheActionReply()
		{
			// Global 831: totems that can be active from each player level.
			LoadTables(new[] { "q_global", "q_id:int\tq_int_value:int\tq_string_value:str", "893\t100\t", "831\t0\t1_1;30_2;200_3" });
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			EnterAs(7003);
			ResTotemMessage msg = new ResTotemMessage { extendCount = 2 };
			msg.labels.Add(new TotemLabelInfo { totemId = 101, status = 1 });
			msg.labels.Add(new TotemLabelInfo { totemId = 102, status = 0 });
			Deliver(msg);

			TotemModel model = TotemMgr.GetInstance().V_Model;
			Assert.Equal(1, model.F_GetCurrHadActivedTotemCnt());
			// Level 120: 2 from the level table, plus the 2 bought.
			Assert.Equal(4, model.F_GetCurrCanActiveTotemCnt());
			Assert.False(model.GetTotemStatusDic()[102]);

			Deliver(new ResTotemActionMessage { totemId = 102, status = 1 });
			Assert.True(model.GetTotemStatusDic()[102]);
			Assert.Equal(2, model.F_GetCurrHadActivedTotemCnt());
		}


		// Monster book: the album and the equipped books reach the user; a new activation adds one once.
		[Fact]
		public void MonsterBooksFromServerFillTheAlbumAndActivationAddsOnce()
		{
			List<object[]> received = new List<object[]>();
			MonsterBookModel model = MU.UI.MonsterBook.MonsterBookMgr.GetInstance().V_MonsterBookModel;
			Core.MVC.Notifier.StandardDelegate onData = args => received.Add(args);
			model.AddEventHandlerEx(MU.Define.EM_MonsterBookEventType.ReceiveData, onData);
			ResGetMonsterBooksMessage msg = new ResGetMonsterBooksMessage { level = 3, exp = 40 };
			msg.monsterBookId.AddRange(new[] { 5, 6, 7 });
			msg.equipMonsterBookId.AddRange(new[] { 5, 6 });
			try
			{
				Deliver(msg);
			}
			finally
			{
				model.RemoveEventHandleEx(MU.Define.EM_MonsterBookEventType.ReceiveData, onData);
			}
			Deliver(new ResActivationMonsterBookMessage { monsterBookId = 8 });
			Deliver(new ResActivationMonsterBookMessage { monsterBookId = 5 });

			MU.Entity.User user = BattleMgr.GetInstance().V_UserModel;
			Assert.Single(received);
			Assert.Equal(new[] { 5, 6, 0, 0 }, user.V_EquipMonsterBookIdList);
			Assert.Equal(new[] { 5, 6, 7, 8 }, user.V_MonsterBookIdList);
			Assert.Equal(3, user.V_MonsterBookLv);
		}

		// Eragon: the dragon info is kept; a dragon change updates that dragon and adds a new one.
		[Fact]
		public void DragonInfoIsKeptAndADragonChangeUpdatesIt()
		{
			ResGetGragonInfoMessage info = new ResGetGragonInfoMessage { level = 2, dragonExp = 30, showDragonId = 1 };
			PlayerDragonInfo first = new PlayerDragonInfo { dragonId = 1, grade = 1 };
			first.skillId.Add(101);
			info.list.Add(first);
			Deliver(info);
			ResDragonChangeMessage change = new ResDragonChangeMessage { dragonGradeExp = 70, playerDragonInfo = new PlayerDragonInfo { dragonId = 1, grade = 2 } };
			change.playerDragonInfo.skillId.AddRange(new[] { 101, 102 });
			Deliver(change);
			Deliver(new ResDragonChangeMessage { playerDragonInfo = new PlayerDragonInfo { dragonId = 4, grade = 1 } });

			ResGetGragonInfoMessage kept = EragonMgr.GetInstance().V_Model.V_Info;
			Assert.Equal(2, kept.level);
			Assert.Equal(new[] { 1, 4 }, kept.list.ConvertAll(d => d.dragonId));
			Assert.Equal(2, kept.list[0].grade);
			Assert.Equal(new[] { 101, 102 }, kept.list[0].skillId);
		}

		// Shield: the shield's level, stage, skills and maximum reach the user.
		[Fact]
		public void ShieldInfoReachesTheUser()
		{
			ResShieldInfoMessage msg = new ResShieldInfoMessage { maxShield = 5000, level = 12, stage = 3, exp = 77, star = 2 };
			msg.skills.Add(new ShieldSkillInfo { id = 601, level = 4 });
			Deliver(msg);

			MU.Entity.User user = BattleMgr.GetInstance().V_UserModel;
			Assert.Equal(12, user.V_ShieldLv);
			Assert.Equal(3, user.V_ShieldStep);
			Assert.Equal(2, user.V_ShieldStar);
			Assert.Equal(4, user.F_GetShieldSkillLv(601));
			Assert.Equal(-1, user.F_GetShieldSkillLv(602));
			Assert.Equal(5000L, user.F_GetProperty(MU.Define.EM_Property.MAXSD));
		}

		// Fashion: the wardrobe data names the worn outfit; an activation raises a fashion's level.
		[Fact]
		public void FashionDataNamesTheWornOutfitAndActivationRaisesALevel()
		{
			LoadTables(new[] { "q_item", ITEM_HEADER, ItemRow(5001, "Silk Robe") },
				new[] { "q_fashion_wardrobe", "q_id:int\tq_fashion_exp:int\tq_fashion_lv:int\tq_wardrobe:str", "1\t100\t4", "2\t200\t5" });
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_FashionWardrobeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FashionWardrobeDB.F_InitConfigInfo();
			ResFashionDataMessage msg = new ResFashionDataMessage { wardrobeLevel = 4, exp = 90, show = true, armorFashion = 5001 };
			msg.activeFashionIdList.AddRange(new[] { 1, 2 });
			msg.activeFashionLevelList.AddRange(new[] { 3, 1 });
			Deliver(msg);
			Deliver(new ResActiveFashionMessage { id = 2, count = 2 });

			FashionModel model = FashionMgr.GetInstance().Model;
			Assert.Equal("Silk Robe", model.ArmorFashion.q_name);
			Assert.Null(model.WeaponFashion);
			Assert.Equal(4, model.WardrobeLevel);
			Assert.Equal(3, model.GetActiveFashionLevel(1));
			Assert.Equal(2, model.GetActiveFashionLevel(2));
		}

		// Pray: the pray info sets the remaining prays; the red dot waits for the gold cooldown.
		[Fact]
		public void PrayInfoSetsRemainingPraysAndTheDotWaitsForTheCooldown()
		{
			FunctionOpenModel open = FunctionOpenMgr.GetInstance().V_Model;
			ResPrayInfoMessage msg = new ResPrayInfoMessage();
			msg.prayInfo = new PrayInfo { prayGoldRemainTimes = 2, prayGoldCd = 90, prayExpRemainTimes = 4 };
			Deliver(msg);
			Assert.Equal(4, MU.Task.TaskMgr.GetInstance().v_model.V_iPayNum);
			Assert.False(open.F_GetIconTipState(MU.Define.EM_FunctionType.Pray));

			msg.prayInfo.prayGoldCd = 0;
			Deliver(msg);
			Assert.True(open.F_GetIconTipState(MU.Define.EM_FunctionType.Pray));
		}

		// Puppet: the puppet's status reply sets the summon state the puppet panel shows.
		[Fact]
		public void PuppetStatusSetsTheSummonState()
		{
			PuppetModel model = PuppetMgr.GetInstance().V_Model;
			Deliver(new ResPuppetStatusMessage { status = 2 });
			Assert.Equal(MU.Define.EM_PuppetSummonStatus.HadSummonPuppetInDead, model.V_PuppetSummonStatus);
			Deliver(new ResPuppetStatusMessage { status = 3 });
			Assert.Equal(MU.Define.EM_PuppetSummonStatus.HadSummonPuppetAlive, model.V_PuppetSummonStatus);
			Deliver(new ResPuppetStatusMessage { status = 0 });
			Assert.Equal(MU.Define.EM_PuppetSummonStatus.NoSummon, model.V_PuppetSummonStatus);
		}


		// Cross server: ladder rank pages are kept in rank order, whichever page comes first.
		[Fact]
		public void LadderRankPagesAreKeptInRankOrder()
		{
			ResLadderRankMessage later = new ResLadderRankMessage { index = 2 };
			later.ranks.Add(new LadderRankInfo { rank = 3, name = "c", ladderPoint = 700 });
			Deliver(later);
			ResLadderRankMessage first = new ResLadderRankMessage { index = 0 };
			first.ranks.Add(new LadderRankInfo { rank = 1, name = "a", ladderPoint = 900 });
			first.ranks.Add(new LadderRankInfo { rank = 2, name = "b", ladderPoint = 800 });
			Deliver(first);

			CrossServerModel model = CrossServerMgr.GetInstance().V_Model;
			List<LadderRankInfo> list = model.V_RankInfo[model.V_CurrentRankType];
			Assert.Equal(new[] { "a", "b", "c" }, list.GetRange(0, 3).ConvertAll(r => r.name));
			Assert.Equal(700, list[2].ladderPoint);
		}

		// GM: a GM panel button sends its configured command as GmCommand 200201.
		[Fact]
		public void GmButtonSendsItsConfiguredCommand()
		{
			LoadTables(new[] { "q_gm_function", "q_id:int\tq_button_function:str\tq_button_name:str\tq_page_id:int",
				"3\t&additem 1001 5\tItems\t1" });
			UnityEngine.GameObject go = new UnityEngine.GameObject("GMCommonUseSubWin");
			try
			{
				GMSubWinBase panel = go.AddComponent<GMSubWinBase>();
				GmCommandMessage sent = Sent<GmCommandMessage>(200201, () => panel.OnClickGmBtn(3));
				Assert.Equal("&additem 1001 5", sent.command);
			}
			finally
			{
				UnityEngine.Object.DestroyImmediate(go);
			}
		}

		// Anti-addiction: the account's adult status from the server is kept on the account.
		[Fact]
		public void AdultStatusFromServerIsKeptOnTheAccount()
		{
			MU.Scence.GameLogin.LoginMgr login = MU.Scence.GameLogin.LoginMgr.GetInstance();
			Deliver(new ResAdultStatusMessage { adult = 1 });
			Assert.Equal(1, login.V_AccoutInfo.V_Adult);
		}

	}
}
