using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using MU.UI.Soul;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Growth actions that the windows' prefabs bind: the artifact bag's
	/// filters, the eudemon swallow and decompose, the ride reply, the puppet page's buttons, the
	/// suit preview, the bag's sell-all and the gem's next level.
	/// </summary>
	[Collection("socket")]
	public class GrowthActionTests
	{
		private static string BagRow(Component pWin, int pIndex)
		{
			return Text(pWin, "PanelArtifact/m_artifactBagList/m_Grid/" + pIndex.ToString("00000") + "/m_ItemObj(Clone)/m_NameLabel");
		}

		// The artifact bag's filters on the shipped artifacts (the trained Fetish of Storms of part 1, the untrained
		// Fetish of Embers of tier 1 and part 2): each toggle opens its options (the tier list built from the bag's
		// tiers), and an option's click filters the bag by it and names it on the toggle.
		[Fact]
		public void ArtifactBagFiltersByTierTrainingAndPart()
		{
			LoadShipped("q_item", "q_fetish");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_NewArtifactDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_NewArtifactDB.F_InitConfigInfo();
			EnterAs(9410);
			Close(EM_WinType.WinArtifact);
			ResFetishInfoMessage info = new ResFetishInfoMessage { unlockStep = 1, leftNum = 5 };
			info.unlockFetishs.AddRange(new[] { 1, 0, 0, 0 });
			info.fetishPack.Add(new ItemInfo { itemId = 95001, itemModelId = 5001, num = 1 });
			info.fetishPack.Add(new ItemInfo { itemId = 95002, itemModelId = 5002, num = 1 });
			Deliver(info);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinArtifact);
			BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinArtifact);
			Assert.Equal("Fetish of Storms", BagRow(win, 0));
			Assert.Equal("Fetish of Embers", BagRow(win, 1));

			Click(win, "PanelArtifact/m_jieshuTog");
			Assert.True(win.transform.Find("PanelArtifact/m_jieshuListObj").gameObject.activeSelf);
			Assert.Equal("All tiers", Text(win, "PanelArtifact/m_jieshuG/0"));
			Click(win, "PanelArtifact/m_jieshuG/1");
			Frames(1);
			Assert.False(win.transform.Find("PanelArtifact/m_jieshuListObj").gameObject.activeSelf);
			Assert.Equal("Tier 1", Text(win, "PanelArtifact/m_jieshuLabel"));
			Assert.Equal("Fetish of Embers", BagRow(win, 0));
			Assert.Equal(string.Empty, BagRow(win, 1));

			Click(win, "PanelArtifact/m_jieshuTog");
			Click(win, "PanelArtifact/m_jieshuG/0");
			Click(win, "PanelArtifact/m_peiyangTog");
			Assert.True(win.transform.Find("PanelArtifact/m_peiyangListObj").gameObject.activeSelf);
			Click(win, "PanelArtifact/m_peiyangBtnList/1");
			Frames(1);
			Assert.Equal("Trained", Text(win, "PanelArtifact/m_peiyangLabel"));
			Assert.Equal("Fetish of Storms", BagRow(win, 0));
			Assert.Equal(string.Empty, BagRow(win, 1));

			Click(win, "PanelArtifact/m_peiyangTog");
			Click(win, "PanelArtifact/m_peiyangBtnList/0");
			Click(win, "PanelArtifact/m_buweiTog");
			Assert.True(win.transform.Find("PanelArtifact/m_buweiListObj").gameObject.activeSelf);
			Click(win, "PanelArtifact/m_buweiBtnList/2");
			Frames(1);
			Assert.Equal("Part 2", Text(win, "PanelArtifact/m_buweiLabel"));
			Assert.Equal("Fetish of Embers", BagRow(win, 0));
			Assert.Equal(string.Empty, BagRow(win, 1));
			Close(EM_WinType.WinArtifact);
		}

		// The ride reply (126102): the rider's mount state, shown by the horse page's ride button.
		[Fact]
		public void RidingStateReplyRidesAndDismountsThePlayer()
		{
			LoadTables(Shipped("q_horse"));
			DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_InitConfigInfo();
			EnterAs(9411);
			ResHorseInfoMessage horse = new ResHorseInfoMessage { playerId = 9411, displayLayer = 1 };
			horse.horseRecords.Add(new HorseInfo { layer = 1, level = 3 });
			Deliver(horse);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinHorse);
			WindowPagesTests.Tab(win, "Horse");
			Assert.Equal("Ride", Text(win, "m_TabBtnList/m_AllTabBtn/Horse/TabPanelObj/m_txt_ride"));

			Deliver(new ResRidingStateMessage { playerId = 9411, layer = 1, status = 1 });
			Frames(1);
			Assert.True(BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo().V_IsRideState);
			Assert.Equal("Dismount", Text(win, "m_TabBtnList/m_AllTabBtn/Horse/TabPanelObj/m_txt_ride"));
			Deliver(new ResRidingStateMessage { playerId = 9411, layer = 1, status = 0 });
			Frames(1);
			Assert.Equal("Ride", Text(win, "m_TabBtnList/m_AllTabBtn/Horse/TabPanelObj/m_txt_ride"));
			Close(EM_WinType.WinHorse);
		}

		// A ride reply for a nearby player (126102 with another player's id) mounts that player, not the user.
		[Fact]
		public void RidingStateReplyOfANearbyPlayerMountsThemNotTheUser()
		{
			EnterAs(9423);
			ResHorseInfoMessage horse = new ResHorseInfoMessage { playerId = 9423, displayLayer = 1 };
			horse.horseRecords.Add(new HorseInfo { layer = 1, level = 3 });
			Deliver(horse);
			MU.Entity.Player ann = new MU.Entity.Player();
			ann.V_ID = 9424;
			ann.F_PlayerInitHorseInfo(0);
			BattleMgr.GetInstance().V_EntityModel.F_OnPlayerEnterWorld(ann);
			try
			{
				Deliver(new ResRidingStateMessage { playerId = 9424, layer = 1, status = 1 });
				Assert.True(ann.F_GetHorseInfo().V_IsRideState);
				Assert.False(BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo().V_IsRideState);
			}
			finally
			{
				BattleMgr.GetInstance().V_EntityModel.F_OnPlayerLeaveWorld(9424);
			}
		}

		private const string PUPPET = "m_TabBtnList/m_AllTabBtn/Puppet/TabPanelObj/";

		/// <summary>The daily hub open on its puppet page.</summary>
		private static BaseWindow PuppetPage()
		{
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinActivity);
			BaseWindow hub = WaitFor<BaseWindow>(EM_WinType.WinActivity);
			Until(() => hub.V_IsEffectFinish);
			Click(hub, "m_TabBtnList/m_AllTabBtn/Puppet/TabBtn");
			Frames(2);
			return hub;
		}

		// The adopter's puppet page: summon asks for the puppet (122304) and, summoned, its button stops
		// it (122305); help opens the puppet's rules; the gains button (shown while gains wait) opens
		// the gains. A friend's entrust request opens the apply window from the main UI's tip, whose
		// OK adopts the chosen player's puppet (122302).
		[Fact]
		public void AdopterPuppetButtonsSummonShowHelpGainsAndAdopt()
		{
			EnterAs(9412);
			Deliver(new ResPuppetAdoptPanelMessage { name = "s1.Ann", endTime = 4102444800000, entrustTime = 4102444800000 });
			Deliver(new ResPuppetStatusMessage { status = 0 });
			ResPuppetEntrustRewardMessage gains = new ResPuppetEntrustRewardMessage();
			gains.pofits.Add(new PuppetProfit { id = 1, exp = 5000, money = 800 });
			Deliver(gains);
			BaseWindow hub = PuppetPage();
			try
			{
				Assert.Equal("Summon the puppet", Text(hub, PUPPET + "m_AdopterRoot/m_SummonOrStopLl"));
				Sent<ReqPuppetCallMessage>(122304, () => Click(hub, PUPPET + "m_AdopterRoot/BtnSummonOrStop"));
				Deliver(new ResPuppetStatusMessage { status = 1 });
				Assert.Equal("Stop the puppet", Text(hub, PUPPET + "m_AdopterRoot/m_SummonOrStopLl"));
				Sent<ReqPuppetStopMessage>(122305, () => Click(hub, PUPPET + "m_AdopterRoot/BtnSummonOrStop"));

				Click(hub, PUPPET + "BtnQuestion");
				Assert.Equal("Rules", Text(WaitFor<BaseWindow>(EM_WinType.WinQuestionTip), "m_Title"));
				Click(hub, PUPPET + "m_PuppetGainBtn");
				WaitFor<BaseWindow>(EM_WinType.WinPuppetGain);
				Close(EM_WinType.WinQuestionTip, EM_WinType.WinPuppetGain, EM_WinType.WinActivity);

				UIManager.GetInstance().F_ShowWin(EM_WinType.MainUIView);
				MainUIView main = WaitFor<MainUIView>(EM_WinType.MainUIView);
				Deliver(new ResPuppetEntrustMessage { id = 10002, name = "s1.Bob", level = 35, job = 102 });
				Frames(2);
				Click(main, "m_QueueTip/m_EntrustApplyTip");
				BaseWindow apply = WaitFor<BaseWindow>(EM_WinType.WinPuppetEntrustApply);
				Assert.Equal("Bob", Text(apply, "m_Grid/10002/m_ApplyName"));
				Assert.Equal(10002L, Sent<ReqAdoptPuppetMessage>(122302, () => Click(apply, "BtnOk")).playerId);
			}
			finally
			{
				Close(EM_WinType.WinQuestionTip, EM_WinType.WinPuppetGain, EM_WinType.WinActivity, EM_WinType.WinPuppetEntrustApply);
				PuppetMgr.GetInstance().V_Model.F_Release();
			}
		}

		// The puppet page of a delegator nobody adopted (122405 with no adopter): the not-established view,
		// whose entrust lists the friends, refuses with none chosen and entrusts the touched one (122301).
		[Fact]
		public void UnadoptedDelegatorSeesTheNotEstablishedViewAndEntrusts()
		{
			LoadShipped("q_global", "q_item");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			EnterAs(9413);
			Deliver(new ResPuppetEntrustPanelMessage { adoptName = string.Empty, endTime = 4102444800000, autoRestart = 0, progress = 3 });
			ResRelationDataMessage relations = new ResRelationDataMessage { updateTime = 1 };
			relations.friend.Add(new RelationInfo { type = 1, playerId = 10003, playerName = "s1.Cara", job = 102, level = 28, onlineStatus = 1 });
			Deliver(relations);
			BaseWindow hub = PuppetPage();
			try
			{
				Assert.True(hub.transform.Find(PUPPET + "m_NoEstablishRoot").gameObject.activeSelf);
				Assert.False(hub.transform.Find(PUPPET + "m_EntrustorRoot").gameObject.activeSelf);
				Click(hub, PUPPET + "m_NoEstablishRoot/BtnEntrust");
				BaseWindow apply = WaitFor<BaseWindow>(EM_WinType.WinPuppetEntrustApply);
				Assert.Equal("Cara", Text(apply, "m_Grid/10003/m_ApplyName"));
				Assert.DoesNotContain(122301, SentIds(() => Click(apply, "BtnOk")));
				Assert.True(Shown("Choose a player first"));
				Click(apply, "m_Grid/10003/m_Toggle");
				Assert.Equal(10003L, Sent<ReqPuppetEntrustMessage>(122301, () => Click(apply, "BtnOk")).playerId);
			}
			finally
			{
				Close(EM_WinType.WinActivity, EM_WinType.WinPuppetEntrustApply);
				PuppetMgr.GetInstance().V_Model.F_Release();
			}
		}

		// The puppet page of a delegator whose puppet is adopted (122405 naming s1.Cara): the delegator's view
		// names the adopter; auto-continue asks for the opposite of its tick (122303) and the answer ticks it;
		// add time with no hourglass in the bag shows the hourglass's tip (q_global 973).
		[Fact]
		public void AdoptedDelegatorSeesItsAdopterAndSetsAutoContinueAndAddTime()
		{
			LoadShipped("q_global", "q_item");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			EnterAs(9420);
			Close(EM_WinType.WinEquipItemTip);    // an item tip left open takes no other item
			Deliver(new ResPuppetEntrustPanelMessage { adoptName = "s1.Cara", endTime = 4102444800000, autoRestart = 0, progress = 3 });
			BaseWindow hub = PuppetPage();
			const string VIEW = PUPPET + "m_EntrustorRoot/";
			try
			{
				Assert.True(hub.transform.Find(VIEW).gameObject.activeSelf);
				Assert.False(hub.transform.Find(PUPPET + "m_NoEstablishRoot").gameObject.activeSelf);
				Assert.Equal("Adopted by s1.Cara", Text(hub, VIEW + "m_AdopterPlayerName"));
				Assert.Equal("Tasks done: 3", Text(hub, VIEW + "m_TaskFinishProgress"));
				Assert.Equal(1, Sent<ReqPuppetSettingMessage>(122303, () => Click(hub, VIEW + "BtnAutoContinue")).autoRestart);
				Deliver(new ResPuppetEntrustPanelMessage { adoptName = "s1.Cara", endTime = 4102444800000, autoRestart = 1, progress = 3 });
				Assert.True(hub.transform.Find(VIEW + "m_AutoContinueIcon").gameObject.activeSelf);

				Click(hub, VIEW + "BtnAddTime");
				Assert.True(Shown("Puppet Hourglass"));
			}
			finally
			{
				Close(EM_WinType.WinEquipItemTip, EM_WinType.WinActivity);
				PuppetMgr.GetInstance().V_Model.F_Release();
			}
		}

		// Add time with a Puppet Hourglass (q_global 973: item 3201) in the bag asks first (q_systemmessage 222078) and OK
		// uses one hourglass (104203).
		[Fact]
		public void DelegatorAddsTimeWithTheHourglassInTheBag()
		{
			LoadShipped("q_global", "q_item", "q_systemmessage");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			EnterAs(9425);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 900321, itemModelId = 3201, gridId = 5, num = 1 });
			Deliver(bag);
			Deliver(new ResPuppetEntrustPanelMessage { adoptName = "s1.Cara", endTime = 4102444800000, autoRestart = 0, progress = 3 });
			BaseWindow hub = PuppetPage();
			try
			{
				Click(hub, PUPPET + "m_EntrustorRoot/BtnAddTime");
				Until(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert) != null);
				Frames(3);
				BaseAlert alert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert);
				Assert.Equal("Use a Puppet Hourglass to add time to your entrusted puppet?", Text(alert, "m_txt_desc"));
				ReqUseItemMessage use = Sent<ReqUseItemMessage>(104203, () => { Click(alert, "m_btn_sure"); Frames(2); });
				Assert.Equal(900321L, use.itemId);
				Assert.Equal(1, use.num);
			}
			finally
			{
				UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemTwoAlert);
				Close(EM_WinType.WinActivity);
				Deliver(new ResItemInfosMessage { cellNum = 25 });
				PuppetMgr.GetInstance().V_Model.F_Release();
			}
		}

		// The adopter's puppet summoned but dead (122406 status 2): summon/stop is refused with q_systemmessage 222067 and
		// asks nothing (no 122304, no 122305).
		[Fact]
		public void AdopterWithADeadPuppetIsRefusedSummonAndStop()
		{
			LoadShipped("q_systemmessage");
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			EnterAs(9426);
			Deliver(new ResPuppetAdoptPanelMessage { name = "s1.Ann", endTime = 4102444800000, entrustTime = 4102444800000 });
			Deliver(new ResPuppetStatusMessage { status = 2 });
			BaseWindow hub = PuppetPage();
			try
			{
				List<int> sent = SentIds(() => Click(hub, PUPPET + "m_AdopterRoot/BtnSummonOrStop"));
				Assert.DoesNotContain(122304, sent);
				Assert.DoesNotContain(122305, sent);
				Assert.True(Shown("Your puppet is dead and cannot be summoned now"));
			}
			finally
			{
				Close(EM_WinType.WinActivity);
				PuppetMgr.GetInstance().V_Model.F_Release();
			}
		}

		/// <summary>The shipped item and message tables; the bag holds 2 Spirit Pearls (5201, q_type 44) and 3 Beast Essences (5301).</summary>
		private static void EudemonBag(long pPlayerId)
		{
			LoadShipped("q_item", "q_systemmessage");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			EnterAs(pPlayerId);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 900011, itemModelId = 5201, gridId = 5, num = 2 });
			bag.items.Add(new ItemInfo { itemId = 900012, itemModelId = 5301, gridId = 6, num = 3 });
			Deliver(bag);
		}

		// The swallow window selects the bag's Spirit Pearls and swallows them (600210 with their id);
		// the quality filter's None option clears the selection, so swallow refuses with 126009; the
		// step filter's All steps brings the default quality back.
		[Fact]
		public void EudemonSwallowFiltersAndSwallowsTheSelection()
		{
			EudemonBag(9414);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinEudemonSwallow);
			BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinEudemonSwallow);
			const string PANEL = "m_SwallowPanel/";
			try
			{
				Assert.Equal("Spirit Pearl", Text(win, PANEL + "m_Grid/m_EquipItemPrefab(Clone)/m_NameLabel"));
				Click(win, PANEL + "m_QualityTog");
				Assert.True(win.transform.Find(PANEL + "m_QualityListObj").gameObject.activeSelf);
				Click(win, PANEL + "m_QualityBtnList/100");
				Assert.Equal("None", Text(win, PANEL + "m_QualityLabel"));
				Assert.Equal("None", Text(win, PANEL + "m_StepLabel"));
				Assert.DoesNotContain(600210, SentIds(() => Click(win, PANEL + "m_SwallowBtn")));
				Assert.True(Shown("Choose something first"));

				Click(win, PANEL + "m_StepTog");
				Assert.True(win.transform.Find(PANEL + "m_StepListObj").gameObject.activeSelf);
				Click(win, PANEL + "m_StepBtnList/0");
				Assert.Equal("Blue", Text(win, PANEL + "m_QualityLabel"));
				// Swallow requests are at least 2 s of play apart (from the start).
				Until(() => Time.time > 2f);
				ReqUpExpMessage sent = Sent<ReqUpExpMessage>(600210, () => Click(win, PANEL + "m_SwallowBtn"));
				Assert.Equal(new List<long> { 900011 }, sent.itemIds);
			}
			finally
			{
				Close(EM_WinType.WinEudemonSwallow);
			}
		}

		// The decompose window lists the bag's essences its material icon names (3 Beast Essences), in one row;
		// with none chosen decompose refuses with 126009, a chosen row shows its refine value (3 x 10)
		// and decompose sends its id (600216).
		[Fact]
		public void EudemonDecomposeListsTheEssencesAndDecomposesTheChosenOne()
		{
			EudemonBag(9415);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinEudemonDecompose);
			BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinEudemonDecompose);
			try
			{
				Assert.Equal("Beast Essence", Text(win, "m_Grid/m_ItemPrefab(Clone)/m_NameLabel"));
				// That row is the only one the window shows: the row template it copies is not one.
				Assert.Single(win.GetComponentsInChildren<MU.UI.eudemon.EudemonPowerUpItemView>());
				Assert.Equal("3", Text(win, "m_DecomposeIcons/Essence/m_NumLabel"));
				Assert.DoesNotContain(600216, SentIds(() => Click(win, "m_DecomposeBtn")));
				Assert.True(Shown("Choose something first"));
				Click(win, "m_Grid/m_ItemPrefab(Clone)");
				Assert.Equal("30", Text(win, "m_RefineValLabel"));
				Assert.Equal(new List<long> { 900012 }, Sent<ReqEssenceDecomposeMessage>(600216, () => Click(win, "m_DecomposeBtn")).itemIds);
			}
			finally
			{
				Close(EM_WinType.WinEudemonDecompose);
			}
		}

		// The soul page's add button once its worn piece names a job (the Warrior's Helm: warriors,
		// stage 4): slot 1 lists the bag's pieces of that job and stage only (the Warrior's Blade, not
		// the Mage's Blade nor the stage-3 Warrior's Old Blade); the off hand, where the bag holds only
		// the Mage's Buckler, shows 143002.
		[Fact]
		public void SoulPageAddListsTheBagPiecesOfThePagesJobAndStage()
		{
			LoadTables(Shipped("q_item"), Shipped("q_soul_equip"), Shipped("q_systemmessage"));
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			if (DBMgr.GetInstance().V_SoulEquipConfigDB.F_GetSoulEquip().Count == 0)
			{
				DBMgr.GetInstance().V_SoulEquipConfigDB.F_InitConfigInfo();
			}
			EnterAs(9416);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			for (int model = 10; model <= 13; model++)
			{
				bag.items.Add(new ItemInfo { itemId = 900200 + model, itemModelId = model, gridId = model - 2, num = 1 });
			}
			Deliver(bag);
			ResGetSoulEquipDataMessage msg = new ResGetSoulEquipDataMessage();
			SoulEquipLabelInfo page = new SoulEquipLabelInfo { labelIndex = 0 };
			page.equips.Add(new EquipInfo { itemId = 900209, itemModelId = 9 });
			msg.labelsInfo.Add(page);
			msg.labelsInfo.Add(new SoulEquipLabelInfo { labelIndex = 1 });
			Deliver(msg);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinSoulEquip, false, w => (w as WinSoulEquip).F_ShowIndexTab((int)EM_SoulEquipTap.SoulEquipType));
			Frames(12);
			BaseWindow win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSoulEquip);
			Assert.NotNull(win);
			try
			{
				PanelSoulEquip panel = win.GetComponentInChildren<PanelSoulEquip>(true);
				Until(() => panel.V_Isloaded && panel.gameObject.activeInHierarchy);
				Frames(3);
				Assert.Equal("Warrior's Helm", Text(panel, "soulEquipItemList/4/m_NameLabel"));
				Click(panel, "soulEquipItemList/1/m_btn_Add");
				WinSoulEquipSelect select = WaitFor<WinSoulEquipSelect>(EM_WinType.WinSoulEquipSelect);
				Assert.Equal("Warrior's Blade", Text(Assert.Single(select.GetComponentsInChildren<SoulEquipSelectItem>()), "m_NameLabel"));
				Close(EM_WinType.WinSoulEquipSelect);
				Click(panel, "soulEquipItemList/2/m_btn_Add");
				Assert.True(Shown("None of that part in the bag fits this page's job and stage"));
			}
			finally
			{
				Close(EM_WinType.WinSoulEquipSelect, EM_WinType.WinSoulEquip);
			}
		}

		// The suit tab's preview button opens WinSuitPreview on the worn Knight Mail's next set (the
		// Knight Set with its 2-piece bonus); its toggle lists the strength sets, for which the mail
		// shows it cannot be forged.
		[Fact]
		public void SuitTabPreviewsTheNextSetAndTogglesToTheStrengthSets()
		{
			LoadShipped("q_item", "q_item_strength", "q_wing_refine", "q_equip_promote", "q_suit_new", "q_refine_attr", "q_global", "q_systemmessage");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			BattleMgr.GetInstance().F_InitScenceMgr();
			EnterAs(9417);
			EquipInfo mail = new EquipInfo { itemId = 43, itemModelId = 6 };
			mail.itemAttributes.Add(new EquipAttribute { attributeType = 1, attributeValue = 10 });
			Deliver(new WearEquipItemMessage { equip = mail, posite = (int)EM_EquWearType.Armor });
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinEquipMake);
			BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinEquipMake);
			const string SUIT = "m_TabBtnList/m_AllTabBtn/Suit/TabPanelObj/";
			try
			{
				// The tabs answer once the window has slid in; the suit page picks its first row 0.05 s after it shows.
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Suit/TabBtn");
				Until(() => Text(win, SUIT + "m_NameLabel") != string.Empty);
				Assert.Equal("[ff0000]Epic Knight Mail[-]", Text(win, SUIT + "m_NameLabel"));
				Click(win, SUIT + "BtnPreview");
				BaseWindow preview = WaitFor<BaseWindow>(EM_WinType.WinSuitPreview);
				Assert.Equal("Knight Set", Text(preview, "m_NameLabel"));
				Assert.Contains("2 pieces: Life +100", Text(preview, "m_AttLabel"));
				// The preview's model turns with a drag.
				ModelShowTests.DragTurns(preview, "m_showTexture");
				Close(EM_WinType.WinSuitPreview);

				Click(win, SUIT + "m_Tog");
				Frames(2);
				Assert.Equal("Cannot be forged into a strength set", Text(win, SUIT + "m_Grid/0/m_TipLabel"));
			}
			finally
			{
				Close(EM_WinType.WinSuitPreview);
				((MU.UI.EquipMake.WinEquipMake)win).F_ShowIndexTab(0);
				Close(EM_WinType.WinEquipMake);
				Deliver(new UnwearEquipItemMessage { itemId = 43, gridId = 9, pos = (byte)EM_EquWearType.Armor });
			}
		}

		// The bag's sell-all lists what q_autosell sells (the 3 Mana Potions, 5 each: 15) and sells them
		// (105207 with their id); with nothing left to sell it shows 106033 and opens nothing.
		[Fact]
		public void BagSellAllSellsWhatAutosellListsAndRefusesWhenNothingIs()
		{
			LoadShipped("q_item", "q_autosell", "q_systemmessage");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_AutoSellDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_AutoSellDB.F_InitConfigInfo();
			EnterAs(9418);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 900001, itemModelId = 1, gridId = 1, num = 5 });
			bag.items.Add(new ItemInfo { itemId = 900002, itemModelId = 2, gridId = 2, num = 3 });
			Deliver(bag);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinBag);
			BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinBag);
			try
			{
				Click(win, "PanelBag/m_soldOutBtn");
				BaseWindow sell = WaitFor<BaseWindow>(EM_WinType.WinSoldOut);
				Assert.Equal("Mana Potion", Text(Assert.Single(sell.GetComponentsInChildren<MU.UI.Bag.SoldOutItem>()), "m_NameLabel"));
				Assert.Equal("15", Text(sell, "m_priceLabel"));
				Assert.Equal(new List<long> { 900002 }, Sent<ReqSellItemsMessage>(105207, () => Click(sell, "m_soldBtn")).itemId);
				Deliver(new ResItemRemoveMessage { itemId = 900002 });
				Close(EM_WinType.WinSoldOut);

				Click(win, "PanelBag/m_soldOutBtn");
				Assert.True(Shown("Nothing in the bag to sell"));
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSoldOut));
			}
			finally
			{
				Close(EM_WinType.WinSoldOut, EM_WinType.WinBag);
			}
		}

		// A sell-all row touched (its tween's end, WinSoldOut.F_RemoveItem) leaves the sale, whose price drops to 0,
		// and shows the got-item tip (ItemGetTips) with the row's item and count: Mana Potion, 3.
		[Fact]
		public void ASellRowTakenOutShowsTheGotItemTip()
		{
			LoadShipped("q_item", "q_autosell");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_AutoSellDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_AutoSellDB.F_InitConfigInfo();
			EnterAs(9420);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 900002, itemModelId = 2, gridId = 2, num = 3 });
			Deliver(bag);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinBag);
			try
			{
				Click(win, "PanelBag/m_soldOutBtn");
				BaseWindow sell = WaitFor<BaseWindow>(EM_WinType.WinSoldOut);
				UICamera.Notify(Assert.Single(sell.GetComponentsInChildren<MU.UI.Bag.SoldOutItem>()).gameObject, "OnClick", null);
				Transform icon = null;
				Until(() => (icon = GameObject.Find("GameEnter").transform.Find("AllUIViewRoot/TipsRoot/ItemGetTips(Clone)/m_Parent/m_Item(Clone)/m_IconItem")) != null);
				Assert.NotNull(icon);
				Assert.Equal("Mana Potion", Text(icon, "m_NameLabel"));
				Assert.Equal("3", Text(icon, "m_NumLabel"));
				Assert.Equal("0", Text(sell, "m_priceLabel"));
			}
			finally
			{
				Close(EM_WinType.WinSoldOut, EM_WinType.WinBag);
			}
		}

		// Gem upgrade: the socket's Ruby (q_gem 7, level 1) is upgraded (720205 with the sword and the
		// socket); the server's answer puts a Greater Ruby there (q_gem 8), shown at level 2.
		[Fact]
		public void GemUpgradeShowsTheNextLevel()
		{
			LoadShipped("q_item", "q_gem", "q_gem_equip");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_GemStoneDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_GemStoneDB.F_InitConfigInfo();
			EnterAs(9419);
			Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = 69, itemModelId = 3 }, posite = (int)EM_EquWearType.MainHand });
			Deliver(new ResEquipInsertGemMessage { itemId = 69, itemModelId = 7, position = 0 });
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinGemStoneUpdate, true, v => ((MU.UI.functionOpen.WinGemStoneUpdate)v).F_SetGem(69, 0));
			BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinGemStoneUpdate);
			try
			{
				Assert.Equal("1", Text(win, "m_GemLevelLabel"));
				ReqGemUpLevelMessage sent = Sent<ReqGemUpLevelMessage>(720205, () => Click(win, "m_UpdateBtn"));
				Assert.Equal(69, sent.equipId);
				Assert.Equal(0, sent.position);
				Deliver(new ResEquipInsertGemMessage { itemId = 69, itemModelId = 14, position = 0 });
				Deliver(new ResGemUpLevelMessage { equipId = 69, position = 0 });
				Assert.Equal("Greater Ruby", Text(win, "m_GemNameLabel"));
				Assert.Equal("2", Text(win, "m_GemLevelLabel"));
			}
			finally
			{
				Close(EM_WinType.WinGemStoneUpdate);
				Deliver(new UnwearEquipItemMessage { itemId = 69, gridId = 9, pos = (byte)EM_EquWearType.MainHand });
			}
		}
	}
}
