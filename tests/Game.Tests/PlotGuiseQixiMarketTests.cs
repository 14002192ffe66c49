// Parts of placed windows that nothing made before their placeholder lines: the plot
// fight's skill bar, a locked mount guise's skill preview, the Qixi tree's winners feed and the auction market page; the plot bar of the other classes.
using System;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Plot;
using Scence.Battle;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class PlotGuiseQixiMarketTests
	{
		private const string MARKET = "m_TabBtnList/m_AllTabBtn/Market/TabPanelObj/";
		// In Tarkan's plot fight (9002) the skill bar shows the job's skills (q_battleskill 10101: the Dark
		// Knight's), one a button after the normal attack, and a touch on one casts it at the wolf beside the hero.
		[Fact]
		public void ThePlotFightsBarShowsTheJobsSkillsAndATouchCastsOne()
		{
			InTarkansPlotFight(101, plot =>
			{
				Assert.Equal(1001, plot.transform.Find("m_SkillUI/m_NormalSkill").GetComponent<PlotNormalSkillUI>().V_SkillItem.V_ModelID);
				Assert.Equal(1002, plot.transform.Find("m_SkillUI/m_Skills/1").GetComponent<PlotNormalSkillUI>().V_SkillItem.V_ModelID);
				Assert.Equal(1003, plot.transform.Find("m_SkillUI/m_Skills/2").GetComponent<PlotNormalSkillUI>().V_SkillItem.V_ModelID);
				Assert.Equal(1004, plot.transform.Find("m_SkillUI/m_Skills/3").GetComponent<PlotNormalSkillUI>().V_SkillItem.V_ModelID);
				// Cyclone's q_skill_attack 300 takes the wolf's 300 HP: the fight step, the plot's last, ends and is reported.
				return "m_SkillUI/m_Skills/1";
			});
		}

		// Another class's bar is its row of q_battleskill (job + 10000): three skills, so the third
		// button is hidden, and its attack skill (q_skill_attack 300) ends the fight as Cyclone does.
		[Theory]
		[InlineData(201, 2001, "m_SkillUI/m_Skills/1")]
		[InlineData(301, 3001, "m_SkillUI/m_NormalSkill")]
		public void AnotherClasssPlotBarShowsItsThreeSkillsAndItsAttackEndsTheFight(int job, int first, string attack)
		{
			InTarkansPlotFight(job, plot =>
			{
				Assert.Equal(first, plot.transform.Find("m_SkillUI/m_NormalSkill").GetComponent<PlotNormalSkillUI>().V_SkillItem.V_ModelID);
				Assert.Equal(first + 1, plot.transform.Find("m_SkillUI/m_Skills/1").GetComponent<PlotNormalSkillUI>().V_SkillItem.V_ModelID);
				Assert.Equal(first + 2, plot.transform.Find("m_SkillUI/m_Skills/2").GetComponent<PlotNormalSkillUI>().V_SkillItem.V_ModelID);
				Assert.False(plot.transform.Find("m_SkillUI/m_Skills/3").gameObject.activeSelf);
				return attack;
			});
		}

		// A hero who enters away from the wolf (grid 24,24; the wolf stands at 40,40) walks up on Cyclone's
		// touch and casts it on arrival: the wolf dies and the plot's end goes out.
		[Fact]
		public void AFarTargetIsWalkedToAndTheSkillCastOnArrival()
		{
			InTarkansPlotFight(101, plot => "m_SkillUI/m_Skills/1", 24);
		}

		// Tarkan's plot fight for a player of pJob standing at grid pAt,pAt with no skill learned (a learned skill takes the
		// normal attack's button when ready): pCheck looks at the bar and names the button whose touch ends the fight.
		private static void InTarkansPlotFight(int pJob, Func<BaseWindow, string> pCheck, int pAt = 40)
		{
			LoadShipped("q_global", "q_map", "q_director", "q_active", "q_monster", "q_skill_model", "q_battleskill");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_PlotConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_PlotConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SkillConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			Scene();
			ResMyPlayerInfoMessage info = new ResMyPlayerInfoMessage { personId = 8506, name = "hero", level = 12, job = pJob, x = pAt, y = pAt };
			info.attributes.Add(new PlayerAttributeItem { type = (int)EM_Property.HP, value = 850 });
			Deliver(info);
			Deliver(new SkillInfosMessage());
			SceneMgr.GetInstance().F_ClearCurrentMapInfo();
			SceneMgr.GetInstance().F_SetCurrentMapId(100003);
			// The map's load (its walking grid) ends with MapAllLoadingFinish, which starts the plot.
			BattleMgr.GetInstance().V_AllViewMgr.F_PreLoadMap(100003);
			try
			{
				BaseWindow plot = WaitFor<BaseWindow>(EM_WinType.PlotMainUI);
				Until(() => plot.transform.Find("m_SkillUI").gameObject.activeInHierarchy);
				string attack = pCheck(plot);
				PlotMonsterView wolf = BattleMgr.GetInstance().V_AllViewMgr.V_PlotMonsterListView.V_DicMonsterView[PlotObjMgr.GetInstance().V_DeadMonsterId[0]];
				ReqPlotFinishMessage end = Sent<ReqPlotFinishMessage>(700246, () =>
				{
					Click(plot, attack);
					Until(() => !PlotManager.GetInstance().V_InPlot);
				});
				Assert.Equal("9002", end.movieId);
				Assert.Equal(0, wolf.F_GetEntityFightModel().F_GetProperty(EM_Property.HP));
				Assert.False(PlotManager.GetInstance().V_InPlot);
			}
			finally
			{
				PlotManager.GetInstance().F_Skip();
				Close(EM_WinType.PlotMainUI);
				SceneMgr.GetInstance().F_ClearCurrentMapInfo();
			}
		}

		// The mount guise previews a locked mount's skills (q_horse q_skill of its levels): the ridden Swift Steed
		// lists none, the locked Storm Wolf Trample (level 1) and Gallop (level 3); a touch on Gallop's row opens its tip
		// with its next level, and Trample's, at its top level, hides the next-level block.
		[Fact]
		public void ALockedGuiseListsItsSkillsWhoseTouchShowsTheTip()
		{
			LoadShipped("q_horse", "q_horse_skill", "q_item", "q_global");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_HorseSkillConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HorseSkillConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 8507, name = "hero", level = 12 });
			ResHorseInfoMessage horse = new ResHorseInfoMessage { playerId = 8507, displayLayer = 1 };
			horse.horseRecords.Add(new HorseInfo { layer = 1, level = 3 });
			Deliver(horse);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinHorse);
			WindowPagesTests.Tab(win, "Guise");
			try
			{
				Transform grid = win.transform.Find("m_TabBtnList/m_AllTabBtn/Guise/TabPanelObj/m_SkillScrollItemList/m_Grid");
				Assert.Equal(0, grid.childCount);
				Click(win, "m_TabBtnList/m_AllTabBtn/Guise/TabPanelObj/m_Grid/horse2");
				Frames(2);
				Assert.Equal(2, grid.childCount);
				Assert.Equal("Trample", grid.GetChild(0).Find("m_ItemObj(Clone)/m_skillLabel").GetComponent<UILabel>().text);
				Assert.Equal("Gallop", grid.GetChild(1).Find("m_ItemObj(Clone)/m_skillLabel").GetComponent<UILabel>().text);

				Click(grid.GetChild(1), "m_ItemObj(Clone)");
				BaseWindow tip = WaitFor<BaseWindow>(EM_WinType.HorseSkillTips);
				Assert.Equal("Gallop", Text(tip, "m_skillName"));
				Assert.Equal("1/3", Text(tip, "m_skillLevel"));
				Assert.Equal("Move speed +8% for 5 s", Text(tip, "m_goNext/m_nextEffect"));
				Close(EM_WinType.HorseSkillTips);

				Click(grid.GetChild(0), "m_ItemObj(Clone)");
				tip = WaitFor<BaseWindow>(EM_WinType.HorseSkillTips);
				Assert.Equal("Trample", Text(tip, "m_skillName"));
				Assert.Equal("1/1", Text(tip, "m_skillLevel"));
				Assert.False(tip.transform.Find("m_goNext").gameObject.activeSelf);
			}
			finally
			{
				Close(EM_WinType.HorseSkillTips, EM_WinType.WinHorse);
			}
		}

		// The Qixi tree's winners feed: the server's notices (141205) show a row each, the newest first, with the
		// winner and the award's item (q_tree_awards); a notice the page already took (the polling's repeat) adds no row,
		// and one of an award no row names keeps the text's {1}.
		[Fact]
		public void TheTreesWinnersFeedShowsANoticeARowNewestFirst()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_tree_awards");
			DBMgr.GetInstance().V_ActivityConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(8508);
			QixiActivityMgr.F_GetInstance().V_Model.V_ShakeTreeRecord.Clear();
			Deliver(new ResQixiShakingPanelMessage { shakeCloseTime = 4102444800, leftTimes = 2, maxTimes = 5, worldRange = "1" });
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinQixiActivity);
			try
			{
				Transform grid = win.transform.Find("m_TabBtnList/PanelShakeTree/m_ScrollItemList/m_Grid");
				Until(() => grid.gameObject.activeInHierarchy);
				Frames(2);
				ResQixiShakeNoticeMessage feed = new ResQixiShakeNoticeMessage();
				feed.notices.Add(new ShakingNotice { playerName = "Lia", reward = 1, recordTime = 4000000000000 });
				feed.notices.Add(new ShakingNotice { playerName = "Bram", reward = 2, recordTime = 4000000060000 });
				Deliver(feed);
				Frames(2);
				Assert.Equal(2, grid.childCount);
				Assert.Equal("Bram shook the tree and won [fffffe]Mana Potion[-]", Text(grid.GetChild(0), "m_ItemObj(Clone)/Label"));
				Assert.Equal("Lia shook the tree and won [fffffe]Apple[-]", Text(grid.GetChild(1), "m_ItemObj(Clone)/Label"));

				Deliver(feed);
				ResQixiShakeNoticeMessage later = new ResQixiShakeNoticeMessage();
				later.notices.Add(new ShakingNotice { playerName = "Kai", reward = 9, recordTime = 4000000120000 });
				Deliver(later);
				Frames(2);
				Assert.Equal(3, grid.childCount);
				Assert.Equal("Kai shook the tree and won {1}", Text(grid.GetChild(0), "m_ItemObj(Clone)/Label"));
				Assert.Equal("Lia shook the tree and won [fffffe]Apple[-]", Text(grid.GetChild(2), "m_ItemObj(Clone)/Label"));
			}
			finally
			{
				Close(EM_WinType.WinQixiActivity);
				QixiActivityMgr.F_GetInstance().V_Model.V_ShakeTreeRecord.Clear();
			}
		}

		// The auction market page: its goods-row template stays hidden (no blank row), the empty-result text
		// (`No goods found`) shows only once a search finds nothing and goes with the next page of goods, and a category
		// with types shows its type page in the goods page's place, the goods rows with it gone.
		[Fact]
		public void TheMarketsGoodsPageShowsItsRowsOrEmptyTextAndGivesWayToTheTypePage()
		{
			LoadShipped("q_marketing", "q_item", "q_system_screen");
			DBMgr.GetInstance().V_AuctionConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_AuctionConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 10001, name = "s1.Hero", level = 12, job = 101 });
			BaseWindow auction = Open<BaseWindow>(EM_WinType.WinAuction);
			try
			{
				Until(() => auction.transform.Find(MARKET + "m_typeChoose/m_typeParent/m_AuctionMaretType(Clone)") != null);
				Frames(2);
				Assert.False(auction.transform.Find(MARKET + "m_MarketItem").gameObject.activeSelf);
				Transform none = auction.transform.Find(MARKET + "m_Market/m_txt_canNotFind");
				Assert.False(none.gameObject.activeSelf);

				Deliver(new ResMarketingQueryMessage());
				Frames(2);
				Assert.True(none.gameObject.activeInHierarchy);
				Assert.Equal("No goods found", none.GetComponent<UILabel>().text);

				ResMarketingQueryMessage page = new ResMarketingQueryMessage { count = 1 };
				page.list.Add(new MarketingSmallBean { itemId = 8803, unitPrice = 15, num = 4, totalPrice = 60, itemModelId = 2, quality = 1 });
				Deliver(page);
				Frames(2);
				Assert.False(none.gameObject.activeInHierarchy);
				Transform row = auction.transform.Find(MARKET + "m_Market/m_MarketScrollView/m_MarketGrid/m_MarketItem(Clone)");
				Assert.True(row.gameObject.activeInHierarchy);

				// The Equipment category, which has types, shows its type page in the goods page's place, the row with it gone.
				Click(auction, MARKET + "m_nodeParentItemRoot/m_nodeParentItem1");
				Frames(2);
				Assert.True(auction.transform.Find(MARKET + "m_typeChoose").gameObject.activeSelf);
				Assert.False(row.gameObject.activeInHierarchy);
			}
			finally
			{
				Close(EM_WinType.WinAuction);
				Deliver(new ResMarketingQueryMessage());
				DBMgr.GetInstance().V_AuctionConfigDB.F_UnLoadNoUseConfigInfo();
			}
		}
	}
}
