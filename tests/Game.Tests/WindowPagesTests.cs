// The windows whose pages showed together show one page at a time, the tab or phase a caller asks for;
// the mount page's skill row opens its tips.
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using MU.UI.activity;
using MU.UI.Attestation;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class WindowPagesTests
	{
		private const string TABS = "m_TabBtnList/m_AllTabBtn/";

		/// <summary>Runs frames until the window has played its opening (its tab grid opens a page at the end).</summary>
		private static T Opened<T>(EM_WinType pType) where T : BaseWindow
		{
			T win = WaitFor<T>(pType);
			Until(() => win.V_IsEffectFinish);
			Frames(2);
			return win;
		}

		/// <summary>Whether each named tab's page shows: the one given true, the others false.</summary>
		private static void OnlyPage(Component pWin, string pShown, params string[] pHidden)
		{
			Assert.True(pWin.transform.Find(TABS + pShown + "/TabPanelObj").gameObject.activeSelf, pShown + " is hidden");
			foreach (string tab in pHidden)
			{
				Assert.False(pWin.transform.Find(TABS + tab + "/TabPanelObj").gameObject.activeSelf, tab + " shows");
			}
		}

		/// <summary>
		/// Touches a tab of the window once its opening has played (its tab grid answers from then on) and runs the
		/// page's start: what a test of a page that is not the window's first does before touching it.
		/// </summary>
		internal static void Tab(Component pWin, string pTab)
		{
			BaseWindow win = pWin.GetComponent<BaseWindow>();
			Until(() => win.V_IsEffectFinish);
			Frames(2);
			Click(pWin, TABS + pTab + "/TabBtn");
			Frames(2);
		}

		private static bool Shows(Component pWin, string pPath)
		{
			return pWin.transform.Find(pPath).gameObject.activeInHierarchy;
		}

		private static void Mount(long pPlayerId)
		{
			LoadShipped("q_horse", "q_horse_skill", "q_item", "q_global");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_HorseSkillConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HorseSkillConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = pPlayerId, name = "hero", level = 12 });
			ResHorseInfoMessage horse = new ResHorseInfoMessage { playerId = pPlayerId, displayLayer = 1 };
			horse.horseRecords.Add(new HorseInfo { layer = 1, level = 3 });
			Deliver(horse);
		}

		// The role window opened by the wardrobe's jump (FashionMgr: RoleInfoWin_TabId.Fashion) shows the wardrobe alone.
		[Fact]
		public void TheRoleWindowShowsTheWardrobeTheJumpAsksForAlone()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_fashion_attribute", "q_fashion_wardrobe", "q_systemsetting", "q_system_screen", "q_systemmessage");
			DBMgr.GetInstance().V_FashionAttributeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FashionAttributeDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_FashionWardrobeDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_FashionWardrobeDB.F_InitConfigInfo();
			EnterAs(5231);
			FashionMgr.GetInstance().GotoWindow(null, EM_FashionGoto.GotoActive);
			try
			{
				OnlyPage(Opened<BaseWindow>(EM_WinType.WinRole), "Fashion", "Role", "Shield", "Talisman");
			}
			finally
			{
				Close(EM_WinType.WinRole);
			}
		}

		// The mount window opens on the guise (tab 12 while the HorseAtt tip is off), whose ridden mount shows its
		// fodder and exp bar and a locked one its unlock block instead; tab 11 asked for shows the mount page alone.
		[Fact]
		public void TheMountWindowShowsOnePageAndTheGuiseTheChosenMountsBlock()
		{
			Mount(5232);
			FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.HorseAtt, false);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinHorse);
			BaseWindow win = Opened<BaseWindow>(EM_WinType.WinHorse);
			try
			{
				const string GUISE = TABS + "Guise/TabPanelObj/";
				OnlyPage(win, "Guise", "Horse");
				Assert.True(Shows(win, GUISE + "m_goUnlock/m_horseFeed"));
				Assert.True(Shows(win, GUISE + "m_goExpSlider/m_slider_evo"));
				Assert.False(Shows(win, GUISE + "m_goLock/m_goUnlockItem/m_horseUnlock"));
				Assert.False(Shows(win, GUISE + "m_goLock/m_txt_UnlockCondition"));

				Click(win, GUISE + "m_Grid/horse2");
				Frames(2);
				Assert.True(Shows(win, GUISE + "m_goLock/m_txt_UnlockCondition"));
				Assert.False(Shows(win, GUISE + "m_goUnlock/m_horseFeed"));
				Assert.False(Shows(win, GUISE + "m_goExpSlider/m_slider_evo"));

				win.F_ShowIndexTab(11);
				Frames(2);
				OnlyPage(win, "Horse", "Guise");
			}
			finally
			{
				Close(EM_WinType.WinHorse);
			}
		}

		// A touch on the mount page's skill row opens its tips (PanelHorse.F_ShowSkillTips).
		[Fact]
		public void TheMountPagesSkillRowOpensItsTips()
		{
			Mount(5233);
			MU.Skill.SkillMgr.GetInstance().V_SkillModel.ClearHorseSkillDataCache();
			Deliver(new ResAllOpenFunctionMessage { functionIds = new System.Collections.Generic.List<int> { (int)EM_QFunction.HorseSkill } });
			ResHorseSkillMessage skills = new ResHorseSkillMessage();
			skills.infos.Add(new HorseSkillInfo { id = 1, level = 1 });
			Deliver(skills);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinHorse);
			BaseWindow win = Opened<BaseWindow>(EM_WinType.WinHorse);
			try
			{
				Tab(win, "Horse");
				Click(win, TABS + "Horse/TabPanelObj/m_SkillScrollItemList/m_Grid/00000/m_ItemObj(Clone)");
				BaseWindow tip = WaitFor<BaseWindow>(EM_WinType.HorseSkillTips);
				Assert.Equal("Gallop", Text(tip, "m_skillName"));
			}
			finally
			{
				FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(EM_QFunction.HorseSkill, false);
				Close(EM_WinType.HorseSkillTips, EM_WinType.WinHorse);
			}
		}

		// The settings show one tab's page: the auto-sell (WinSoldOut, no tab) lands on the auto-fight page, which
		// marks the sell toggle; the account page hides its Game Center row (PanelAccountSet.RefreshBindState).
		[Fact]
		public void TheSettingsShowOnePageAndTheAccountPageHidesTheGameCenterRow()
		{
			LoadShipped("q_systemsetting", "q_global", "q_systemmessage");
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			EnterAs(5234);
			MU.Scence.GameLogin.Model.ServerItem server = MU.Scence.GameLogin.SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem;
			MU.Scence.GameLogin.SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem = new MU.Scence.GameLogin.Model.ServerItem { serverId = 1, name = "s1" };
			try
			{
				UIManager.GetInstance().F_ShowWin(EM_WinType.WinSystemSet);
				BaseWindow win = Opened<BaseWindow>(EM_WinType.WinSystemSet);
				Tab(win, "AutoFight");
				Close(EM_WinType.WinSystemSet);
				UIManager.GetInstance().F_ShowWin(EM_WinType.WinSystemSet, true, view => ((WinSystemSet)view).F_SetAutoSell(), true, false, false);
				WinSystemSet settings = Opened<WinSystemSet>(EM_WinType.WinSystemSet);
				OnlyPage(settings, "AutoFight", "Account", "Private");
				Assert.False(settings.V_CheckAutoSell);

				Tab(settings, "Account");
				OnlyPage(settings, "Account", "AutoFight", "Private");
				Assert.True(Shows(settings, TABS + "Account/TabPanelObj/m_GoFaceBook"));
				Assert.False(Shows(settings, TABS + "Account/TabPanelObj/m_GoGameCenter/m_Btn_GCBind"));
				Assert.False(Shows(settings, TABS + "Account/TabPanelObj/m_GoGameCenter/m_Lbl_Email_GC"));
			}
			finally
			{
				Close(EM_WinType.WinSystemSet);
				MU.Scence.GameLogin.SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem = server;
			}
		}

		// The charge window on its VIP tab shows no charge page (the placeholder's stray PanelCharge beside the tabs).
		[Fact]
		public void TheChargeWindowsVipTabShowsNoChargePage()
		{
			EnterAs(5235);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinChargeActivity, true, view => view.F_ShowIndexTab((int)EM_ChargeActivity.eVIPNotice));
			WinChargeActivity win = Opened<WinChargeActivity>(EM_WinType.WinChargeActivity);
			try
			{
				OnlyPage(win, "Vip", "Charge");
				Assert.Empty(win.GetComponentsInChildren<PanelCharge>());
			}
			finally
			{
				Close(EM_WinType.WinChargeActivity);
			}
		}

		// The phone verification shows the finished view (the verified number, the claim) for result 3 and the
		// input view (the keypad button, verify) for another result, not both.
		[Fact]
		public void ThePhoneVerificationShowsTheViewOfItsResult()
		{
			EnterAs(5236);
			Deliver(new ResImproveDataMessage { result = 3, phone = "5550100" });
			WinMobileAttestation win = Open<WinMobileAttestation>(EM_WinType.WinMobileAttestation);
			try
			{
				Assert.Equal("5550100", Text(win, "m_FinishObjs/m_ResultPhoneLabel"));
				Assert.True(Shows(win, "m_FinishObjs/m_GetBtn"));
				Assert.False(Shows(win, "m_NotFinishObjs/m_BtnInput"));
				Assert.False(Shows(win, "m_NotFinishObjs/m_BtnAttestation"));

				Deliver(new ResImproveDataMessage { result = 1, phone = "" });
				Frames(2);
				Assert.True(Shows(win, "m_NotFinishObjs/m_BtnInput"));
				Assert.True(Shows(win, "m_NotFinishObjs/m_BtnAttestation"));
				Assert.False(Shows(win, "m_FinishObjs/m_GetBtn"));
			}
			finally
			{
				Close(EM_WinType.WinMobileAttestation);
				BattleMgr.GetInstance().V_UserModel.V_AttestationResult = 0;
			}
		}

		// The arena result (700008) shows the win view's exit for a win and the fail view's for a loss.
		[Fact]
		public void TheArenaResultShowsTheExitOfItsOutcome()
		{
			LoadShipped("q_global", "q_dungeon_base");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			EnterAs(5237);
			try
			{
				Deliver(new ResFightImageResultMessage { success = true, continuous = 1, exp = 800, score = 25 });
				WinArenaDone done = WaitFor<WinArenaDone>(EM_WinType.WinArenaDone);
				Assert.True(Shows(done, "m_goSuccess/m_BtnSuccessExit"));
				Assert.False(Shows(done, "m_goFail/m_BtnFailExit"));
				Close(EM_WinType.WinArenaDone);

				Deliver(new ResFightImageResultMessage { success = false, exp = 100, score = 5 });
				done = WaitFor<WinArenaDone>(EM_WinType.WinArenaDone);
				Assert.True(Shows(done, "m_goFail/m_BtnFailExit"));
				Assert.False(Shows(done, "m_goSuccess/m_BtnSuccessExit"));
			}
			finally
			{
				Close(EM_WinType.WinArenaDone);
			}
		}
	}
}
