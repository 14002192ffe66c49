using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI;
using MU.UI.Common;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// The red dots: the checkers sit on the main UI (opened through UIManager as the
	/// loading does), the server's messages go through their handlers, and the Dot placed where
	/// each tip's function is done shows while the tip is on.
	/// </summary>
	[Collection("socket")]
	public class RedDotTests
	{
		/// <summary>The shipped tables, read again (holders cache rows), the user entered, and the functions opened (the others
		/// closed, every tip off, as at a login).</summary>
		private static void Enter(long playerId, string[] tables, params EM_QFunction[] open)
		{
			LoadShipped(tables);
			MU.Common.UtilItem.InitUtilItemData();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(playerId);
			Close(EM_WinType.MainUIView);
			FunctionOpenMgr.GetInstance().V_Model.F_Init();
			ResAllOpenFunctionMessage functions = new ResAllOpenFunctionMessage();
			foreach (EM_QFunction f in open)
			{
				functions.functionIds.Add((int)f);
			}
			Deliver(functions);
		}

		private static void Bag(params ItemInfo[] items)
		{
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.AddRange(items);
			Deliver(bag);
		}

		/// <summary>Whether the Dot at that path shows (its sprite enabled).</summary>
		private static bool Shown(Component root, string path)
		{
			Frames(2);
			Transform dot = root.transform.Find(path + "/Dot");
			Assert.NotNull(dot.GetComponent<Dot>());
			return dot.GetComponent<UISprite>().enabled;
		}

		private static MainUIView Main()
		{
			return Open<MainUIView>(EM_WinType.MainUIView);
		}

		// Mail: an unread mail in the list lights the main UI's mail button; reading it clears it.
		[Fact]
		public void AnUnreadMailShowsTheMailDotUntilItIsRead()
		{
			Enter(7901, new[] { "q_global", "q_item" });
			MainUIView main = Main();
			try
			{
				ResMailQueryListToClientMessage list = new ResMailQueryListToClientMessage();
				list.mailSummaryList.Add(new MailSummaryInfo { mailid = 901, szTitle = "Welcome", btRead = 0 });
				Deliver(list);
				Assert.True(Shown(main, "m_MainUIBtns/m_MailBtn"));

				Deliver(new ResMailQueryDetailToClientMessage { mailDetail = new MailDetailInfo { mailid = 901, szTitle = "Welcome", btRead = 1 } });
				Assert.False(Shown(main, "m_MainUIBtns/m_MailBtn"));
			}
			finally
			{
				Close(EM_WinType.MainUIView);
			}
		}

		// Seven days: at day 3 with day 1 taken the reward group's seven-day button shows its dot; once days 2 and 3
		// are taken it hides.
		[Fact]
		public void SevenDayRewardsLeftShowTheirDotUntilTaken()
		{
			Enter(7902, new[] { "q_global", "q_item" }, EM_QFunction.SevenDays);
			MainUIView main = Main();
			// The login state arrives with the main UI up: its checker hears it.
			ResSevenMessage seven = new ResSevenMessage { day = 3 };
			seven.rewards.Add(1);
			Deliver(seven);
			try
			{
				Click(main, "m_PanelActivityIcon/m_BtnReward");
				MU.UI.SystemTip.AlertMainUIBtnList alert = null;
				Until(() => (alert = GameObject.Find("GameEnter").GetComponentInChildren<MU.UI.SystemTip.AlertMainUIBtnList>()) != null);
				Assert.True(Shown(alert, "m_Groups/Btn_Reward/Btn_SevenDays"));

				Deliver(new ResSevenRewardMessage { rewardId = 2 });
				Assert.True(Shown(alert, "m_Groups/Btn_Reward/Btn_SevenDays"));
				Deliver(new ResSevenRewardMessage { rewardId = 3 });
				Assert.False(Shown(alert, "m_Groups/Btn_Reward/Btn_SevenDays"));
			}
			finally
			{
				UIManager.GetInstance().F_CloseAllAlert();
				Close(EM_WinType.MainUIView);
			}
		}

		// Kaifu: a ranking's claimable reward (700015, rankAward 1) lights its tab in WinKaiFuActivity (q_activities'
		// q_active names the page); the reward taken (rankAward 2) hides it, and the recharge tab stays dark. Each panel
		// message is one KaiFuInfoChange naming its activity: the checker's own store (F_SetKaiFuGetState) raises none,
		// which would send the checker and the kaifu rows back in with a function type taken for an activity id.
		[Fact]
		public void AClaimableKaifuRewardShowsItsTabDotUntilTaken()
		{
			Enter(7903, new[] { "q_global", "q_item", "q_activities", "q_active_event" });
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_InitConfigInfo();
			Main();
			ActivityModel model = ActivityMgr.GetInstance().V_Model;
			List<int> heard = new List<int>();
			Core.MVC.Notifier.StandardDelegate listen = args => heard.Add((int)args[0]);
			model.AddEventHandlerEx(EM_ActivityEvent.KaiFuInfoChange, listen);
			try
			{
				Deliver(new ResActivityAwardPanelMessage { activityId = 20001, myRank = 2, rankAward = 1, normalAward = 2, endTimestamp = 1765152000 });
				BaseWindow win = Open<BaseWindow>(EM_WinType.WinKaiFuActivity);
				Assert.Equal(new[] { 20001 }, heard);
				Assert.True(Shown(win, "m_TabBtnList/m_AllTabBtn/Gem/TabBtn"));
				Assert.False(Shown(win, "m_TabBtnList/m_AllTabBtn/Recharge/TabBtn"));

				Deliver(new ResActivityAwardPanelMessage { activityId = 20001, myRank = 2, rankAward = 2, normalAward = 2, endTimestamp = 1765152000 });
				Assert.False(Shown(win, "m_TabBtnList/m_AllTabBtn/Gem/TabBtn"));
			}
			finally
			{
				model.RemoveEventHandleEx(EM_ActivityEvent.KaiFuInfoChange, listen);
				Close(EM_WinType.WinKaiFuActivity);
				Close(EM_WinType.MainUIView);
			}
		}

		// Purify: the worn Short Sword (q_max_promote 10_5) and 5 Apples (q_equip_promote 1_1_1 costs 2) light the
		// purify tab of WinEquipMake; opening that tab clears it (PanelEquipPurify.OnEnable).
		[Fact]
		public void AnAffordablePurifyShowsThePurifyTabDotUntilTheTabIsOpened()
		{
			Enter(7905, new[] { "q_global", "q_item", "q_equip_promote" }, EM_QFunction.EquipPurify);
			ResMyPlayerInfoMessage info = new ResMyPlayerInfoMessage { personId = 7905, name = "hero", level = 120 };
			info.equips.Add(new EquipInfo { itemId = 900005, itemModelId = 3 });
			Deliver(info);
			Bag(new ItemInfo { itemId = 900001, itemModelId = 1, num = 5, gridId = 1 });
			Main();
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinEquipMake);
			BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinEquipMake);
			try
			{
				Assert.True(Shown(win, "m_TabBtnList/m_AllTabBtn/Purify/TabBtn"));

				// The tabs answer once the window's open effect has shown the first one.
				Until(() => win.transform.Find("m_TabBtnList/m_AllTabBtn/Strength/TabPanelObj").gameObject.activeSelf);
				Click(win, "m_TabBtnList/m_AllTabBtn/Purify/TabBtn");
				Until(() => win.transform.Find("m_TabBtnList/m_AllTabBtn/Purify/TabPanelObj").gameObject.activeSelf);
				Assert.False(Shown(win, "m_TabBtnList/m_AllTabBtn/Purify/TabBtn"));
			}
			finally
			{
				Close(EM_WinType.WinEquipMake);
				Close(EM_WinType.MainUIView);
			}
		}

		// Attribute items: with a mount, a Mount Pill (q_attribute q_function 1, used 0 of 5 times) lights the horse
		// page's attribute-item button; the pill used up (it leaves the bag) clears it.
		[Fact]
		public void AMountPillShowsTheHorseAttributeItemDotUntilUsed()
		{
			Enter(7906, new[] { "q_global", "q_item", "q_attribute", "q_horse" }, EM_QFunction.HorseAttrItem);
			DBMgr.GetInstance().V_BattleExpConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_InitConfigInfo();
			ResHorseInfoMessage horse = new ResHorseInfoMessage { playerId = 7906, displayLayer = 1 };
			horse.horseRecords.Add(new HorseInfo { layer = 1, level = 3 });
			Deliver(horse);
			Bag(new ItemInfo { itemId = 900012, itemModelId = 7102, num = 1, gridId = 3 });
			Main();
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinHorse);
			WindowPagesTests.Tab(win, "Horse");
			try
			{
				Assert.True(Shown(win, "m_TabBtnList/m_AllTabBtn/Horse/TabPanelObj/m_HorseAttrItemBtn"));

				Deliver(new ResItemRemoveMessage { itemId = 900012 });
				Assert.False(Shown(win, "m_TabBtnList/m_AllTabBtn/Horse/TabPanelObj/m_HorseAttrItemBtn"));
			}
			finally
			{
				Close(EM_WinType.WinHorse);
				Close(EM_WinType.MainUIView);
			}
		}

		// Dragon: Dragon Bones (q_type 95) joining the bag light the dragon page's decompose button; broken down (they
		// leave the bag) they clear it.
		[Fact]
		public void DragonBonesShowTheDecomposeDotUntilBrokenDown()
		{
			Enter(7907, new[] { "q_global", "q_item", "q_dragon_grade", "q_dragon_skill" }, EM_QFunction.EragonCultivate);
			DBMgr.GetInstance().V_EragonGradeDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_EragonSkillDB.F_InitConfigInfo();
			Bag();
			ResGetGragonInfoMessage dragon = new ResGetGragonInfoMessage { level = 1, dragonGradeExp = 300, showDragonId = 1 };
			dragon.list.Add(new PlayerDragonInfo { dragonId = 1, grade = 1 });
			Deliver(dragon);
			Main();
			Close(EM_WinType.WinDragon);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinDragon);
			MU.UI.Ring.PanelDragonView panel = null;
			for (int i = 0; i < 400 && panel == null; i++)
			{
				panel = win.GetComponentInChildren<MU.UI.Ring.PanelDragonView>();
				Frames(1);
			}
			try
			{
				Assert.False(Shown(panel, "m_DecomposeBtn"));
				Deliver(new ResItemAddMessage { item = new ItemInfo { itemId = 900020, itemModelId = 9501, num = 2, gridId = 5 } });
				Assert.True(Shown(panel, "m_DecomposeBtn"));

				Deliver(new ResItemRemoveMessage { itemId = 900020 });
				Assert.False(Shown(panel, "m_DecomposeBtn"));
			}
			finally
			{
				Close(EM_WinType.WinDragon);
				Close(EM_WinType.MainUIView);
			}
		}

		// Eudemon: at star 1 of step 1 with 120 star exp (q_magicbook_quality: 100 needed) the eudemon window's
		// level-up button shows its dot, and 2 Spirit Pearls (50 each; q_global 555: 100 below level 30) its swallow
		// button; the level-up's answer (star 2, the top one) and the pearls swallowed clear them.
		[Fact]
		public void TheEudemonsLevelUpAndSwallowDotsFollowItsStarExpAndPearls()
		{
			Enter(7908, new[] { "q_global", "q_item", "q_magicbook_quality", "q_magicbook_level" });
			DBMgr.GetInstance().V_EudemonCofigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_EudemonCofigDB.F_InitConfigInfo();
			Bag(new ItemInfo { itemId = 900013, itemModelId = 5201, num = 2, gridId = 4 });
			BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.MAGICBOOK_QUALITY, 0);
			BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			try
			{
				Deliver(new ResChangeMagicbookShowMessage { playerId = 7908, type = 1 });
				Main();
				BaseWindow win = Open<BaseWindow>(EM_WinType.WinEudemon);
				ResMagicbookMessage steps = new ResMagicbookMessage { starExp = 120 };
				steps.infos.Add(new MagicbookStepInfo { type = 1, step = 1 });
				Deliver(steps);
				Assert.True(Shown(win, "m_LvUpBtn"));
				Assert.True(Shown(win, "m_SwallowBtn"));

				Deliver(new ResMagicPetUpStepMessage { type = 1, step = 2, stepExp = 20 });
				Assert.False(Shown(win, "m_LvUpBtn"));
				Deliver(new ResItemRemoveMessage { itemId = 900013 });
				Assert.False(Shown(win, "m_SwallowBtn"));
			}
			finally
			{
				Close(EM_WinType.WinEudemon);
				Close(EM_WinType.MainUIView);
				BattleMgr.GetInstance().V_AllViewMgr.F_ClearMapView(true);
				DBMgr.GetInstance().V_EudemonCofigDB.F_UnLoadNoUseConfigInfo();
			}
		}

		// Runes: an Ice rune in the pack, of an attribute no slotted rune has, lights the rune window's embed tab;
		// embedded (the slot changed, the rune out of the pack) the pack holds only a second Fire rune and it clears.
		[Fact]
		public void ARuneOfANewAttributeShowsTheEmbedTabDotUntilEmbedded()
		{
			Enter(7909, new[] { "q_global", "q_item", "q_rune" }, EM_QFunction.Rune);
			DBMgr.GetInstance().V_RuneConfigDB.F_UnLoadNoUseConfigInfo();
			ResAllRuneInfoMessage all = new ResAllRuneInfoMessage { enabledHoles = 3, runeExp = 150 };
			all.embedInfos.Add(new RuneInfo { position = 1, id = 501, modelId = 1001 });
			all.packInfos.Add(new RuneInfo { id = 502, modelId = 2001 });
			all.packInfos.Add(new RuneInfo { id = 503, modelId = 1002 });
			Deliver(all);
			Main();
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinRune);
			try
			{
				Assert.True(Shown(win, "m_TabBtnList/m_AllTabBtn/Embed/TabBtn"));

				Deliver(new ResEmbedRuneChangedMessage { position = 0, id = 502, modelId = 2001 });
				Deliver(new ResRuneRemovedMessage { runeId = 502 });
				Assert.False(Shown(win, "m_TabBtnList/m_AllTabBtn/Embed/TabBtn"));
			}
			finally
			{
				Close(EM_WinType.WinRuneList);
				Close(EM_WinType.WinRune);
				Close(EM_WinType.MainUIView);
				DBMgr.GetInstance().V_RuneConfigDB.F_UnLoadNoUseConfigInfo();
			}
		}

		// War title: a Title Crest (the new-title item type) joining the bag lights the main UI's role button; used
		// (it leaves the bag) it clears it.
		[Fact]
		public void ATitleCrestShowsTheRoleButtonDotUntilUsed()
		{
			Enter(7910, new[] { "q_global", "q_item" }, EM_QFunction.NewTitle);
			Bag();
			MainUIView main = Main();
			try
			{
				Assert.False(Shown(main, "m_MainUIBtns/m_PlayerBtn"));
				Deliver(new ResItemAddMessage { item = new ItemInfo { itemId = 900003, itemModelId = 2101, num = 1, gridId = 3 } });
				Assert.True(Shown(main, "m_MainUIBtns/m_PlayerBtn"));

				Deliver(new ResItemRemoveMessage { itemId = 900003 });
				Assert.False(Shown(main, "m_MainUIBtns/m_PlayerBtn"));
			}
			finally
			{
				Close(EM_WinType.MainUIView);
			}
		}
	}
}
