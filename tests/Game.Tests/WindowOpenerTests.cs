// Windows and tips that first-commit openers open: the reminders' VIP offer WinVipPrivate, a buy's
// result tip, the Qixi shake's reward tip and the artifact tab's jump to the challenge window; the main UI's icons
// and buttons and those of the windows they open.
using System;
using System.Threading;
using Core.Panel;
using Core.Timer;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using MU.UI.activity;
using MU.UI.Boss;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class WindowOpenerTests
	{



		// At VIP 0 (no free reminders, q_call 0) with the reminders run out, the settings window reads
		// "Expired" and a reminder row's toggle opens WinVipPrivate, whose button closes the settings and
		// opens the charge window on its VIP tab.
		[Fact]
		public void ReminderRowAtVip0WithTheRemindersRunOutOpensTheVipOffer()
		{
			LoadShipped("q_systemsetting", "q_vip", "q_global", "q_item");
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9801);
			Deliver(new ResVIPInfoMessage { vipinfo = new VipInfo() });
			ResSystemSetMessage set = new ResSystemSetMessage { privateSet = 1, overdueTime = BattleMgr.V_ServerTime - 60, shunDisturb = "22:00;07:30" };
			set.activity.Add(new Setting { type = 301, value = 1 });
			Deliver(set);
			try
			{
				UIManager.GetInstance().F_ShowWin(EM_WinType.WinSystemSet);
				BaseWindow settings = WaitFor<BaseWindow>(EM_WinType.WinSystemSet);
				WindowPagesTests.Tab(settings, "Private");
				Assert.Equal("Expired", Text(settings, "m_TabBtnList/m_AllTabBtn/Private/TabPanelObj/m_TimeLabel"));
				Close(EM_WinType.WinVipPrivate);

				Transform row = settings.transform.Find("m_TabBtnList/m_AllTabBtn/Private/TabPanelObj/m_Grid").GetChild(0);
				UICamera.Notify(row.Find("m_UIToggle").gameObject, "OnClick", null);
				WinVipPrivate offer = WaitFor<WinVipPrivate>(EM_WinType.WinVipPrivate);
				Assert.False(row.Find("m_UIToggle").GetComponent<UIToggle>().value);

				Click(offer, "m_BuyVipBtn");
				WinChargeActivity charge = WaitFor<WinChargeActivity>(EM_WinType.WinChargeActivity);
				Until(() => charge.V_IsEffectFinish);
				Frames(2);
				Assert.True(charge.transform.Find("m_TabBtnList/m_AllTabBtn/Vip/TabPanelObj").gameObject.activeSelf);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSystemSet));
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinVipPrivate));
			}
			finally
			{
				Close(EM_WinType.WinChargeActivity, EM_WinType.WinVipPrivate, EM_WinType.WinSystemSet);
				SystemSettingMgr.GetInstance().V_Model.F_Release();
			}
		}

		// A buy's result (105106, after a buy in the NPC shop, the mall or the guild shop) shows the item and
		// the count in its tip.
		[Fact]
		public void BuyResultShowsTheItemAndTheCountInItsTip()
		{
			LoadShipped("q_item");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			Scene();
			try
			{
				Deliver(new ResBuyItemResultMessage { itemModelId = 1, num = 3 });
				Frames(1);
				BaseTips tips = UIManager.GetInstance().F_GetTipsByType(EM_TipsType.BuyItemResultTips);
				Assert.NotNull(tips);
				Assert.Equal("Apple x3", Text(tips, "m_Text"));
			}
			finally
			{
				UIManager.GetInstance().F_CloseTips(EM_TipsType.BuyItemResultTips);
				Frames(1);
			}
		}

		// A shake of the Qixi tree (141201 with the award) shows the award's item in the reward tip.
		[Fact]
		public void QixiShakeShowsItsRewardInTheRewardTip()
		{
			LoadShipped("q_global", "q_systemmessage", "q_item", "q_tree_awards");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ActivityConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ActivityConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9802);
			Deliver(new ResQixiShakingPanelMessage { shakeCloseTime = BattleMgr.V_ServerTime + 3600, leftTimes = 3, maxTimes = 5, worldRange = "1" });
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinQixiActivity);
			WinQixiActivity win = WaitFor<WinQixiActivity>(EM_WinType.WinQixiActivity);
			try
			{
				ActivityWindowTests.Page<PanelShakeTree>(win);
				Deliver(new ResQixiShakeTreeMessage { awardId = 1, leftTimes = 2 });
				BaseTips tip = UIManager.GetInstance().F_GetTipsByType(EM_TipsType.QixiShakeRewardTip);
				Assert.NotNull(tip);
				Transform shown = null;
				for (int i = 0; i < 200 && shown == null; i++)
				{
					Thread.Sleep(5);
					Frames(1);
					shown = tip.transform.Find("m_Parent/m_Item(Clone)/m_rewarditem");
				}
				Assert.NotNull(shown);
				Assert.Equal("Apple", Text(shown, "m_NameLabel"));
				Assert.Equal("2", Text(shown, "m_NumLabel"));
			}
			finally
			{
				UIManager.GetInstance().F_CloseTips(EM_TipsType.QixiShakeRewardTip);
				Close(EM_WinType.WinQixiActivity);
			}
		}

		// The artifact tab's dungeon button jumps to window 313, WinChallenge, whose endless-challenge page asks
		// for its panel (701000) and shows the floor passed and the next one from the answer (701201).
		[Fact]
		public void ArtifactTabsDungeonButtonOpensTheChallengeWindowOnItsPage()
		{
			LoadShipped("q_item", "q_fetish", "q_fetish_strength", "q_dungeon_base");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_NewArtifactDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_NewArtifactDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9803);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinArtifact);
			BaseWindow artifact = WaitFor<BaseWindow>(EM_WinType.WinArtifact);
			try
			{
				Sent<ReqEndlessChallengePanelMessage>(701000, () =>
				{
					Click(artifact, "PanelArtifact/m_GoToDugenBtn");
					// Opened full screen, the window slides in 500 ms later; its page opens once the slide has run.
					WinChallenge opened = WaitFor<WinChallenge>(EM_WinType.WinChallenge);
					TimerHeap.F_AddTime(600);
					TimerHeap.Tick();
					for (int i = 0; i < 200 && opened.GetComponentInChildren<PanelChallenge>() == null; i++)
					{
						Thread.Sleep(10);
						Frames(1);
					}
					Frames(2);
				});
				WinChallenge win = WaitFor<WinChallenge>(EM_WinType.WinChallenge);
				Deliver(new ResEndlessChallengePanelMessage { maxId = 30001, firstPassedS = true });
				Frames(1);
				PanelChallenge page = win.GetComponentInChildren<PanelChallenge>();
				Assert.NotNull(page);
				Assert.Equal("Sky City 1F", Text(page, "m_CurFloorLabel"));
				Assert.Equal("Sky City 2F", Text(page, "m_NextNameLabel"));
			}
			finally
			{
				Close(EM_WinType.WinChallenge, EM_WinType.WinArtifact);
			}
		}

		/// <summary>The window or alert of the type, once up.</summary>
		private static Component Opened(object pType)
		{
			if (pType is EM_WinType)
			{
				return WaitFor<BaseWindow>((EM_WinType)pType);
			}
			Until(() => UIManager.GetInstance().F_GetAlertByType((EM_AlertType)pType) != null);
			Frames(2);
			return Assert.IsAssignableFrom<BaseAlert>(UIManager.GetInstance().F_GetAlertByType((EM_AlertType)pType));
		}

		// The main UI's icons of the windows with no class: cloud buy, lucky turn, treasure appraisal and the
		// spring festival's two stay hidden until the server opens their functions (q_active rows 4-8).
		[Fact]
		public void IconsOfWindowsWithNoClassShowOnlyOnceTheirFunctionsOpen()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_active", "q_global", "q_item", "q_systemmessage");
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9805);
			EM_QFunction[] funcs = { EM_QFunction.CloudBuy, EM_QFunction.LuckTurn, EM_QFunction.IdentifyTreasure, EM_QFunction.SpringRedPack, EM_QFunction.SpringActivity };
			string[] icons = { "m_BtnCloudBuy", "m_BtnLuckTurn", "m_Identify", "m_SpringRedPackBtn", "m_SpringActivityBtn" };
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				foreach (string icon in icons)
				{
					Assert.False(main.transform.Find("m_PanelActivityIcon/" + icon).gameObject.activeSelf, icon);
				}
				Deliver(new ResAllOpenFunctionMessage { functionIds = new System.Collections.Generic.List<int>(Array.ConvertAll(funcs, f => (int)f)) });
				foreach (string icon in icons)
				{
					Assert.True(main.transform.Find("m_PanelActivityIcon/" + icon).gameObject.activeSelf, icon);
				}
			}
			finally
			{
				Close(EM_WinType.MainUIView);
				foreach (EM_QFunction f in funcs)
				{
					FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(f, false);
				}
			}
		}

		// The main UI's icons and buttons, and the buttons of what they open: a row touches its paths in turn,
		// each in the window (or the group list) the touch before opened, from the main UI, and that opens the
		// type after it. Facebook's like-us sends 1000001; find treasure's draw buttons send one draw (type 0) and
		// ten (type 1), and a draw's result window closes with its close button.
		[Fact]
		public void MainUIIconsAndTheButtonsOfWhatTheyOpenOpenTheirWindows()
		{
			LoadShipped("q_active", "q_global", "q_item", "q_systemmessage");
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9804);
			Deliver(new ResAllOpenFunctionMessage { functionIds = { (int)EM_QFunction.RunTowner } });
			const string ICON = "m_PanelActivityIcon/", LIST = "m_Groups/";
			object[][] rows =
			{
				new object[] { ICON + "m_SVIPBtn", EM_WinType.WinSVIP },
				new object[] { ICON + "m_BtnRune", EM_WinType.WinTower },
				new object[] { ICON + "m_GeniusBtn", EM_WinType.WinGeniusActivity },
				new object[] { ICON + "m_TencentBtn", EM_WinType.WinTencentActivity },
				new object[] { ICON + "m_MergeBtn", EM_WinType.WinMergeActivity },
				new object[] { ICON + "m_BtnSpecialActivity", EM_WinType.WinSpecialActivity },
				new object[] { ICON + "m_BtnCarnivalTask", EM_WinType.WinCarvinalTask },
				new object[] { ICON + "m_BtnGlory", EM_WinType.WinReturnActivity },
				new object[] { ICON + "m_BtnEragon", EM_WinType.WinEragonActivity },
				new object[] { ICON + "m_BtnFlashSale", EM_WinType.WinFlashSale, "m_TabBtnList/m_AllTabBtn/Sale/TabPanelObj/m_BtnPreview", EM_WinType.WinNextFlashSalePreview },
				new object[] { ICON + "m_BtnKaiFu", EM_WinType.WinKaiFuActivity, "m_BtnTip", EM_WinType.WinKaiFuTip },
				new object[] { ICON + "m_BtnRingActivity", EM_AlertType.AlertMainUIBtnList, LIST + "Btn_RingActivity/Btn_RingFind", EM_WinType.WinRingActivity },
				new object[] { "m_MainUIBtns/m_RuneBtnObj", EM_WinType.WinRune, "m_TabBtnList/m_AllTabBtn/Embed/TabPanelObj/m_BtnAllRunes", EM_WinType.WinAllRunes },
				new object[] { "m_MainUIBtns/m_PlayerBtn", EM_WinType.WinRole, "m_TabBtnList/m_AllTabBtn/Shield/TabBtn", EM_WinType.WinRole, "m_TabBtnList/m_AllTabBtn/Shield/TabPanelObj/m_SkillBtn", EM_WinType.WinShieldSkill },
				new object[] { "m_MainUIBtns/m_PlayerBtn", EM_WinType.WinRole, "m_TabBtnList/m_AllTabBtn/Shield/TabBtn", EM_WinType.WinRole, "m_TabBtnList/m_AllTabBtn/Shield/TabPanelObj/m_DustBtn", EM_WinType.WinShieldDustDecompose },
				new object[] { "m_MainUIBtns/m_EudemonBtnObj", EM_WinType.WinEudemon, "m_SwallowBtn", EM_WinType.WinEudemonSwallow },
				new object[] { "m_MainUIBtns/m_EudemonBtnObj", EM_WinType.WinEudemon, "m_DecomposeBtn", EM_WinType.WinEudemonDecompose },
			};
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				foreach (object[] row in rows)
				{
					EM_WinType[] wins = Array.ConvertAll(Array.FindAll(row, o => o is EM_WinType), o => (EM_WinType)o);
					Close(wins);
					Component at = main;
					for (int i = 0; i < row.Length; i += 2)
					{
						// A tab page opens once its window has slid in.
						Until(() => at.transform.Find((string)row[i]) is Transform t && t.gameObject.activeInHierarchy && (!(at is BaseWindow w) || w.V_IsEffectFinish));
						Click(at, (string)row[i]);
						at = Opened(row[i + 1]);
					}
					Array.Reverse(wins);
					Close(wins);
				}
				Click(main, ICON + "m_BtnFacebook");
				Component list = Opened(EM_AlertType.AlertMainUIBtnList);
				Sent<ReqFacebookLikeUsMessage>(() => Click(list, LIST + "Btn_FaceBook/Btn_LikeUs"));

				Click(main, ICON + "m_FindTreasure");
				Component find = Opened(EM_WinType.WinFindTreasure);
				const string DRAW = "m_TabBtnList/PanelFindTreasure/m_BtnFind";
				Assert.Equal(0, Sent<ReqFindTreasureMessage>(() => Click(find, DRAW + "One")).type);
				Assert.Equal(1, Sent<ReqFindTreasureMessage>(() => Click(find, DRAW + "Ten")).type);
				ResFindTreasureMessage draw = new ResFindTreasureMessage { score = 10 };
				draw.storageItems.Add(new ItemInfo { itemModelId = 1, num = 1 });
				Deliver(draw);
				Click(Opened(EM_WinType.WinFindTreasureResult), "CloseBtn");
				Frames(2);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinFindTreasureResult));
			}
			finally
			{
				Close(EM_WinType.WinFindTreasureResult, EM_WinType.WinFindTreasure, EM_WinType.MainUIView);
				UIManager.GetInstance().F_CloseAlertType(EM_AlertType.AlertMainUIBtnList);
			}
		}
	}
}
