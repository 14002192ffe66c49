// Handlers no code calls, bound in Assets/prefabs.txt as the game's prefabs bound them: the main
// UI's bottom-bar auction, find-treasure and mail buttons, the role window's create-page skill toggles, description
// and back button, the GM window's cross-server buttons, the magna bag's take-all, the compound page's one-key, an
// achievement row's go button, an attribute item row's use button and the dragon window's dragon and decompose buttons.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Core.Net.Sockets;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.GameLogin;
using MU.UI;
using MU.UI.Ring;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class MainUiHandlerTests
	{
		// The bottom bar's auction, find-treasure and mail buttons open their windows; mail opens on its mail tab (13).
		[Fact]
		public void MainUIBarAuctionFindTreasureAndMailButtonsOpenTheirWindows()
		{
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(5401);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Click(main, "m_MainUIBtns/m_AuctionBtn");
				WaitFor<BaseWindow>(EM_WinType.WinAuction);
				Close(EM_WinType.WinAuction);
				Click(main, "m_MainUIBtns/m_FindTreasureBtn");
				WaitFor<BaseWindow>(EM_WinType.WinFindTreasure);
				Close(EM_WinType.WinFindTreasure);
				Click(main, "m_MainUIBtns/m_MailBtn");
				BaseWindow mail = WaitFor<BaseWindow>(EM_WinType.WinMail);
				Until(() => mail.transform.Find("m_TabBtnList/m_AllTabBtn/Mail/TabPanelObj").gameObject.activeInHierarchy);
				Assert.True(mail.transform.Find("m_TabBtnList/m_AllTabBtn/Mail/TabPanelObj").gameObject.activeInHierarchy);
				Assert.False(mail.transform.Find("m_TabBtnList/m_AllTabBtn/Relation/TabPanelObj").gameObject.activeInHierarchy);
			}
			finally
			{
				Close(EM_WinType.WinAuction, EM_WinType.WinFindTreasure, EM_WinType.WinMail, EM_WinType.MainUIView);
			}
		}

		// The role window's create page: the second skill toggle shows that skill of the class (Dark Knight's 1002,
		// Cyclone, with its create_role_ text); a touch on the description hides it and turns the toggle off; the back
		// button returns to the role list.
		[Fact]
		public void CreatePageSkillToggleShowsItsSkillAndBackReturnsToTheRoleList()
		{
			StartupFlowTests.RunToRoleWindow((roleWin, frames) =>
			{
				UICamera.Notify(roleWin.Find("ChooseRole_Panel/CreateRoleBtn").gameObject, "OnClick", null);
				EngineLoop.RunFrame();
				Transform skill = roleWin.Find("CreateRole_Panel/m_RoleSkillToggleList/Skill2");
				UICamera.Notify(skill.gameObject, "OnClick", null);
				Transform desc = roleWin.Find("CreateRole_Panel/m_SkillDescpTween");
				Assert.True(desc.gameObject.activeSelf);
				Assert.Equal("Cyclone", desc.Find("m_RoleSkillTitle").GetComponent<UILabel>().text);
				Assert.Equal("Spins with the blade and strikes every foe around.", desc.Find("m_RoleSkillDescription").GetComponent<UILabel>().text);

				UICamera.Notify(desc.gameObject, "OnClick", null);
				Assert.False(desc.gameObject.activeSelf);
				Assert.False(skill.GetComponent<UIToggle>().value);

				UICamera.Notify(roleWin.Find("CreateRole_Panel/BackButton").gameObject, "OnClick", null);
				EngineLoop.RunFrame();
				Assert.True(roleWin.Find("ChooseRole_Panel").gameObject.activeSelf);
				Assert.False(roleWin.Find("CreateRole_Panel").gameObject.activeSelf);
			});
		}

		// The GM window's enter-cross button closes it, asks for the world servers (800014) and opens their list;
		// its quit-cross button closes it and logs back in at the current server (800007 with the player's id).
		[Fact]
		public void GmCrossButtonsAskForTheWorldServersAndLogBackInAtTheHomeServer()
		{
			GrowthActivityJobTests.EnterAs(5402);
			BaseWindow gm = Open<BaseWindow>(EM_WinType.WinGM);
			TcpListener home = new TcpListener(IPAddress.Loopback, 0);
			try
			{
				Sent<ReqVTablesMessage>(() => Click(gm, "m_BtnEnterCross"));
				WaitFor<BaseWindow>(EM_WinType.WinSelCrossWorld);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinGM));
				Close(EM_WinType.WinSelCrossWorld);

				gm = Open<BaseWindow>(EM_WinType.WinGM);
				home.Start();
				SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem =
					new MU.Scence.GameLogin.Model.ServerItem { serverId = 1, domain = "127.0.0.1", port = ((IPEndPoint)home.LocalEndpoint).Port };
				Click(gm, "m_BtnQuitCross");
				Until(() => home.Pending());
				Assert.True(home.Pending(), "no connection to the home server");
				using (TcpClient server = home.AcceptTcpClient())
				{
					NetworkStream stream = server.GetStream();
					stream.ReadTimeout = 5000;
					ReqBackLoginMessage back = null;
					Thread reader = new Thread(() =>
					{
						int id;
						byte[] body;
						while (back == null && ByteSocket.F_ReadFrame(stream, out id, out body))
						{
							if (id == 800007) { ReqBackLoginMessage m = new ReqBackLoginMessage(); m.read(body); back = m; }
						}
					}) { IsBackground = true };
					reader.Start();
					Until(() => back != null);
					Assert.NotNull(back);
					Assert.Equal(5402, back.playerId);
				}
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinGM));
			}
			finally
			{
				SocketManager.GetInstance().F_CloseSocketCon(false);
				LoginMgr.GetInstance().isCrossServerLoginBack = 0;
				SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem = null;
				home.Stop();
				Close(EM_WinType.WinGM, EM_WinType.WinSelCrossWorld);
			}
		}

		// The magna bag's take-all asks for every item it holds (720420 with both ids).
		[Fact]
		public void MagnaBagTakeAllAsksForEveryItem()
		{
			LoadShipped("q_item");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			Scene();
			ResOmnipotentBackpackMessage list = new ResOmnipotentBackpackMessage();
			list.itemInfos.Add(new ItemInfo { itemId = 701, itemModelId = 1, num = 1 });
			list.itemInfos.Add(new ItemInfo { itemId = 702, itemModelId = 2, num = 3 });
			Deliver(list);
			BaseWindow bag = Open<BaseWindow>(EM_WinType.WinMagnaBag);
			try
			{
				ReqGetOmnipotentBackpackMessage req = Sent<ReqGetOmnipotentBackpackMessage>(() => Click(bag, "m_BtnMove"));
				Assert.Equal(new List<long> { 701, 702 }, req.itemIds);
			}
			finally
			{
				Close(EM_WinType.WinMagnaBag);
			}
		}

		// The compound page's one-key button before a recipe is chosen shows 109001; on the potion recipe (no
		// equipment slot to fill) it shows 109003.
		[Fact]
		public void CompoundOneKeyBeforeARecipeOrOnOneNoEquipmentFitsShowsItsTip()
		{
			LoadShipped("q_equip_compose", "q_item", "q_systemmessage");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CompoundDB.F_InitConfigInfo();
			Scene();
			CompoundMgr.GetInstance();
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinCompound);
			try
			{
				MU.UI.Compound.PanelYonghengCompound page = null;
				Until(() => (page = win.GetComponentInChildren<MU.UI.Compound.PanelYonghengCompound>()) != null);
				Click(page, "m_BtnOneKey");
				Assert.True(Shown("Choose a recipe first"));
				UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
				Frames(2);
				UICamera.Notify(page.transform.Find("m_Table/m_ParentItemPrefab(Clone)/m_Grid/m_ExpandItemPrefab(Clone)").gameObject, "OnPress", true);
				Click(page, "m_BtnOneKey");
				Assert.True(Shown("No equipment in the bag fits this recipe"));
			}
			finally
			{
				Close(EM_WinType.WinCompound);
			}
		}

		// An achievement row with a jump (q_achieve 502: q_button_type 1, key 8) shows its go button, which opens the
		// task window.
		[Fact]
		public void AchievementGoButtonOpensTheWindowItsRowNames()
		{
			Scene();
			LoadShipped("q_achieve", "q_item");
			DBMgr.GetInstance().V_AchieveConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			ResAchievementInfoMessage info = new ResAchievementInfoMessage { total = 10 };
			info.infos.Add(new AchievementInfo { achievenmentId = 502, num = 40 });
			Deliver(info);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinAchievements);
			try
			{
				MU.UI.Achievement.AchieveItemView row = null;
				Until(() => (row = System.Array.Find(win.GetComponentsInChildren<MU.UI.Achievement.AchieveItemView>(), r => r.F_GetAchieveId() == 502)) != null);
				Transform go = row.transform.Find("m_GotoMark");
				Assert.True(go.gameObject.activeSelf);
				UICamera.Notify(go.gameObject, "OnClick", null);
				WaitFor<BaseWindow>(EM_WinType.WinTask);
			}
			finally
			{
				Close(EM_WinType.WinTask, EM_WinType.WinAchievements);
			}
		}

		// The talisman's attribute item window (WinEudemonItemInfo, as the talisman page's pill button opens it) lists
		// q_attribute's talisman row with the bag's Seal Pills; its use button uses one (104203 with the bag id, 1).
		[Fact]
		public void AttributeItemRowUseButtonUsesOneOfTheBagsItems()
		{
			LoadShipped("q_attribute", "q_item");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_BattleExpConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(5404);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 900009, itemModelId = 7101, num = 2, gridId = 5 });
			Deliver(bag);
			Close(EM_WinType.WinEudemonItemInfo);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinEudemonItemInfo, true,
				view => ((MU.UI.eudemon.WinEudemonItemInfo)view).F_InitInfos(EM_AttrItemType.TalismanAttrItem), true, false, false);
			BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinEudemonItemInfo);
			try
			{
				Transform row = win.transform.Find("m_Grid/m_ItemPrefab(Clone)");
				Assert.Equal("Seal Pill", Text(row, "m_Icon/m_NameLabel"));
				Assert.Equal("0/10", Text(row, "m_SliderLabel"));
				ReqUseItemMessage use = Sent<ReqUseItemMessage>(() => Click(row, "m_UseBtn"));
				Assert.Equal(900009, use.itemId);
				Assert.Equal(1, use.num);
			}
			finally
			{
				Close(EM_WinType.WinEudemonItemInfo);
			}
		}

		// The dragon window: a touch on the second dragon selects it (its mark, the name sprite 2) and shows its unlock
		// conditions in place of the stage rows, a touch on the first shows its rows again; the decompose button opens
		// WinEragonDustDecompose.
		[Fact]
		public void DragonButtonSelectsItsDragonAndDecomposeOpensTheDustWindow()
		{
			LoadShipped("q_dragon_grade", "q_dragon_skill", "q_item");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_EragonGradeDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_EragonSkillDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(5403);
			ResGetGragonInfoMessage dragons = new ResGetGragonInfoMessage { level = 1, dragonGradeExp = 300, showDragonId = 1 };
			dragons.list.Add(new PlayerDragonInfo { dragonId = 1, grade = 1 });
			Deliver(dragons);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinDragon);
			try
			{
				Transform panel = null;
				Until(() => (panel = win.transform.Find("PanelDragonView(Clone)")) != null
					&& !string.IsNullOrEmpty(panel.Find("m_DragonExp").GetComponent<UILabel>().text));
				Assert.Equal("1", panel.Find("m_DragonName").GetComponent<UISprite>().spriteName);
				UICamera.Notify(panel.Find("m_DragonTypeItemList/dragon_1").gameObject, "OnClick", null);
				Assert.Equal("2", panel.Find("m_DragonName").GetComponent<UISprite>().spriteName);
				Assert.True(panel.Find("m_DragonTypeItemList/dragon_1/m_Selected").gameObject.activeSelf);
				Assert.False(panel.Find("m_DragonTypeItemList/dragon_0/m_Selected").gameObject.activeSelf);
				// The locked dragon's page shows its unlock conditions, not the first dragon's rows; back on the first, the reverse.
				Transform rows = panel.Find("m_AttributeUnlockGO/m_AttrGrid"), condition = panel.Find("m_AttributeLockGO/m_Condition1");
				Assert.False(rows.gameObject.activeInHierarchy);
				Assert.True(condition.gameObject.activeInHierarchy);
				Assert.Equal("The Azure Dragon at stage 3", condition.GetComponent<UILabel>().text);
				UICamera.Notify(panel.Find("m_DragonTypeItemList/dragon_0").gameObject, "OnClick", null);
				Assert.True(rows.gameObject.activeInHierarchy);
				Assert.False(condition.gameObject.activeInHierarchy);

				Click(panel, "m_DecomposeBtn");
				WaitFor<BaseWindow>(EM_WinType.WinEragonDustDecompose);
			}
			finally
			{
				Close(EM_WinType.WinEragonDustDecompose, EM_WinType.WinDragon);
			}
		}
	}
}
