// The red-dot checkers the main UI carries (the mount's, the shield's, the suit's, the totem's, the soul
// equipment's, the level gift's, the ring hunt's and the rune lottery's) and the Dots that show their tips where each
// is done, plus the bag button's full mark; each dot lit by its state and cleared by what changes it.
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class RedDotMoreTests : System.IDisposable
	{
		/// <summary>The tips and open functions these tests set are dropped, and the config rows they cached.</summary>
		public void Dispose()
		{
			Close(EM_WinType.WinHorse, EM_WinType.WinRole, EM_WinType.WinEquipMake, EM_WinType.WinLevelReward, EM_WinType.WinRune, EM_WinType.MainUIView);
			FunctionOpenMgr.GetInstance().V_Model.F_Init();
			DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ShieldConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_RuneConfigDB.F_UnLoadNoUseConfigInfo();
		}

		/// <summary>The player entered with only these functions open and this bag.</summary>
		private static void Enter(long playerId, EM_QFunction[] funcs, params ItemInfo[] items)
		{
			GrowthActivityJobTests.EnterAs(playerId);
			FunctionOpenMgr.GetInstance().V_Model.F_Init();
			foreach (EM_QFunction f in funcs)
			{
				FunctionOpenMgr.GetInstance().V_Model.F_AddOpenFunction(f, false);
			}
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.AddRange(items);
			Deliver(bag);
		}

		/// <summary>The main UI opened anew, so its checkers start.</summary>
		private static MainUIView OpenMain()
		{
			return Open<MainUIView>(EM_WinType.MainUIView);
		}

		private static bool Lit(Component win, string path)
		{
			return win.transform.Find(path).GetComponent<UISprite>().enabled;
		}

		private static ItemInfo Item(long id, int model, int num)
		{
			return new ItemInfo { itemId = id, itemModelId = model, gridId = (int)(id % 100), num = num };
		}

		// The mount: fodder (the Swift Steed's food, q_horse) in the bag lights the main UI's horse button
		// (HorseMainUIView) and, with 5 of it (q_global 425: 5 below stage 2), the feed button's upgrade dot
		// (HorseUpRemind); the fodder eaten clears both.
		[Fact]
		public void MountDotsFollowTheFodderInTheBag()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_horse", "q_item", "q_global", "q_horse_skill");
			DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_InitConfigInfo();
			Enter(7901, new[] { EM_QFunction.Horse }, Item(900003, 3001, 5));
			ResHorseInfoMessage horse = new ResHorseInfoMessage { playerId = 7901, displayLayer = 1 };
			horse.horseRecords.Add(new HorseInfo { layer = 1, level = 3, curExp = 20 });
			Deliver(horse);
			MainUIView main = OpenMain();
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinHorse);
			WindowPagesTests.Tab(win, "Guise");
			Assert.True(Lit(main, "m_MainUIBtns/m_HorseBtnObj/Dot"));
			Assert.True(Lit(win, "m_TabBtnList/m_AllTabBtn/Guise/TabPanelObj/m_btn_Feed/Dot"));

			Deliver(new ResItemRemoveMessage { itemId = 900003 });
			Assert.False(Lit(main, "m_MainUIBtns/m_HorseBtnObj/Dot"));
			Assert.False(Lit(win, "m_TabBtnList/m_AllTabBtn/Guise/TabPanelObj/m_btn_Feed/Dot"));
		}

		// The shield (CheckShieldView): 250 exp at level 2 (q_shield asks 200) lights the level-up button, and 4 Shield
		// Dust (item type 85, 50 star exp each) the dust button, as they cover the 200 star exp of the next star
		// (q_shield_advanced 1_0: 20 times q_global 1's 10); the level-up clears the first, the dust broken down into
		// 200 star exp clears the second and lights the star button.
		[Fact]
		public void ShieldDotsFollowTheExpAndTheDust()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_shield", "q_shield_advanced", "q_shield_skill", "q_item", "q_global");
			DBMgr.GetInstance().V_ShieldConfigDB.F_UnLoadNoUseConfigInfo();
			Enter(7902, new[] { EM_QFunction.Shield }, Item(900008, 8001, 4));
			Deliver(new ResShieldInfoMessage { maxShield = 1200, level = 2, stage = 1, exp = 250 });
			OpenMain();
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinRole);
			WindowPagesTests.Tab(win, "Shield");
			Assert.True(Lit(win, "m_TabBtnList/m_AllTabBtn/Shield/TabPanelObj/m_UpLvBtn/Dot"));
			Assert.True(Lit(win, "m_TabBtnList/m_AllTabBtn/Shield/TabPanelObj/m_DustBtn/Dot"));
			Assert.False(Lit(win, "m_TabBtnList/m_AllTabBtn/Shield/TabPanelObj/m_UpStepBtn/Dot"));

			Deliver(new ResShieldUpgradeMessage { maxShield = 1500, level = 3, exp = 50 });
			Assert.False(Lit(win, "m_TabBtnList/m_AllTabBtn/Shield/TabPanelObj/m_UpLvBtn/Dot"));
			Deliver(new ResItemRemoveMessage { itemId = 900008 });
			Deliver(new ResShieldStarExpChangeMessage { starExp = 200 });
			Assert.False(Lit(win, "m_TabBtnList/m_AllTabBtn/Shield/TabPanelObj/m_DustBtn/Dot"));
			Assert.True(Lit(win, "m_TabBtnList/m_AllTabBtn/Shield/TabPanelObj/m_UpStepBtn/Dot"));
		}

		// The suit (CheckSuitView): with the Knight Mail worn (quality 6 with one rare star, q_global 2's list), 5 Apples
		// picked up cover its first set (Knight Set stage 1: 2 Apples) and light the equip-make window's suit tab;
		// opening the tab clears it (PanelEquipSuit.DisableDot).
		[Fact]
		public void SuitTabDotLitByTheApplesAndClearedByTheTab()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_item", "q_item_strength", "q_wing_refine", "q_equip_promote", "q_suit_new", "q_refine_attr", "q_global", "q_systemmessage");
			BattleMgr.GetInstance().F_InitScenceMgr();
			Enter(7903, new[] { EM_QFunction.NewEquipSuit });
			EquipInfo mail = new EquipInfo { itemId = 44, itemModelId = 6 };
			mail.itemAttributes.Add(new EquipAttribute { attributeType = 1, attributeValue = 10 });
			Deliver(new WearEquipItemMessage { equip = mail, posite = (int)EM_EquWearType.Armor });
			OpenMain();
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinEquipMake);
			BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinEquipMake);
			Until(() => win.transform.Find("m_TabBtnList/m_AllTabBtn/Strength/TabPanelObj").gameObject.activeSelf);
			const string DOT = "m_TabBtnList/m_AllTabBtn/Suit/TabBtn/Dot";
			Assert.False(Lit(win, DOT));

			Deliver(new ResItemAddMessage { item = Item(900001, 1, 5) });
			Assert.True(Lit(win, DOT));
			Click(win, "m_TabBtnList/m_AllTabBtn/Suit/TabBtn");
			Until(() => win.transform.Find("m_TabBtnList/m_AllTabBtn/Suit/TabPanelObj").gameObject.activeInHierarchy);
			Assert.False(Lit(win, DOT));
		}

		// The totem (CheckTotemView): with the one totem the player may wake awake, a Spirit Stone picked up pays for one
		// more (q_global 977) and lights the totem button; the stone gone clears it.
		[Fact]
		public void TotemDotFollowsTheSpiritStone()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_totem", "q_totem_equip", "q_totem_strength", "q_totem_skill");
			Enter(7904, new[] { EM_QFunction.Totem });
			ResTotemMessage totems = new ResTotemMessage();
			totems.labels.Add(new TotemLabelInfo { totemId = 1, status = 1 });
			totems.labels.Add(new TotemLabelInfo { totemId = 2, status = 0 });
			Deliver(totems);
			MainUIView main = OpenMain();
			Assert.False(Lit(main, "m_MainUIBtns/m_TotemBtnObj/Dot"));

			Deliver(new ResItemAddMessage { item = Item(900011, 7001, 1) });
			Assert.True(Lit(main, "m_MainUIBtns/m_TotemBtnObj/Dot"));
			Deliver(new ResItemRemoveMessage { itemId = 900011 });
			Assert.False(Lit(main, "m_MainUIBtns/m_TotemBtnObj/Dot"));
		}

		// The soul equipment (SoulEquipMainView): a helm in the bag fits the empty helmet slot of every page and lights
		// their dots on the soul button; the helm worn on a page (it leaves the bag) clears them.
		[Fact]
		public void SoulEquipDotsFollowTheGearInTheBag()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item");
			SoulEquipMgr.GetInstance().V_Model.V_AddAttribute.Clear();
			Enter(7905, new EM_QFunction[0], Item(900009, 4, 1));
			MainUIView main = OpenMain();
			Assert.True(Lit(main, "m_MainUIBtns/m_SoulEquipBtn/Dot1"));
			Assert.True(Lit(main, "m_MainUIBtns/m_SoulEquipBtn/Dot5"));

			Deliver(new ResItemRemoveMessage { itemId = 900009 });
			Assert.False(Lit(main, "m_MainUIBtns/m_SoulEquipBtn/Dot1"));
			Assert.False(Lit(main, "m_MainUIBtns/m_SoulEquipBtn/Dot5"));
		}

		// The level gifts (LvGiftGetView): grade 10 claimable (125105) lights WinLevelReward's gift tab; the answer to its
		// claim, grade 10 taken, clears it.
		[Fact]
		public void LevelGiftTabDotFollowsTheClaimableGrade()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_systemmessage", "q_grade_reward");
			Enter(7906, new EM_QFunction[0]);
			ResGradeRewardInfoMessage states = new ResGradeRewardInfoMessage();
			states.list.Add(new GradeRewardInfo { grade = 10, status = 1, avaliableCount = 95 });
			Deliver(states);
			OpenMain();
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinLevelReward);
			try
			{
				Assert.True(Lit(win, "m_TabBtnList/m_AllTabBtn/LvGift/TabBtn/Dot"));
				states.list[0].status = 2;
				Deliver(states);
				Assert.False(Lit(win, "m_TabBtnList/m_AllTabBtn/LvGift/TabBtn/Dot"));
			}
			finally
			{
				states.list[0].status = 0;
				Deliver(states);
			}
		}

		// The ring hunt (RingActivityMainUIView): at step 1 with a one-star gear worn, the first goal is met and lights the
		// ring list's ring-find entry; the goal claimed (736161) clears it.
		[Fact]
		public void RingFindDotFollowsTheMetGoal()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_systemmessage", "q_ring", "q_ring_find_host");
			DBMgr.GetInstance().V_RingConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_RingActivityConfigDB.F_InitConfigInfo();
			MU.Ring.RingMgr.GetInstance().v_ringactivity.F_Release();
			Enter(7907, new[] { EM_QFunction.RingActivityOne });
			EquipInfo mail = new EquipInfo { itemId = 45, itemModelId = 6 };
			mail.itemAttributes.Add(new EquipAttribute { attributeType = 1, attributeValue = 10 });
			Deliver(new WearEquipItemMessage { equip = mail, posite = (int)EM_EquWearType.Armor });
			Deliver(new ResRingFindHostMessage { step = 1 });
			MainUIView main = OpenMain();
			try
			{
				Click(main, "m_PanelActivityIcon/m_BtnRingActivity");
				Until(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.AlertMainUIBtnList) != null);
				Frames(4);
				BaseAlert list = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.AlertMainUIBtnList);
				const string DOT = "m_Groups/Btn_RingActivity/Btn_RingFind/Dot";
				Assert.True(Lit(list, DOT));
				ResRingFindHostMessage gained = new ResRingFindHostMessage { step = 1 };
				gained.rewardIds.Add(1001);
				Deliver(gained);
				Assert.False(Lit(list, DOT));
			}
			finally
			{
				UIManager.GetInstance().F_CloseAlertType(EM_AlertType.AlertMainUIBtnList);
				MU.Ring.RingMgr.GetInstance().v_ringactivity.F_Release();
			}
		}

		// The rune lottery (CheckRuneLottery): a draw's cool-down (731344: 1 s) clears the rune window's lottery tab dot,
		// and once it has run out the checker lights it again.
		[Fact]
		public void RuneLotteryDotClearedByTheCoolDownAndLitWhenItEnds()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_rune");
			DBMgr.GetInstance().V_RuneConfigDB.F_UnLoadNoUseConfigInfo();
			Enter(7908, new[] { EM_QFunction.RuneLottery });
			Deliver(new ResAllRuneInfoMessage { enabledHoles = 3, runeExp = 300, lotteryCd = 0 });
			OpenMain();
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinRune);
			const string DOT = "m_TabBtnList/m_AllTabBtn/Lottery/TabBtn/Dot";
			Assert.True(Lit(win, DOT));

			Deliver(new ResRuneMiscChangedMessage { enabledHoles = 3, runeExp = 300, lotteryCd = 1 });
			Assert.False(Lit(win, DOT));
			Until(() => Lit(win, DOT));
			Assert.True(Lit(win, DOT));
		}

		// The bag button's full mark (BagFullDot): shown when the main UI starts with 3 of 5 cells free, not with 4.
		[Fact]
		public void BagButtonShowsFullWithThreeFreeCellsOrFewer()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item");
			GrowthActivityJobTests.EnterAs(7909);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 5 };
			bag.items.Add(Item(900001, 1, 5));
			bag.items.Add(Item(900002, 2, 3));
			Deliver(bag);
			MainUIView main = OpenMain();
			Assert.True(main.transform.Find("m_BtnBag/BagFullDot/m_txt_Full").gameObject.activeSelf);
			Assert.True(Lit(main, "m_BtnBag/BagFullDot"));

			// A sale frees a fourth cell: the bag model's Btn_Bag tip clears the mark on the open main UI.
			Deliver(new ResItemRemoveMessage { itemId = 900002 });
			Assert.False(main.transform.Find("m_BtnBag/BagFullDot/m_txt_Full").gameObject.activeSelf);
			Assert.False(Lit(main, "m_BtnBag/BagFullDot"));
		}
	}
}
