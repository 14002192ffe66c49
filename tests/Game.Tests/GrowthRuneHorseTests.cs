using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.HorseSkill;
using MU.UI.Ring;
using MU.UI.rune;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Growth jobs from their windows: the rune chart's embed (a slot chosen, the
	/// rune list, the request, the server's slot change and pack removal on the chart) and the mount
	/// skill book (the chosen skill's details, learning it, the next level shown) and the eragon's
	/// dragon window (the server's dragon info, an upgrade and its answer).
	/// </summary>
	[Collection("socket")]
	public class GrowthRuneHorseTests : System.IDisposable
	{
		/// <summary>
		/// The tables these tests load are dropped afterwards: their rows read their text from this
		/// config's string table, which later tests replace.
		/// </summary>
		public void Dispose()
		{
			DBMgr.GetInstance().V_RuneConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HorseSkillConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_EragonGradeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_EragonSkillDB.F_UnLoadNoUseConfigInfo();
		}

		/// <summary>Waits (a bounded number of frames) for a window of that type to be made, then lets it start.</summary>
		private static T WaitWin<T>(EM_WinType type) where T : BaseWindow
		{
			for (int i = 0; i < 60; i++)
			{
				T win = UIManager.GetInstance().F_GetWindowByType(type) as T;
				if (win != null)
				{
					Frames(4);
					return win;
				}
				Frames(1);
			}
			Assert.Fail("window " + type + " did not open");
			return null;
		}

		private static void Close(EM_WinType type)
		{
			UIManager.GetInstance().F_CloseWin(type);
			Frames(2);
		}

		/// <summary>The shipped runes: Fire 1001 and 1002 (attack) and Ice 2001 (defence), as items and as rune rows.</summary>
		private static void RuneTables()
		{
			LoadShipped("q_item", "q_rune");
			MU.Common.UtilItem.InitUtilItemData();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			// The rune rows are read on first use: drop what an earlier load cached.
			DBMgr.GetInstance().V_RuneConfigDB.F_UnLoadNoUseConfigInfo();
		}

		/// <summary>The chart: 3 slots open, slot 1 holds Fire rune 501; the pack holds Ice 502 and Fire 503.</summary>
		private static WinRune OpenChart(long playerId)
		{
			RuneTables();
			EnterAs(playerId);
			Close(EM_WinType.WinRuneList);
			Close(EM_WinType.WinRune);
			ResAllRuneInfoMessage all = new ResAllRuneInfoMessage { enabledHoles = 3, runeExp = 150 };
			all.embedInfos.Add(new RuneInfo { position = 1, id = 501, modelId = 1001 });
			all.packInfos.Add(new RuneInfo { id = 502, modelId = 2001 });
			all.packInfos.Add(new RuneInfo { id = 503, modelId = 1002 });
			Deliver(all);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinRune);
			WinRune win = WaitWin<WinRune>(EM_WinType.WinRune);
			GrowthWindowTests.RuneTab(win, "Embed");
			return win;
		}

		private const string SLOTS = "m_TabBtnList/m_AllTabBtn/Embed/TabPanelObj/m_PosTransList/";

		// Rune embed: an empty slot chosen, the embed button lists the pack; a rune clicked sends
		// 731101 with its id and the slot; the server's slot change puts it on the chart, and its
		// removal from the pack leaves the list.
		[Fact]
		public void EmbeddingAPackRuneFillsTheChosenSlot()
		{
			WinRune win = OpenChart(9401);
			Assert.Equal("Lv.1", Text(win, SLOTS + "pos1/m_EmbedItemPrefab(Clone)/m_LvLabel"));
			Assert.Equal(string.Empty, Text(win, SLOTS + "pos0/m_EmbedItemPrefab(Clone)/m_LvLabel"));

			Click(win, SLOTS + "pos0/m_EmbedItemPrefab(Clone)");
			Click(win, "m_TabBtnList/m_AllTabBtn/Embed/TabPanelObj/m_EmbedBtnObj");
			WinRuneList list = WaitWin<WinRuneList>(EM_WinType.WinRuneList);
			Transform first = list.transform.Find("m_ScrollItemList/m_Grid/00000/m_ItemObj(Clone)");
			Assert.Contains("Rune of Ice", first.Find("m_NameLabel").GetComponent<UILabel>().text);

			ReqEmbedRuneMessage sent = Sent<ReqEmbedRuneMessage>(731101, () => UICamera.Notify(first.gameObject, "OnClick", null));
			Assert.Equal(502L, sent.runeId);
			Assert.Equal(0, sent.position);

			Deliver(new ResEmbedRuneChangedMessage { position = 0, id = 502, modelId = 2001 });
			Deliver(new ResRuneRemovedMessage { runeId = 502 });
			Frames(4);
			RuneModel model = RuneMgr.GetInstance().V_Model;
			Assert.Equal(502L, model.F_GetEmbedRuneDateObj(0).V_ID);
			Assert.False(model.V_PackRuns.ContainsKey(502));
			Assert.Equal("Lv.1", Text(win, SLOTS + "pos0/m_EmbedItemPrefab(Clone)/m_LvLabel"));
			Assert.Contains("Rune of Ice", Text(win, "m_TabBtnList/m_AllTabBtn/Embed/TabPanelObj/m_InfoView/m_NameLabel"));
			Assert.True(win.transform.Find("m_TabBtnList/m_AllTabBtn/Embed/TabPanelObj/m_ChangeBtnObj").gameObject.activeSelf);
			Assert.False(win.transform.Find("m_TabBtnList/m_AllTabBtn/Embed/TabPanelObj/m_EmbedBtnObj").gameObject.activeSelf);
			Close(EM_WinType.WinRuneList);
			Close(EM_WinType.WinRune);
		}

		// Rune list: a rune whose attribute an embedded rune already gives comes after the others
		// and is marked; for the slot being replaced its own attribute does not count.
		[Fact]
		public void RuneListPutsRunesOfAnEmbeddedAttributeLastAndMarked()
		{
			WinRune win = OpenChart(9402);
			Click(win, SLOTS + "pos0/m_EmbedItemPrefab(Clone)");
			Click(win, "m_TabBtnList/m_AllTabBtn/Embed/TabPanelObj/m_EmbedBtnObj");
			WinRuneList list = WaitWin<WinRuneList>(EM_WinType.WinRuneList);
			Assert.Equal("2/" + RuneMgr.GetInstance().V_Model.MAX_NUM, Text(list, "m_NumLabel"));
			Transform ice = list.transform.Find("m_ScrollItemList/m_Grid/00000/m_ItemObj(Clone)");
			Transform fire = list.transform.Find("m_ScrollItemList/m_Grid/00001/m_ItemObj(Clone)");
			Assert.Contains("Rune of Ice", ice.Find("m_NameLabel").GetComponent<UILabel>().text);
			Assert.False(ice.Find("m_HasMark").gameObject.activeSelf);
			Assert.Contains("Rune of Fire lv.2", fire.Find("m_NameLabel").GetComponent<UILabel>().text);
			Assert.True(fire.Find("m_HasMark").gameObject.activeSelf);
			Close(EM_WinType.WinRuneList);

			// Replacing the Fire rune of slot 1: the other Fire rune is no longer marked.
			Click(win, SLOTS + "pos1/m_EmbedItemPrefab(Clone)");
			Click(win, "m_TabBtnList/m_AllTabBtn/Embed/TabPanelObj/m_ChangeBtnObj");
			list = WaitWin<WinRuneList>(EM_WinType.WinRuneList);
			bool marked = false;
			foreach (RuneListItem item in list.GetComponentsInChildren<RuneListItem>())
			{
				if (item.name.EndsWith("(Clone)") && item.transform.Find("m_NameLabel").GetComponent<UILabel>().text.Contains("Fire"))
				{
					marked = item.transform.Find("m_HasMark").gameObject.activeSelf;
				}
			}
			Assert.False(marked);
			Close(EM_WinType.WinRuneList);

			// A change with rune id 0 empties the slot.
			Deliver(new ResEmbedRuneChangedMessage { position = 1, id = 0 });
			Frames(2);
			Assert.Null(RuneMgr.GetInstance().V_Model.F_GetEmbedRuneDateObj(1));
			Assert.Equal(string.Empty, Text(win, SLOTS + "pos1/m_EmbedItemPrefab(Clone)/m_LvLabel"));
			Close(EM_WinType.WinRune);
		}

		private const string HORSE_HEADER = "horse_id:str\tq_name:str\tq_level:int\thorse_item_id:int\tq_attack:int\tq_condition:str\tq_defense:int\tq_fighting_capacity:int\tq_horse_exp:int\tq_horse_stand:int\tq_layer:int\tq_maxHp:int\tq_model_unlock:int\tq_skill:str\tq_speed:int\tq_up_item_id:int";
		private const string HORSE_SKILL_HEADER = "q_id:int\tq_name:str\tq_type:int\tq_level:int\tq_cd:int\tq_desc:str\tq_icon_id:str\tq_item:str\tq_need_level:str\tq_skill_des:str\tq_skill_id:int";

		/// <summary>
		/// Mount layer 1 (levels 1-5), Gallop (group 1, three levels from mount level 2) and Roar
		/// (group 3, from mount level 5); the user rides layer 1 at level 3 and has learned Gallop 1.
		/// </summary>
		private static WinHorseSkill OpenSkillBook(long playerId)
		{
			LoadTables(new[] { "q_horse", HORSE_HEADER,
					"zq_1\tSwift Steed\t1\t0\t10\t\t5\t100\t50\t0\t1\t200\t0\t\t5\t2",
					"zq_1\tSwift Steed\t2\t0\t10\t\t5\t100\t50\t0\t1\t200\t0\t\t5\t2",
					"zq_1\tSwift Steed\t3\t0\t10\t\t5\t100\t50\t0\t1\t200\t0\t\t5\t2",
					"zq_1\tSwift Steed\t4\t0\t10\t\t5\t100\t50\t0\t1\t200\t0\t\t5\t2",
					"zq_1\tSwift Steed\t5\t0\t10\t\t5\t100\t50\t0\t1\t200\t0\t\t5\t2" },
				new[] { "q_horse_skill", HORSE_SKILL_HEADER,
					"101\tGallop\t1\t1\t10000\tSpeed +5%\ths_1\t3003_1\t1_2\t\t1",
					"102\tGallop\t1\t2\t10000\tSpeed +8%\ths_1\t3003_2\t1_3\t\t1",
					"103\tGallop\t1\t3\t10000\tSpeed +12%\ths_1\t3003_3\t1_5\t\t1",
					"301\tRoar\t2\t1\t20000\tFoes flee\ths_3\t3003_4\t1_5\t\t3" },
				new[] { "q_global", "q_id:int\tq_int_value:int\tq_string_value:str", "893\t100\t", "886\t0\t1" },
				new[] { "q_item", ITEM_HEADER, ItemRow(3003, "Mount Skill Book") });
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_HorseSkillConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HorseSkillConfigDB.F_InitConfigInfo();
			EnterAs(playerId);
			Close(EM_WinType.WinHorseSkill);
			MU.Skill.SkillMgr.GetInstance().V_SkillModel.ClearHorseSkillDataCache();
			ResHorseInfoMessage horse = new ResHorseInfoMessage { playerId = playerId, displayLayer = 1 };
			horse.horseRecords.Add(new HorseInfo { layer = 1, level = 3 });
			Deliver(horse);
			ResHorseSkillMessage skills = new ResHorseSkillMessage();
			skills.infos.Add(new HorseSkillInfo { id = 1, level = 1 });
			Deliver(skills);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinHorseSkill);
			return WaitWin<WinHorseSkill>(EM_WinType.WinHorseSkill);
		}

		private const string DETAIL = "m_skillPanel/m_SelectInfoView/";

		// Horse skills: the book shows the learned skill chosen; learning sends 126114 with its
		// group; the answer (126113) raises it to the next level, whose details the book then shows; at
		// the top level the learn button hides.
		[Fact]
		public void LearningAMountSkillShowsItsNextLevel()
		{
			WinHorseSkill win = OpenSkillBook(9411);
			Assert.Equal("Gallop", Text(win, DETAIL + "m_nameLabel"));
			Assert.Equal("1/3", Text(win, DETAIL + "m_LearnContent/m_lvLabel"));
			Assert.Equal("Speed +8%", Text(win, DETAIL + "m_LearnContent/m_NextLv/m_Desc2Label"));

			ReqHorseSkillStudyMessage sent = Sent<ReqHorseSkillStudyMessage>(126114, () => Click(win, "m_ButtomObj/m_learnBtnListener"));
			Assert.Equal(1, sent.skillModelId);

			Deliver(new ResHorseSkillStudyMsg { info = new HorseSkillInfo { id = 1, level = 2 } });
			Frames(2);
			Assert.Equal(2, MU.Skill.SkillMgr.GetInstance().V_SkillModel.F_GetHorseSkillByGroupId(1).V_Lv);
			Assert.Equal("2/3", Text(win, DETAIL + "m_LearnContent/m_lvLabel"));
			Assert.Equal("Speed +8%", Text(win, DETAIL + "m_LearnContent/m_Desc1Label"));

			// At its top level (3/3) the learn button hides with the cost area, so it can't be asked for again.
			GameObject learn = win.transform.Find("m_ButtomObj/m_learnBtnListener").gameObject;
			Assert.True(learn.activeInHierarchy);
			Sent<ReqHorseSkillStudyMessage>(126114, () => Click(win, "m_ButtomObj/m_learnBtnListener"));
			Deliver(new ResHorseSkillStudyMsg { info = new HorseSkillInfo { id = 1, level = 3 } });
			Frames(2);
			Assert.Equal("3/3", Text(win, DETAIL + "m_LearnContent/m_lvLabel"));
			Assert.False(learn.activeInHierarchy);
			Close(EM_WinType.WinHorseSkill);
		}

		// Horse skills: a skill whose mount level is not reached is locked (the mount it needs is
		// shown) and is not counted among the unlocked skills.
		[Fact]
		public void AMountSkillAboveTheMountsLevelStaysLocked()
		{
			WinHorseSkill win = OpenSkillBook(9412);
			Assert.Equal("1/2", Text(win, "m_unlockSkillNumLabel"));
			HorseSkillItem roar = null;
			foreach (HorseSkillItem item in win.GetComponentsInChildren<HorseSkillItem>())
			{
				roar = item.V_BindData != null && item.V_BindData.V_GroupId == 3 ? item : roar;
			}
			Assert.NotNull(roar);
			Assert.True(roar.V_BindData.V_IsLock);
			Assert.True(roar.transform.Find("m_LockMark").gameObject.activeSelf);
			Assert.Equal("Swift Steed", roar.transform.Find("m_LockLabel").GetComponent<UILabel>().text);

			// Chosen, its details show the not-learned page.
			UICamera.Notify(roar.gameObject, "OnClick", null);
			Assert.Equal("Roar", Text(win, DETAIL + "m_nameLabel"));
			Assert.True(win.transform.Find(DETAIL + "m_NotLearnContent").gameObject.activeSelf);
			Assert.False(win.transform.Find(DETAIL + "m_LearnContent").gameObject.activeSelf);
			Assert.Equal("0/1", Text(win, DETAIL + "m_NotLearnContent/m_lvLabel"));
			Close(EM_WinType.WinHorseSkill);
		}

		// With mount skills open (function 1113) the horse page lists the learned skill
		// (the shipped Gallop in a HorseSkillPanelItem row), and its skill button opens the book.
		[Fact]
		public void TheHorsePageListsTheLearnedSkillAndOpensTheBook()
		{
			LoadShipped("q_horse", "q_horse_skill", "q_global");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();    // the open functions' answer reaches the main UI's icons, which read it
			DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_HorseSkillConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HorseSkillConfigDB.F_InitConfigInfo();
			EnterAs(9413);
			MU.Skill.SkillMgr.GetInstance().V_SkillModel.ClearHorseSkillDataCache();
			Deliver(new ResAllOpenFunctionMessage { functionIds = new System.Collections.Generic.List<int> { (int)EM_QFunction.HorseSkill } });
			ResHorseInfoMessage horse = new ResHorseInfoMessage { playerId = 9413, displayLayer = 1 };
			horse.horseRecords.Add(new HorseInfo { layer = 1, level = 3 });
			Deliver(horse);
			ResHorseSkillMessage skills = new ResHorseSkillMessage();
			skills.infos.Add(new HorseSkillInfo { id = 1, level = 1 });
			Deliver(skills);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinHorse);
			WindowPagesTests.Tab(win, "Horse");
			try
			{
				HorseSkillPanelItem[] rows = win.transform.Find("m_TabBtnList/m_AllTabBtn/Horse/TabPanelObj/m_SkillScrollItemList").GetComponentsInChildren<HorseSkillPanelItem>();
				Assert.Equal("Gallop", Text(Assert.Single(rows), "m_skillLabel"));
				Click(win, "m_TabBtnList/m_AllTabBtn/Horse/TabPanelObj/m_btn_Temp");
				WaitWin<WinHorseSkill>(EM_WinType.WinHorseSkill);
			}
			finally
			{
				FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(EM_QFunction.HorseSkill, false);
				Close(EM_WinType.WinHorseSkill);
				Close(EM_WinType.WinHorse);
			}
		}

		private const string DRAGON_GRADE_HEADER = "q_id:str\tq_dragon_id:int\tq_grade:int\tq_name:str\tq_dragon_unlock:str\tq_dragon_core:int\tq_need_item:str\tq_attributes_client:str\tq_resource:str\tq_head_icon:str\tq_ui_pos1:int\tq_broadcast:int\tq_skill:str\tq_skill_client:str\tq_action:str";
		private const string DRAGON_SKILL_HEADER = "q_id:int\tq_name:str\tq_desc:str\tq_tips:str\tq_txt:str\tq_icon:str\tq_role_type_client:int\tq_use_type_client:int\tq_mp_client:int\tq_type:int\tq_value:str\tq_cd:int\tq_pos:int";

		/// <summary>
		/// The Azure Dragon (stages 1-3; stage 2 costs 200 essence and adds Dragon Wing) and the
		/// Ember Dragon (woken at Azure stage 3 with 5 scales); the user owns the Azure Dragon at
		/// stage 1 with 300 essence. The dragon window opens through UIManager as the main UI's
		/// dragon button opens it.
		/// </summary>
		private static WinDragonView OpenDragons(long playerId)
		{
			LoadTables(new[] { "q_dragon_grade", DRAGON_GRADE_HEADER,
					"1_1\t1\t1\tAzure Dragon\t\t0\t\t1_100_100\tlong_1\thead_1\t0\t0\t\t0_9001\tidle",
					"1_2\t1\t2\tAzure Dragon\t\t200\t\t1_200_200\tlong_1\thead_1\t0\t0\t\t0_9001_9002\tidle",
					"1_3\t1\t3\tAzure Dragon\t\t500\t\t1_350_350\tlong_1\thead_1\t0\t0\t\t0_9001_9002\tidle",
					"2_1\t2\t1\tEmber Dragon\t1_3\t800\t3004_5\t1_400_400\tlong_2\thead_2\t0\t0\t\t0_9003\tidle" },
				new[] { "q_dragon_skill", DRAGON_SKILL_HEADER,
					"9001\tDragon Breath\t\t\tBreath\tdskill_9001\t0\t1\t0\t1\t\t8000\t1",
					"9002\tDragon Wing\t\t\tWing\tdskill_9002\t0\t1\t0\t1\t\t12000\t2",
					"9003\tEmber Roar\t\t\tRoar\tdskill_9003\t0\t1\t0\t1\t\t15000\t3" },
				new[] { "q_item", ITEM_HEADER, ItemRow(3004, "Dragon Scale") });
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_EragonGradeDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_EragonSkillDB.F_InitConfigInfo();
			EnterAs(playerId);
			Close(EM_WinType.WinDragon);
			ResGetGragonInfoMessage info = new ResGetGragonInfoMessage { level = 1, dragonGradeExp = 300, showDragonId = 1 };
			PlayerDragonInfo azure = new PlayerDragonInfo { dragonId = 1, grade = 1 };
			azure.skillId.Add(9001);
			info.list.Add(azure);
			Deliver(info);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinDragon);
			WinDragonView win = WaitWin<WinDragonView>(EM_WinType.WinDragon);
			// The panel and its scene (a placeholder here) load asynchronously; the panel fills once both are in.
			for (int i = 0; i < 400 && !Loaded(win); i++)
			{
				Frames(1);
				System.Threading.Thread.Sleep(5);
			}
			Assert.True(Loaded(win), "the dragon panel did not fill");
			return win;
		}

		private static bool Loaded(WinDragonView win)
		{
			Transform exp = win.transform.Find("PanelDragonView(Clone)/m_DragonExp");
			return exp != null && !string.IsNullOrEmpty(exp.GetComponent<UILabel>().text);
		}

		private static int SkillIcons(Component panel)
		{
			int n = 0;
			foreach (MU.UI.Skillbook.EragonSkillItemIcon icon in panel.GetComponentsInChildren<MU.UI.Skillbook.EragonSkillItemIcon>())
			{
				n += icon.transform.parent.name == "m_SkillGrid" ? 1 : 0;
			}
			return n;
		}

		// Eragon: the dragon window shows the owned dragon's stage, essence against the next
		// stage's cost and its skills; the upgrade button sends 137004 for it; the answer (137203)
		// shows the new stage, the essence left and the skill it unlocked.
		[Fact]
		public void UpgradingTheDragonShowsItsNextStage()
		{
			WinDragonView win = OpenDragons(9421);
			PanelDragonView panel = win.GetComponentInChildren<PanelDragonView>();
			Assert.NotNull(panel);
			Assert.Equal("[FFFFFEFF]300[-]/200", Text(panel, "m_DragonExp"));
			Assert.True(panel.transform.Find("m_UpgradeBtn").gameObject.activeSelf);
			Assert.Equal(1, SkillIcons(panel));

			ReqUpGradeMessage sent = Sent<ReqUpGradeMessage>(137004, () => Click(panel, "m_UpgradeBtn"));
			Assert.Equal(1, sent.dragonId);

			ResDragonChangeMessage changed = new ResDragonChangeMessage { dragonGradeExp = 100, playerDragonInfo = new PlayerDragonInfo { dragonId = 1, grade = 2 } };
			changed.playerDragonInfo.skillId.AddRange(new[] { 9001, 9002 });
			changed.unLockSkill.Add(9002);
			Deliver(changed);
			Frames(2);
			Assert.Equal(2, EragonMgr.GetInstance().V_Model.GetDragonInfo(1).grade);
			Assert.Equal("[FF0000FF]100[-]/500", Text(panel, "m_DragonExp"));
			Assert.False(panel.transform.Find("m_UpgradeBtn").gameObject.activeSelf);
			Assert.Equal(2, SkillIcons(panel));
			Close(EM_WinType.WinDragon);
		}

		// Eragon: a dragon not yet woken shows its waking cost; while the owned dragon's stage and
		// the scales fall short it can't be woken (the disabled button, the essence in red).
		[Fact]
		public void ADragonNotYetWokenCantBeUnlockedBelowItsCondition()
		{
			WinDragonView win = OpenDragons(9422);
			PanelDragonView panel = win.GetComponentInChildren<PanelDragonView>();
			Assert.Empty(EragonMgr.GetInstance().V_Model.F_CheckDragonCanUnlock());

			panel.F_OnSelectDragon(panel.transform.Find("m_DragonTypeItemList/dragon_1").gameObject);
			Assert.Equal("[FF0000FF]300[-]/800", Text(panel, "m_DragonExp"));
			Assert.False(panel.transform.Find("m_UpgradeBtn").gameObject.activeSelf);
			Assert.True(panel.transform.Find("m_UpgradeDisBtn").gameObject.activeSelf);
			Close(EM_WinType.WinDragon);
		}
	}
}
