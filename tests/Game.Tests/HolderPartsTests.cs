// Parts that showed beside the holder their code switches, now under it (or saved hidden
// where their code shows them): each hidden where its code hides it and shown where its code shows it.
using System.Collections.Generic;
using Core.Panel;
using MU.Bag;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using MU.UI.Tip;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class HolderPartsTests
	{
		private static bool Seen(Component win, string path)
		{
			return win.transform.Find(path).gameObject.activeInHierarchy;
		}

		// The main UI's dungeon panel: hidden on a map; a dungeon's progress (700023, a normal dungeon) shows it with
		// the normal node's labels, the other nodes' and the pass rating's hidden.
		[Fact]
		public void TheDungeonPanelShowsInADungeonWithItsOwnNodeAlone()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_dungeon_base");
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(11101);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Assert.False(main.V_DungeonDetail.gameObject.activeInHierarchy);
				Deliver(new ResDungeonMessage { dungeonBean = new DungeonBean { type = 1, rounds = 1, maxRounds = 3, endTime = -1, dungeonId = 8001, moduleId = 8001 } });
				Assert.True(main.V_DungeonDetail.gameObject.activeInHierarchy);
				Assert.True(Seen(main.V_DungeonDetail, "m_goNormalDungeonDetail/m_LblTarget"));
				Assert.False(Seen(main.V_DungeonDetail, "m_goGuildBattleDetail/m_SelfResoure"));
				Assert.False(Seen(main.V_DungeonDetail, "m_goRingDungeonDetail/m_LblRingDungeonDetail"));
				Assert.False(Seen(main.V_DungeonDetail, "m_goMaterialDungeon/m_LblMaterialDungeonDetail"));
				Assert.False(Seen(main.V_DungeonDetail, "m_PassObj/m_PassDesc"));
				Assert.False(Seen(main.V_DungeonDetail, "m_RoundTip"));
			}
			finally
			{
				BattleMgr.GetInstance().V_UserModel.V_ResDungeonMessage = null;
				Close(EM_WinType.MainUIView);
			}
		}

		// The strengthen page: the worn sword below its top level shows the not-full panel (its icons), the top-level
		// panel hidden; the answer raising it to its top level 10 (130101) shows the top-level panel with its icon alone.
		[Fact]
		public void TheStrengthenPageShowsTheTopLevelPanelAloneAtTheTopLevel()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_item_strength", "q_systemmessage");
			Scene();
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 11121, itemModelId = 1, gridId = 1, num = 5 });
			Deliver(bag);
			Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = 11122, itemModelId = 3 }, posite = (int)EM_EquWearType.MainHand });
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinEquipMake);
			const string PAGE = "m_TabBtnList/m_AllTabBtn/Strength/TabPanelObj/";
			try
			{
				WindowPagesTests.Tab(win, "Strength");
				Until(() => Seen(win, PAGE + "m_NotFullPanel/m_CurIcon"));
				Assert.False(Seen(win, PAGE + "m_StrngthFullPanel/m_StrengthFullIcon"));
				Assert.Equal("Short Sword", Text(win, PAGE + "m_NotFullPanel/m_CurIcon/m_NameLabel"));

				Deliver(new ResStrengItemToClientMessage { equipInfo = new EquipInfo { itemId = 11122, itemModelId = 3, itemLevel = 10 } });
				Assert.True(Seen(win, PAGE + "m_StrngthFullPanel/m_StrengthFullIcon"));
				Assert.False(Seen(win, PAGE + "m_NotFullPanel/m_CurLvLabel"));
				Assert.Equal("Short Sword", Text(win, PAGE + "m_StrngthFullPanel/m_StrengthFullIcon/m_NameLabel"));
			}
			finally
			{
				Close(EM_WinType.WinEquipMake);
				Deliver(new UnwearEquipItemMessage { itemId = 11122, pos = (byte)EM_EquWearType.MainHand });
				Deliver(new ResItemInfosMessage { cellNum = 25 });
			}
		}

		// The role page: a Warrior's shows the physical attack row with its value, the magic one hidden with its value;
		// a Wizard's the other way round.
		[Fact]
		public void TheRolePageShowsTheAttackValueOfTheJobsRowAlone()
		{
			const string PAGE = "m_TabBtnList/m_AllTabBtn/Role/TabPanelObj/";
			foreach (int job in new[] { 101, 201 })
			{
				Scene();
				Deliver(new ResMyPlayerInfoMessage { personId = 11131, name = "Hero", level = 12, job = job });
				BaseWindow win = Open<BaseWindow>(EM_WinType.WinRole);
				try
				{
					WindowPagesTests.Tab(win, "Role");
					Assert.Equal(job == 101, Seen(win, PAGE + "m_HysicsAttack/m_lblPhysicsAttack"));
					Assert.Equal(job == 201, Seen(win, PAGE + "m_MagicAttack/m_lblMagicAttack"));
				}
				finally
				{
					Close(EM_WinType.WinRole);
				}
			}
		}

		// The wardrobe's bonus block shows only while its question button is held: before the wardrobe has a level its
		// tips alone; at level 2 the current and next levels' bonuses (q_fashion_wardrobe 2 and 3), the tips hidden.
		[Fact]
		public void TheWardrobesBonusBlockShowsWhileItsButtonIsHeld()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_fashion_attribute", "q_fashion_wardrobe", "q_systemsetting", "q_system_screen", "q_systemmessage");
			MU.Common.UtilItem.InitUtilItemData();
			DBMgr.GetInstance().V_FashionAttributeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FashionAttributeDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_FashionWardrobeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FashionWardrobeDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(11141);
			Deliver(new ResFashionDataMessage { wardrobeLevel = 0 });
			BaseWindow role = Open<BaseWindow>(EM_WinType.WinRole);
			const string PAGE = "m_TabBtnList/m_AllTabBtn/Fashion/TabPanelObj/";
			try
			{
				WindowPagesTests.Tab(role, "Fashion");
				GameObject question = role.transform.Find(PAGE + "m_questionButton").gameObject;
				Assert.False(Seen(role, PAGE + "m_Attribute"));
				UICamera.Notify(question, "OnPress", true);
				Assert.True(Seen(role, PAGE + "m_Attribute/_tips"));
				Assert.False(Seen(role, PAGE + "m_Attribute/_current/_currentLevel"));
				UICamera.Notify(question, "OnPress", false);
				Assert.False(Seen(role, PAGE + "m_Attribute"));

				Deliver(new ResFashionDataMessage { wardrobeLevel = 2 });
				Close(EM_WinType.WinRole);
				role = Open<BaseWindow>(EM_WinType.WinRole);
				WindowPagesTests.Tab(role, "Fashion");
				UICamera.Notify(role.transform.Find(PAGE + "m_questionButton").gameObject, "OnPress", true);
				Assert.False(Seen(role, PAGE + "m_Attribute/_tips"));
				Assert.Equal("2", Text(role, PAGE + "m_Attribute/_current/_currentLevel"));
				Assert.Equal("40", Text(role, PAGE + "m_Attribute/_current/_currentAttack"));
				Assert.Equal("400", Text(role, PAGE + "m_Attribute/_next/_nextHp"));
				Assert.True(Seen(role, PAGE + "m_Attribute/_next/_nextLevel"));
			}
			finally
			{
				Close(EM_WinType.WinRole);
				Deliver(new ResFashionDataMessage());
			}
		}

		// The role window: the choose page shows its model texture and frame, none of the create page's parts; the
		// create page its class text, skill toggles, model texture and frame, none of the choose page's.
		[Fact]
		public void EachRolePageShowsItsOwnPartsAlone()
		{
			StartupFlowTests.RunToRoleWindow((roleWin, frames) =>
			{
				string[] create = { "CreateRole_Panel/m_RoleSkillToggleList/Skill2", "CreateRole_Panel/m_TouchCreate", "CreateRole_Panel/m_RoleTypeDescription", "CreateRole_Panel/m_Chuangjue" };
				string[] choose = { "ChooseRole_Panel/m_TouchSelect", "ChooseRole_Panel/m_Xuanjue" };
				Assert.All(create, p => Assert.False(roleWin.Find(p).gameObject.activeInHierarchy));
				Assert.All(choose, p => Assert.True(roleWin.Find(p).gameObject.activeInHierarchy));

				UICamera.Notify(roleWin.Find("ChooseRole_Panel/CreateRoleBtn").gameObject, "OnClick", null);
				EngineLoop.RunFrame();
				Assert.All(create, p => Assert.True(roleWin.Find(p).gameObject.activeInHierarchy));
				Assert.All(choose, p => Assert.False(roleWin.Find(p).gameObject.activeInHierarchy));
				Assert.False(roleWin.Find("CreateRole_Panel/m_CreateEragonTipGO/m_CreateEragonTipLabel").gameObject.activeInHierarchy);
				Assert.False(roleWin.Find("CreateRole_Panel/m_RoleDescpUnlockGO").gameObject.activeInHierarchy);
				Assert.Equal("A warrior of close combat.", roleWin.Find("CreateRole_Panel/m_RoleTypeDescription").GetComponent<UILabel>().text);
			});
		}

		// An item tip's head rows: the Apple's shows no score, job, outfit or artifact row; the owned Short Sword's its
		// two scores under their rows; the Crimson Robe's its outfit exp under its row and its tier lines, which the
		// Apple's does not show.
		[Fact]
		public void AnItemTipShowsEachHeadRowUnderItsHolder()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_fashion_attribute");
			DBMgr.GetInstance().V_FashionAttributeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FashionAttributeDB.F_InitConfigInfo();
			Scene();
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 11161, itemModelId = 1, gridId = 1, num = 1 });
			bag.items.Add(new ItemInfo { itemId = 11162, itemModelId = 3, gridId = 2, num = 1 });
			bag.items.Add(new ItemInfo { itemId = 11163, itemModelId = 8101, gridId = 3, num = 1 });
			Deliver(bag);
			string[] rows = { "m_Head/m_baseScoreParent/m_baseScoreLabel", "m_Head/m_ScoreParent/m_scoreLabel", "m_Head/m_jobParent/m_jobLabel",
				"m_Head/m_fashionExpParent/m_fashionExp", "m_Head/m_ArtifactScoreParent/m_artifactScoreLabel", "m_Head/m_ArtifactPosParent/m_artifactPosLabel",
				"m_Head/m_ArtifactNeedFubenL", "m_Body/m_fashionContent" };
			try
			{
				UtilTip.F_ShowTip(BagMgr.GetInstance().V_BagModel.F_GetPackItem(11161L), EM_ItemTipType.ItemOnlyShow);
				WinTipItem tip = WaitFor<WinTipItem>(EM_WinType.WinEquipItemTip);
				Assert.All(rows, p => Assert.False(Seen(tip, p)));
				UtilTip.F_CloseAllTip();
				Frames(2);

				UtilTip.F_ShowTip(BagMgr.GetInstance().V_BagModel.F_GetPackItem(11162L), EM_ItemTipType.ItemOnlyShow);
				tip = WaitFor<WinTipItem>(EM_WinType.WinEquipItemTip);
				Assert.True(Seen(tip, rows[0]) && Seen(tip, rows[1]));
				Assert.False(Seen(tip, rows[3]) || Seen(tip, rows[4]) || Seen(tip, rows[7]));
				UtilTip.F_CloseAllTip();
				Frames(2);

				UtilTip.F_ShowTip(BagMgr.GetInstance().V_BagModel.F_GetPackItem(11163L), EM_ItemTipType.BagFashion);
				tip = WaitFor<WinTipItem>(EM_WinType.WinEquipItemTip);
				Assert.Equal("10", Text(tip, rows[3]));
				Assert.True(Seen(tip, rows[3]) && Seen(tip, rows[7]));
				Assert.False(Seen(tip, rows[1]));
			}
			finally
			{
				UtilTip.F_CloseAllTip();
				Deliver(new ResItemInfosMessage { cellNum = 25 });
				Frames(2);
			}
		}

		// The fifth promotion page: before a wing scale is lit its tips show and its stage's tasks are listed
		// (design_changejob5_task1_1: task 30001's goal, 0 of 6), the attribute block (current, next and
		// final values) hidden; once one is lit (103219) the block shows with the next stage's values, the final ones
		// and the tips hidden.
		[Fact]
		public void ThePromotionPageShowsItsAttributesOnceAScaleIsLit()
		{
			LoadShipped("q_soul_awakening", "q_task_main", "q_item", "q_global");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SoulAwakeningDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(11171);
			Deliver(new ResOpenSoulGridsMessage());
			Deliver(new ResMainTaskChangeMessage { task = new MainTaskInfo { modelId = 30001 } });
			const string PAGE = "PanelFifthPromotionJob/";
			try
			{
				BaseWindow win = Open<BaseWindow>(EM_WinType.WinPromotionJob);
				Assert.True(Seen(win, PAGE + "m_TipsRoot"));
				Assert.Equal("[f42200]Light the wing scales of stage 1 (0/6)[-]", Text(win, PAGE + "m_ShowTaskRoot/m_CurStageAllTasks"));
				Assert.False(Seen(win, PAGE + "m_AttributeRoot/m_curAttackLab"));
				Assert.False(Seen(win, PAGE + "m_AttributeRoot/m_FinalAttriRoot/m_FinalAttackLab"));
				Assert.False(Seen(win, PAGE + "m_AttributeRoot/m_HideFinalAttriRoot/m_NextAttackLab"));

				ResOpenSoulGridsMessage lit = new ResOpenSoulGridsMessage();
				lit.ids.Add(1);
				Deliver(lit);
				Assert.False(Seen(win, PAGE + "m_TipsRoot"));
				Assert.Equal("+120", Text(win, PAGE + "m_AttributeRoot/m_HideFinalAttriRoot/m_NextAttackLab"));
				Assert.True(Seen(win, PAGE + "m_AttributeRoot/m_HideFinalAttriRoot/m_NextAttackLab"));
				Assert.False(Seen(win, PAGE + "m_AttributeRoot/m_FinalAttriRoot/m_FinalAttackLab"));
				Assert.True(Seen(win, PAGE + "m_ShowTaskRoot/m_StageLabel"));
				Assert.False(Seen(win, PAGE + "m_NoShowTaskRoot/m_NoTaskLabel"));
			}
			finally
			{
				Close(EM_WinType.WinPromotionJob);
				PromotionMgr.GetInstance().V_model.F_RefreshSoulGrid(new List<int>());
				MU.Task.TaskMgr.GetInstance().v_model.F_FinshTransTask(30001);
			}
		}

		// The album's collection window for Lorencia (q_books_map: 3 normal cards, no better ones): the normal section
		// with its title and bonus, the better section's boss variant; the normal boss variant and the better section's
		// labels hidden.
		[Fact]
		public void TheAlbumsCollectionWindowShowsEachSectionsShownHolderAlone()
		{
			LoadShipped("q_books_base", "q_books_map", "q_books_resolve");
			DBMgr.GetInstance().V_BookConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(11181);
			ResGetMonsterBooksMessage books = new ResGetMonsterBooksMessage { level = 1 };
			books.monsterBookId.AddRange(new[] { 5, 6, 7 });
			books.equipMonsterBookId.AddRange(new[] { 0, 0, 0, 0 });
			Deliver(books);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinMonsterBookCollect, false, v => ((MU.UI.MonsterBook.WinMonsterBookCollect)v).F_InitInfo(100001), true, false, false);
			BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinMonsterBookCollect);
			try
			{
				Assert.True(Seen(win, "m_normal/m_lblNormalValue"));
				Assert.Equal("Life+100\nDefense+20\nAttack+30\n", Text(win, "m_normal/m_lblNormalValue"));
				Assert.True(Seen(win, "m_betterBoss"));
				Assert.False(Seen(win, "m_normalBoss"));
				Assert.False(Seen(win, "m_better/m_lblBetterTitle"));
				Assert.False(Seen(win, "m_better/m_lblBetterValue"));
			}
			finally
			{
				Close(EM_WinType.WinMonsterBookCollect);
			}
		}
	}
}
