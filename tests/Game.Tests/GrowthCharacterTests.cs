using System;
using System.Collections.Generic;
using System.IO;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Character growth as the player meets it: the eudemon window on opening, the
	/// player's gold from the player info, talisman strengthening with the shipped table, totem
	/// activation and strengthening, the fifth promotion's wing
	/// scales, the ring window's god-weapon tab and the boss window's star soul page.
	/// </summary>
	[Collection("socket")]
	public class GrowthCharacterTests : IDisposable
	{
		/// <summary>The tables these tests load are dropped afterwards (their rows read text from this config's string table).</summary>
		public void Dispose()
		{
			DBMgr.GetInstance().V_TalismanDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TotemConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_EudemonCofigDB.F_UnLoadNoUseConfigInfo();
		}

		private const string GLOBAL_HEADER = "q_id:int\tq_int_value:int\tq_string_value:str";


		private static void Close(EM_WinType type)
		{
			UIManager.GetInstance().F_CloseWin(type);
			Frames(2);
		}


		// The eudemon window, open before the eudemon's level and exp arrive, shows them when
		// they come (600026, 600030).
		[Fact]
		public void EudemonWindowShowsTheServersLevelAndExp()
		{
			LoadTables(new[] { "q_global", GLOBAL_HEADER, "893\t100\t", "505\t6\t" },
				new[] { "q_magicbook_quality", "q_id:int\tq_name:str\tq_level:int\tq_break_attributes:int\tq_condition:str\tq_exp:int\tq_model_unlock:int\tq_name_resource:str\tq_new:int\tq_resmodel:str\tq_resmodel_ui:int\tq_skill:str\tq_star:int\tq_steplv:int",
					"1\tSprite\t1\t0\t\t0\t0\t\t0\teudemon_01\t0\t\t1\t1" });
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_EudemonCofigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_EudemonCofigDB.F_InitConfigInfo();
			EnterAs(7251);
			BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.MAGICBOOK_QUALITY, 0);
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			try
			{
				Deliver(new ResChangeMagicbookShowMessage { playerId = 7251, type = 1 });
				MU.UI.eudemon.WinEudemon win = Open<MU.UI.eudemon.WinEudemon>(EM_WinType.WinEudemon);

				Deliver(new ResExpMessage { exp = 120 });
				Deliver(new ResMagicbookLevelMessage { level = 5 });

				Assert.Equal("Lv.5", Text(win, "m_LvLabel"));
				Assert.Equal("120", Text(win, "m_ExpLabel"));
				Close(EM_WinType.WinEudemon);
			}
			finally
			{
				BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
			}
		}

		// The player info (103107) brings the money, gold, bound gold and titles; its gold is what
		// the pray window's cost check counts.
		[Fact]
		public void PlayerInfoBringsGoldThatCountsInThePrayCheck()
		{
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 7252, name = "hero", level = 12, money = 500, gold = 100, bindgold = 7, toptitleid = 3, usedtitleid = 2 });

			var user = BattleMgr.GetInstance().V_UserModel;
			Assert.Equal(500, user.F_GetProperty(EM_Property.MONEY));
			Assert.Equal(7, user.F_GetProperty(EM_Property.BINDGOLD));
			Assert.Equal(3, user.F_TopTitleId());
			Assert.Equal(2, user.F_ShowTitleId());
			Assert.True(MU.Bag.BagMgr.GetInstance().V_BagModel.F_ChechGoldEnough(30));
			Assert.False(MU.Bag.BagMgr.GetInstance().V_BagModel.F_ChechGoldEnough(101));
		}

		// Talisman strengthen with the shipped table: the slot's level-up (139575) runs the bar to
		// the next level, and the labels go from 3 -> 4 to 4 -> 5; the dust left (139578) is what the
		// cost shows against the next level's 200 (red when short).
		[Fact]
		public void TalismanStrengthenAdvancesTheLevelLabels()
		{
			LoadTables(Shipped("q_talisman_strength"), Shipped("q_talisman"), Shipped("q_item"));
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_TalismanDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TalismanDB.F_InitConfigInfo();
			MU.Common.UtilItem.InitUtilItemData();
			EnterAs(7253);
			ResTalismanInfo info = new ResTalismanInfo { dust = 250 };
			info.talismanStorage.Add(new TalismanHole { available = true, level = 3, type = 0, talisman = new Talisman { id = 11, itemId = 4001 } });
			Deliver(info);
			MU.UI.TalismanUI.WinTalismanStrength win = Open<MU.UI.TalismanUI.WinTalismanStrength>(EM_WinType.WinTalismanStrength);
			Assert.Equal("3", Text(win, "m_CurLvandNextLv/now"));
			Assert.Equal("0/100", Text(win, "m_ExpLbl"));
			Assert.Equal("Attack", Text(win, "m_PreAttrs1/text"));

			Deliver(new ResTalismanUpdate { hole = new TalismanHole { available = true, level = 4, type = 0, talisman = new Talisman { id = 11, itemId = 4001 } } });
			for (int i = 0; i < 150 && Text(win, "m_CurLvandNextLv/now") != "4"; i++)
			{
				Frames(1);
				System.Threading.Thread.Sleep(10);
			}

			Assert.Equal("4", Text(win, "m_CurLvandNextLv/now"));
			Assert.Equal("5", Text(win, "m_CurLvandNextLv/next"));
			Deliver(new ResTalismanDustChange { dust = 50 });
			Assert.Equal(50L, TalismanMgr.GetInstance().V_Model.V_Dust);
			Assert.Equal("[ff0005ff]50/200", Text(win, "m_NeedDust"));
			Close(EM_WinType.WinTalismanStrength);
		}

		/// <summary>
		/// The shipped totem tables and items; the player (level 12, one active totem allowed) has
		/// Frost (totem 2) asleep with its five equipments worn and a Totem Essence in the totem pack.
		/// </summary>
		private static TotemModel FrostTotemFullyWorn(long playerId)
		{
			LoadTables(Shipped("q_item"), Shipped("q_totem"), Shipped("q_totem_skill"), Shipped("q_totem_equip"), Shipped("q_totem_strength"),
				new[] { "q_global", GLOBAL_HEADER, "893\t100\t", "831\t0\t1_1;30_2", "835\t0\t20;21" });
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_TotemConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TotemConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = playerId, name = "hero", level = 12 });
			ResTotemMessage totems = new ResTotemMessage();
			totems.labels.Add(new TotemLabelInfo { totemId = 1, status = 0 });
			TotemLabelInfo frost = new TotemLabelInfo { totemId = 2, status = 0 };
			for (int i = 0; i < 5; i++)
			{
				frost.infos.Add(new TotemEquipInfo { id = 601 + i, modelId = 6001 + i });
			}
			totems.labels.Add(frost);
			totems.backpack.Add(new TotemEquipInfo { id = 701, modelId = 6101 });
			Deliver(totems);
			return TotemMgr.GetInstance().V_Model;
		}

		// Totem: a totem with its five equipments worn can be activated (528301, status 1); once
		// active its equipment is strengthened with the picked essence (528302) and the answer
		// (528314) raises the equipment's level.
		[Fact]
		public void FullyWornTotemIsActivatedAndItsEquipmentStrengthened()
		{
			TotemModel model = FrostTotemFullyWorn(7255);
			Assert.Equal(EM_TotemStatus.CanActive, model.F_GetTotemStatus(2));
			model.V_TotemID = 2;

			ReqTotemActionMessage action = Sent<ReqTotemActionMessage>(528301, () => model.F_ActiveTotem(1));
			Assert.Equal(2, action.totemId);
			Assert.Equal(1, action.status);
			Deliver(new ResTotemActionMessage { totemId = 2, status = 1 });
			Assert.Equal(EM_TotemStatus.Actived, model.F_GetTotemStatus(2));
			List<CEquipItem> strengthable = model.F_GetCanStrengthEquipList();
			Assert.Equal(5, strengthable.Count);
			Assert.Equal(601L, strengthable[0].V_ID);

			ReqTotemStrengthenMessage strengthen = Sent<ReqTotemStrengthenMessage>(528302, () => model.F_StrengthEquip(601, new List<long> { 701 }, false));
			Assert.Equal(2, strengthen.totemId);
			Assert.Equal(0, strengthen.position);
			Assert.Equal(new List<long> { 701 }, strengthen.equipIds);
			Deliver(new ResTotemStrengthenMessage { totemId = 2, info = new TotemEquipInfo { id = 601, modelId = 6001, strengthenLev = 1 } });

			Assert.Equal(1, model.F_GetCanStrengthEquipList()[0].V_StrengLv);
			Assert.Equal(60, model.GetTotemStrengthInfo(model.F_GetCanStrengthEquipList()[0]).q_full_proficiency);
			// The totem's attributes by name, with what its worn (and strengthened) equipment adds.
			Assert.Equal(new[] { "Attack +200 [1eff00](+70)[-]", "Defense +80 [1eff00](+20)[-]" }, model.GetTotemAttrs());
		}

		// Totem pack: an item of type 74 is totem equipment (kept as equipment), any other item a
		// material; strengthening lists the materials first, then equipment of any quality.
		[Fact]
		public void TotemPackKeepsEquipmentApartFromMaterials()
		{
			TotemModel model = FrostTotemFullyWorn(7256);
			Deliver(new ResTotemAddMessage { info = new TotemEquipInfo { id = 702, modelId = 6003 } });

			List<CItemBase> materials = model.GetTotemItemsByCond(0, 0, 1);
			Assert.Equal(new[] { 701L, 702L }, materials.ConvertAll(m => m.V_ID).ToArray());
			Assert.IsNotType<CEquipItem>(materials[0]);
			Assert.IsType<CEquipItem>(materials[1]);
			Assert.Equal(EM_ItemType.Totem, materials[1].V_ItemType);
			Assert.Equal(2, ((CEquipItem)materials[1]).V_TotemPos);
		}

		private const string TASK_MAIN = "q_task_main";

		/// <summary>The shipped q_task_main header with one row: the fifth promotion's stage-1 task of lighting the wing scales.</summary>
		private static string[] FifthPromotionTask()
		{
			string[] shipped = File.ReadAllLines(Path.Combine(Application.dataPath, "Config", TASK_MAIN + ".txt"));
			return new[] { TASK_MAIN, shipped[0], Array.Find(shipped, l => l.StartsWith("30001\t")) };
		}

		// Fifth promotion: with the stage's lighting task, the light button sends the first wing
		// scale of the stage (103218); the answer (103219) lights it and the panel shows its bonus.
		[Fact]
		public void FifthPromotionLightsTheNextWingScale()
		{
			LoadTables(Shipped("q_soul_awakening"), FifthPromotionTask(), new[] { "q_item", ITEM_HEADER, ItemRow(3003, "Mount Skill Book") },
				new[] { "q_global", GLOBAL_HEADER, "893\t100\t", "63\t0\t0" });
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SoulAwakeningDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_InitConfigInfo();
			EnterAs(7257);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 900301, itemModelId = 3003, num = 3, gridId = 1 });
			Deliver(bag);
			Deliver(new ResMainTaskChangeMessage { task = new MainTaskInfo { modelId = 30001 } });
			try
			{
				MU.UI.Promotion.WinPromotionJob win = Open<MU.UI.Promotion.WinPromotionJob>(EM_WinType.WinPromotionJob);
				Assert.True(win.transform.Find("PanelFifthPromotionJob/m_LightUpBtn").gameObject.activeSelf);

				ReqOpenSoulGridMessage sent = Sent<ReqOpenSoulGridMessage>(103218, () => Click(win, "PanelFifthPromotionJob/m_LightUpBtn"));
				Assert.Equal(1, sent.soulGridId);
				ResOpenSoulGridsMessage lit = new ResOpenSoulGridsMessage();
				lit.ids.Add(1);
				Deliver(lit);

				Assert.Equal("20", Text(win, "PanelFifthPromotionJob/m_AttributeRoot/m_curAttackLab"));
				Assert.Equal(2, PromotionMgr.GetInstance().V_model.F_GetNextSoulGrid(false));
				Close(EM_WinType.WinPromotionJob);
			}
			finally
			{
				PromotionMgr.GetInstance().V_model.F_RefreshSoulGrid(new List<int>());
				MU.Task.TaskMgr.GetInstance().v_model.F_FinshTransTask(30001);
			}
		}

		// Boss window: its star soul page, opened as EM_WinMonsterBossPage.SoulStar (its tab's
		// data, 13), shows the server's souls (720404), and its stars only the effects each copies for itself (the
		// lit first star its fire, the current third its back alone, the fourth its twinkle; the templates stay
		// hidden); lighting sends the next soul (720402); with less soul than the next soul's 20 (q_soul
		// q_nextlv_piece) it shows "Not enough soul" and sends nothing.
		// A touch on the outdoor tab shows its page, the boss list, in place of the star soul page; a touch on
		// the star soul tab hides the list again. The loot log shows under neither page, only under its own tab.
		[Fact]
		public void BossWindowsStarSoulPageShowsAndLightsTheNextSoulOrRefusesItShortOfSoul()
		{
			LoadTables(Shipped("q_soul"));
			EnterAs(7259);
			MU.UI.Boss.WinMonsterBoss win = Open<MU.UI.Boss.WinMonsterBoss>(EM_WinType.WinMonsterBoss);
			const string PAGE = "m_TabBtnList/m_AllTabBtn/SoulStar/";
			win.F_ShowIndexTab((int)EM_WinMonsterBossPage.SoulStar);
			for (int i = 0; i < 150 && !win.transform.Find(PAGE + "TabPanelObj").gameObject.activeSelf; i++)
			{
				Frames(1);
				System.Threading.Thread.Sleep(10);
			}
			Frames(2);
			ResSoulInfoMessage souls = new ResSoulInfoMessage { soul = 30 };
			souls.soulIds.AddRange(new[] { 1, 2 });
			souls.attrbutes.AddRange(new[] { 20, 10, 100 });
			Deliver(souls);

			Assert.Equal("30", Text(win, PAGE + "TabPanelObj/m_totalSoulLabel"));
			Assert.Equal("20", Text(win, PAGE + "TabPanelObj/m_costLabel"));
			Frames(2);
			Transform stars = win.transform.Find(PAGE + "TabPanelObj/m_starSoulList/0");
			foreach (string star in new[] { "1", "3", "4", "Special" })
			{
				foreach (string effect in new[] { "m_fire", "m_normalBack", "m_kingBack", "m_twinkle" })
				{
					Assert.False(stars.Find(star + "/" + effect).gameObject.activeSelf);
				}
			}
			Assert.True(stars.Find("1/m_fire(Clone)").gameObject.activeSelf);
			Assert.False(stars.Find("3/m_fire(Clone)").gameObject.activeSelf);
			Assert.True(stars.Find("3/m_normalBack(Clone)").gameObject.activeSelf);
			Assert.False(stars.Find("4/m_normalBack(Clone)").gameObject.activeSelf);
			Assert.True(stars.Find("4/m_twinkle(Clone)").gameObject.activeSelf);
			ReqSoulLightMessage sent = Sent<ReqSoulLightMessage>(720402, () => Click(win, PAGE + "TabPanelObj/m_uplevelBtn"));
			Assert.Equal(3, sent.soulId);

			souls.soul = 19;
			Deliver(souls);
			Assert.Empty(SentIds(() => Click(win, PAGE + "TabPanelObj/m_uplevelBtn")));
			Assert.True(Shown("Not enough soul"));

			const string LIST = "m_TabBtnList/m_AllTabBtn/OutdoorBoss/";
			Click(win, LIST + "TabBtn");
			Frames(2);
			Assert.True(win.transform.Find(LIST + "TabPanelObj").gameObject.activeSelf);
			Assert.False(win.transform.Find(PAGE + "TabPanelObj").gameObject.activeSelf);
			Assert.Null(win.GetComponentInChildren<MU.UI.Boss.PanelBossDropLogs>());
			Click(win, PAGE + "TabBtn");
			Frames(2);
			Assert.False(win.transform.Find(LIST + "TabPanelObj").gameObject.activeSelf);
			Assert.True(win.transform.Find(PAGE + "TabPanelObj").gameObject.activeSelf);
			Assert.Null(win.GetComponentInChildren<MU.UI.Boss.PanelBossDropLogs>());

			// The loot log is the DropRecord tab's page (12), shown by its tab only.
			const string LOG = "m_TabBtnList/m_AllTabBtn/DropRecord/";
			MonsterBossMgr.GetInstance().F_SetBossDropList(new List<CBossDropInfo> { new CBossDropInfo { V_Log = "Ares defeated the Golden Dragon" } });
			Click(win, LOG + "TabBtn");
			Frames(2);
			Assert.False(win.transform.Find(PAGE + "TabPanelObj").gameObject.activeSelf);
			// Every log line shown on the page: the one copy's, no row template beside it.
			List<string> shownLogs = new List<string>();
			foreach (UILabel l in win.transform.Find(LOG + "TabPanelObj").GetComponentsInChildren<UILabel>())
			{
				if (l.name == "m_LblLog") shownLogs.Add(l.text);
			}
			Assert.Equal(new[] { "Ares defeated the Golden Dragon" }, shownLogs);
			Close(EM_WinType.WinMonsterBoss);
		}
	}
}
