// Parts that sat beside the holder their code switches (or had no line, so the placeholder
// showed them): each is hidden where its code hides it and shown where its code shows it.
using System;
using System.Linq;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI;
using MU.UI.activity;
using MU.UI.EquipMake;
using MU.UI.rune;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class HolderPartsMoreTests : IDisposable
	{
		public void Dispose()
		{
			DBMgr.GetInstance().V_RuneConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
		}

		private static bool Shows(Component pRoot, string pPath)
		{
			Transform t = pRoot.transform.Find(pPath);
			Assert.NotNull(t);
			return t.gameObject.activeInHierarchy;
		}

		// The magic hollow's result: a success shows its own countdown and effect, not the fail view's; a failure
		// the fail view's countdown (`Leaving the dungeon in …s`) and effect, not the success's.
		[Fact]
		public void TheHollowResultShowsOnlyItsOwnViewsCountdownAndEffect()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_dungeon_base");
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			EnterAs(11101);
			Deliver(new ResDungeonSuccessMessage { dungeonId = 8101, rank = 1, time = 95, exp = 45000 });
			WinMagicHollowDone done = WaitFor<WinMagicHollowDone>(EM_WinType.WinMagicHollowDone);
			try
			{
				Assert.True(Shows(done, "m_SuccessObj/m_LblSuccessExit") && Shows(done, "m_SuccessEff") && Shows(done, "m_SuccessObj/m_TitleLabel") && Shows(done, "m_SuccessObj/m_EvaluatSpr"));
				Assert.False(Shows(done, "m_FailObj/m_LblFailExit") || Shows(done, "m_FailEff"));
			}
			finally
			{
				Close(EM_WinType.WinMagicHollowDone);
			}
			Deliver(new ResDungeonFailedMessage { dungeonId = 8101 });
			done = WaitFor<WinMagicHollowDone>(EM_WinType.WinMagicHollowDone);
			try
			{
				Until(() => Text(done, "m_FailObj/m_LblFailExit") != string.Empty);
				Assert.StartsWith("Leaving the dungeon in", Text(done, "m_FailObj/m_LblFailExit"));
				Assert.True(Shows(done, "m_FailObj/m_LblFailExit") && Shows(done, "m_FailEff"));
				Assert.False(Shows(done, "m_SuccessObj/m_LblSuccessExit") || Shows(done, "m_SuccessEff"));
			}
			finally
			{
				Close(EM_WinType.WinMagicHollowDone);
			}
		}

		// The old-friends page: the claim button sits in the Android group the page shows, the iOS one in the iOS
		// group it hides.
		[Fact]
		public void TheOldFriendsPageShowsOnlyTheAndroidClaimButton()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_systemmessage", "q_activities");
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityOpenConfigDB.F_InitConfigInfo();
			EnterAs(11102);
			Deliver(new ResActivityLoginCallBackPanelMessage { activityId = 10030, endTimestamp = 2000000000, hasCalledNum = 1, callBackSN = 77001, activeDays = 2, needActiveDays = 5, activeDayLimit = 60, worldLevel = 100 });
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinReturnActivity);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Thanks/TabBtn");
				PanelThanksOldFriends thanks = ActivityWindowTests.Page<PanelThanksOldFriends>(win);
				Assert.True(Shows(thanks, "m_AndriodObjs/m_GetBtn"));
				Assert.False(Shows(thanks, "m_IosObjs/m_IosGetBtn"));

				// Opened before the recall state is there, the page shows what the answer to its request
				// brings: the reward of q_activities 10030 (item 3) and the time left, not `Ended`.
				Close(EM_WinType.WinReturnActivity);
				Deliver(new ResActivityLoginCallBackPanelMessage());
				win = Open<BaseWindow>(EM_WinType.WinReturnActivity);
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Thanks/TabBtn");
				thanks = ActivityWindowTests.Page<PanelThanksOldFriends>(win);
				Deliver(new ResActivityLoginCallBackPanelMessage { activityId = 10030, endTimestamp = 2000000000, hasCalledNum = 1, callBackSN = 77001, activeDays = 2, needActiveDays = 5, activeDayLimit = 60, worldLevel = 100 });
				Assert.Single(thanks.transform.Find("m_Grid").GetComponentsInChildren<MU.UI.Base.ItemIconBase>());
				Assert.NotEqual("Ended", Text(thanks, "m_TimeLabel"));
			}
			finally
			{
				Close(EM_WinType.WinReturnActivity);
				DBMgr.GetInstance().V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
			}
		}

		// The rune lottery result: a free draw shows the free mark alone and the ten-draw cost (`100`, q_global 1404:
		// 3002_100); once the server starts the cool-down (731344 lotteryCd 600) the paid draw's cost (`10`) and the
		// cool-down show, the free mark hidden.
		[Fact]
		public void TheRuneLotteryResultShowsTheCostAndCoolDownOnlyWhenNotFree()
		{
			WinRune rune = GrowthWindowTests.RunePage(11103);
			try
			{
				GrowthWindowTests.RuneTab(rune, "Lottery");
				ResRuneLotteryMessage drawn = new ResRuneLotteryMessage { lottery = true, runeExp = 300, runeFragmentNum = 110, crystal = 40 };
				drawn.runeModelIds.Add(1003);
				Deliver(drawn);
				WinRuneLotteryResult result = WaitFor<WinRuneLotteryResult>(EM_WinType.WinRuneLotteryResult);
				Assert.True(Shows(result, "m_FreeObjs"));
				Assert.False(Shows(result, "m_NotFreeObjs/m_CastLabel") || Shows(result, "m_CDObjs/m_CDLabel") || Shows(result, "m_NotLotteryObjs/m_ItemIcon"));
				Assert.Equal("100", Text(result, "m_TenCostLabel"));

				Deliver(new ResRuneMiscChangedMessage { enabledHoles = 3, runeExp = 300, runeFragmentNum = 110, crystal = 40, lotteryCd = 600 });
				Frames(2);
				Assert.False(Shows(result, "m_FreeObjs"));
				Assert.True(Shows(result, "m_NotFreeObjs/m_CastLabel") && Shows(result, "m_CDObjs/m_CDLabel"));
				Assert.Equal("10", Text(result, "m_NotFreeObjs/m_CastLabel"));
				Assert.StartsWith("Free again in 00:", Text(result, "m_CDObjs/m_CDLabel"));
			}
			finally
			{
				Deliver(new ResRuneMiscChangedMessage { enabledHoles = 3, lotteryCd = 0 });
				GrowthWindowTests.RuneTab(rune, "Embed");
				Close(EM_WinType.WinRuneLotteryResult, EM_WinType.WinRune);
			}
		}

		// The wing refine tab: the all-refined mark is hidden on a wing of HP 200, and shows once a refine fills
		// each stat its q_value caps (HP 1000, damage reduction and attack recovery 500), the HP's own mark hidden.
		[Fact]
		public void TheWingRefineTabShowsTheAllRefinedMarkOnlyOnAFullWing()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_item", "q_item_strength", "q_wing_refine", "q_equip_promote", "q_suit_new", "q_refine_attr", "q_global", "q_systemmessage");
			Scene();
			Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = 11104, itemModelId = 5, refineHp = 200 }, posite = (int)EM_EquWearType.Wing });
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinEquipMake);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/WingRefine/TabBtn");
				PanelWingRefine panel = ActivityWindowTests.Page<PanelWingRefine>(win);
				Assert.False(Shows(panel, "m_AllFullObj"));

				Deliver(new ResWingRefineMessage { equipInfo = new EquipInfo { itemId = 11104, itemModelId = 5, refineHp = 1000, destiny = 500, vampirePercent = 500 } });
				Assert.True(Shows(panel, "m_AllFullObj"));
				Assert.False(Shows(panel, "m_InfoObj/m_HPFullObj"));
			}
			finally
			{
				// The window reopens on the tab shown last: back to the first (strengthen) tab.
				win.F_ShowIndexTab(0);
				Close(EM_WinType.WinEquipMake);
				Deliver(new UnwearEquipItemMessage { itemId = 11104, gridId = 9, pos = (byte)EM_EquWearType.Wing });
			}
		}

		// The pray window: a free gold prayer shows no cost; a paid one (2 left, a cool-down) its cost, 20, in the
		// cost block.
		[Fact]
		public void ThePrayWindowShowsTheGoldCostOnlyForAPaidPrayer()
		{
			LoadShipped("q_vip");
			DBMgr.GetInstance().V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_InitConfigInfo();
			EnterAs(11105);
			Close(EM_WinType.MainUIView);    // no main UI for the closing pray window to restore
			WinPray win = Open<WinPray>(EM_WinType.WinPray);
			try
			{
				ResPrayInfoMessage info = new ResPrayInfoMessage();
				info.prayInfo = new PrayInfo { prayGold = 5000, prayGoldCost = 20, prayGoldRemainTimes = 3, prayExp = 8000, prayExpCost = 30, prayExpRemainTimes = 5, prayGoldCd = 0 };
				Deliver(info);
				Assert.True(Shows(win, "m_sp_freePra"));
				Assert.False(Shows(win, "m_PrayMoneyCostobj/m_PrayMoneyCostOneTimeTxt"));

				info.prayInfo.prayGoldRemainTimes = 2;
				info.prayInfo.prayGoldCd = 600;
				Deliver(info);
				Assert.False(Shows(win, "m_sp_freePra"));
				Assert.True(Shows(win, "m_PrayMoneyCostobj/m_PrayMoneyCostOneTimeTxt"));
				Assert.Equal("20", Text(win, "m_PrayMoneyCostobj/m_PrayMoneyCostOneTimeTxt"));
			}
			finally
			{
				Close(EM_WinType.WinPray);
			}
		}

		// The guild boss: before the challenge the HP bar and value are hidden with m_Blood; with the boss dungeon
		// open (730321 dungeonOpen 1) they show, `300/300`.
		[Fact]
		public void TheGuildBossShowsItsHpOnlyDuringTheChallenge()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_monster", "q_guildbanner");
			DBMgr.GetInstance().V_GuildConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			EnterAs(11106);
			GuildModel model = GuildMgr.GetInstance().v_model;
			model.F_ClearUser();
			Deliver(new ResGuildInfoMessage { guildInfo = new GuildInfo { guildId = 77, guildName = "Lions", guildLevel = 2, memberCount = 2, maxMember = 30 } });
			Deliver(new ResBannerBossInfoMessage { monsterModelId = 3001, bossName = "Wolf", feedStock = 50, maxWeekBossCount = 2, currentBossHp = 300, canStartDungeon = true });
			BaseWindow boss = Open<BaseWindow>(EM_WinType.GuildBoss);
			try
			{
				Assert.False(Shows(boss, "m_Blood/m_BloodText") || Shows(boss, "m_Blood/m_BloodProgress"));
				Deliver(new ResBannerBossInfoMessage { monsterModelId = 3001, bossName = "Wolf", feedStock = 20, weekBossCount = 1, maxWeekBossCount = 2, currentBossHp = 300, dungeonOpen = 1 });
				Assert.True(Shows(boss, "m_Blood/m_BloodText") && Shows(boss, "m_Blood/m_BloodProgress"));
				Assert.Equal("300/300", Text(boss, "m_Blood/m_BloodText"));
			}
			finally
			{
				Close(EM_WinType.GuildBoss);
				model.V_GuildId = 0;
				model.F_ClearUser();
			}
		}

		// The auction market: its filter options show only in their popups: none on the page (each template there once,
		// in its popup, hidden with it; no leftover copies beside the page), the quality options
		// (the template and its copies `Blue`, `Purple`, `Orange`) once the quality button opens its popup, the stage
		// options (`Step 4`, `Step 5`) once the stage button opens its own, which closes the quality one.
		[Fact]
		public void TheAuctionFilterOptionsShowOnlyInTheirOpenPopup()
		{
			LoadShipped("q_marketing", "q_item", "q_system_screen");
			DBMgr.GetInstance().V_AuctionConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_AuctionConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			EnterAs(11107);
			BaseWindow auction = Open<BaseWindow>(EM_WinType.WinAuction);
			const string PAGE = "m_TabBtnList/m_AllTabBtn/Market/TabPanelObj/";
			Func<string, string[]> options = popup => auction.transform.Find(PAGE + popup).GetComponentsInChildren<UIButton>().Select(b => Text(b, "Label")).ToArray();
			try
			{
				Until(() => auction.transform.Find(PAGE + "m_typeChoose/m_typeParent/m_AuctionMaretType(Clone)") != null);
				foreach (string[] filter in new[] { new[] { "outStand", "outStandBtn" }, new[] { "m_OutStandAll", "outStandAllBtn" }, new[] { "stage", "stageBtn" }, new[] { "wingStage", "wingStageBtn" } })
				{
					Transform template = Assert.Single(auction.GetComponentsInChildren<Transform>(true), t => t.name == filter[1]);
					Assert.Equal(filter[0], template.parent.name);
					Assert.False(template.gameObject.activeInHierarchy);
				}
				Click(auction, PAGE + "m_btn_OutStanding");
				Assert.Equal(new[] { "", "Blue", "Purple", "Orange" }, options("outStand"));
				Assert.False(Shows(auction, PAGE + "stage/stageBtn"));
				Click(auction, PAGE + "m_btn_StageLv");
				Assert.Equal(new[] { "", "Step 4", "Step 5" }, options("stage"));
				Assert.False(Shows(auction, PAGE + "outStand/outStandBtn"));
			}
			finally
			{
				Close(EM_WinType.WinAuction);
			}
		}
	}
}
