using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Common;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// The tab pages, as their windows place them: the equip-make window's forge tab
	/// and its huling preview, the mail window's feedback tab, the rank window's guild honour tab and the
	/// rune window's exchange tab.
	/// </summary>
	[Collection("socket")]
	public class ForgeFeedbackHonorRunePagesTests
	{
		private const string FORGE = "m_TabBtnList/m_AllTabBtn/Forge/TabPanelObj/";

		/// <summary>The tab each window type reopens on (TabPanelGrid keeps it across windows).</summary>
		internal static Dictionary<EM_WinType, int> LastTabs
		{
			get { return (Dictionary<EM_WinType, int>)typeof(TabPanelGrid).GetField("m_LastOpenIdx", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null); }
		}

		/// <summary>Opens the window, touches its tab once the open effect has finished and waits for the tab's page.</summary>
		internal static Transform OpenTab(EM_WinType pType, string pTab, out BaseWindow pWin)
		{
			Close(pType);
			UIManager.GetInstance().F_ShowWin(pType);
			BaseWindow win = WaitFor<BaseWindow>(pType);
			Until(() => win.V_IsEffectFinish);
			Click(win, "m_TabBtnList/m_AllTabBtn/" + pTab + "/TabBtn");
			Transform page = win.transform.Find("m_TabBtnList/m_AllTabBtn/" + pTab + "/TabPanelObj");
			Until(() => page.gameObject.activeInHierarchy);
			Frames(2);
			pWin = win;
			return page;
		}

		/// <summary>Closes the windows and gives the tabbed one back the tab it reopened on before the test.</summary>
		internal static void CloseTabbed(EM_WinType pType, bool pHad, int pWas, params EM_WinType[] pOthers)
		{
			Close(pOthers);
			Close(pType);
			if (pHad)
			{
				LastTabs[pType] = pWas;
			}
			else
			{
				LastTabs.Remove(pType);
			}
		}

		private static ResGetZhuLingMessage ForgeParts(long pSpirit)
		{
			EquipZhuLingInfo parts = new EquipZhuLingInfo { currentGoal = pSpirit };
			ZhuLingTypeInfo weapon = new ZhuLingTypeInfo { equipType = 1, open = 0, need = 30, stage = 1, currLv = 2, currRate = 150, nextRate = 200, nextStage = 2 };
			weapon.spZhuLingOpen.Add(new SpZhuLingOpen { id = 1, missionId = 0 });
			parts.list.Add(weapon);
			parts.list.Add(new ZhuLingTypeInfo { equipType = 2, open = -1 });
			return new ResGetZhuLingMessage { equipZhuLingInfo = parts };
		}

		/// <summary>The forge tab's tables and the worn Short Sword; the forge's answers come with the test.</summary>
		private static Transform ForgeTab(long pPlayerId, out BaseWindow pWin)
		{
			LoadShipped("q_item", "q_equip_soul", "q_equip_soul_special", "q_equip_soul_normal", "q_miracleisland_base", "q_systemmessage", "q_global");
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(pPlayerId);
			Deliver(new WearEquipItemMessage { equip = new EquipInfo { itemId = 41, itemModelId = 3 }, posite = (int)EM_EquWearType.MainHand });
			Transform page = OpenTab(EM_WinType.WinEquipMake, "Forge", out pWin);
			Deliver(ForgeParts(100));
			Deliver(new ResGetHuLingMessage { equipHuLingInfo = new EquipHuLingInfo { id = 1, lv = 1, currentGoal = 100 } });
			Frames(2);
			return page;
		}

		private static void LeaveForge(bool pHad, int pWas)
		{
			CloseTabbed(EM_WinType.WinEquipMake, pHad, pWas, EM_WinType.WinHuLing, EM_WinType.WinEquipForgeTip);
			Deliver(new ResGetZhuLingMessage { equipZhuLingInfo = new EquipZhuLingInfo() });
			Deliver(new UnwearEquipItemMessage { itemId = 41, gridId = 9, pos = (byte)EM_EquWearType.MainHand });
			Frames(2);
		}

		// The forge tab lists the parts of the server's answer (130114): the worn sword
		// first with its rank and level, the off-hand to open; its page shows the sword's level and rate
		// and the unlocked special property; forge asks for the sword's part (130219, type 1), the rule
		// button opens WinEquipForgeTip.
		[Fact]
		public void ForgeTabListsThePartsAndForgesTheWornSword()
		{
			bool had = LastTabs.TryGetValue(EM_WinType.WinEquipMake, out int was);
			Transform page = ForgeTab(9601, out BaseWindow win);
			try
			{
				Assert.Equal("Rank 一(Lv.2)", Text(page, "m_Grid/0/m_ItemShow/m_OpennedRank"));
				Assert.Equal("Forge slot: Off-hand", Text(page, "m_Grid/100/m_CanOpen/m_CanOpenName"));
				Assert.Equal("100", Text(page, "m_ForgeMoney"));
				Assert.Equal("1.5%", Text(page, "m_PropertyArea/m_ForgeCurrentAttr"));
				Assert.Equal("2.0%", Text(page, "m_PropertyArea/m_ForgeNextAttr"));
				Assert.Equal("[00c0ffff]Life +5.0%[-]", Text(page, "m_PropertyGrid/m_PropertyItem(Clone)/m_AttributeName"));
				ReqZhuLingMessage forge = Sent<ReqZhuLingMessage>(130219, () => Click(page, "m_ForgeBtn"));
				Assert.Equal(1, forge.type);
				Click(page, "m_BtnTips");
				WaitFor<BaseWindow>(EM_WinType.WinEquipForgeTip);
			}
			finally
			{
				LeaveForge(had, was);
			}
		}

		// The forge tab's huling button opens WinHuLingPreview on the huling's level
		// (130116: huling 1, q_equip_soul_normal's rows 1 and 2), whose button asks for the next level
		// (130221); the answer (huling 2, the last row) shows the top level's values alone.
		[Fact]
		public void HuLingPreviewOpensFromTheForgeTabAndAsksForTheNextLevel()
		{
			bool had = LastTabs.TryGetValue(EM_WinType.WinEquipMake, out int was);
			Transform page = ForgeTab(9602, out BaseWindow win);
			try
			{
				Click(page, "m_BtnHuLing");
				BaseWindow preview = WaitFor<BaseWindow>(EM_WinType.WinHuLing);
				Assert.Equal("Spirit level 1", Text(preview, "m_HuLingLevel"));
				Assert.Equal("600", Text(preview, "m_AttributeGO/m_NextLife"));
				Sent<ReqHuLingMessage>(130221, () => Click(preview, "m_BtnHuLing"));
				Deliver(new ResGetHuLingMessage { equipHuLingInfo = new EquipHuLingInfo { id = 2, lv = 2, currentGoal = 20 } });
				Frames(2);
				Assert.Equal("Spirit level 2", Text(preview, "m_HuLingLevel"));
				Assert.True(preview.transform.Find("m_AttributeMaxGO").gameObject.activeSelf);
				Assert.False(preview.transform.Find("m_AttributeGO").gameObject.activeSelf);
				Assert.Equal("600", Text(preview, "m_AttributeMaxGO/m_CurrentLifeMax"));
			}
			finally
			{
				LeaveForge(had, was);
			}
		}

		// The mail window's feedback tab (0/3 of q_global 840, its title starting on the
		// Suggestion type's, app_feedback_select_1) posts the chosen title and the text to the address of
		// q_global 849; the answer {"status":0} counts it (1/3), clears the text and shows 210003.
		[Fact]
		public async Task FeedbackTabPostsTheFormToItsAddress()
		{
			bool had = LastTabs.TryGetValue(EM_WinType.WinMail, out int was);
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			HttpListener service = new HttpListener();
			service.Prefixes.Add("http://127.0.0.1:" + port + "/");
			service.Start();
			// The shipped q_global with the address of the form service of this test (849).
			string[] global = Shipped("q_global");
			for (int i = 0; i < global.Length; i++)
			{
				if (global[i].StartsWith("849\t"))
				{
					global[i] = "849\t0\thttp://127.0.0.1:" + port + "/feedback";
				}
			}
			LoadTables(global, Shipped("q_systemmessage"));
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9603);
			Transform page = OpenTab(EM_WinType.WinMail, "Feedback", out BaseWindow win);
			try
			{
				Assert.Equal("0/3", Text(page, "m_txt_SendCount"));
				Assert.Equal("Suggestion", Text(page, "m_txt_Title"));
				Click(page, "BtnTitle");
				Click(page, "m_title_select/BtnBug");
				page.Find("m_Input").GetComponent<UIInput>().value = "The map does not load";
				Task<HttpListenerContext> posted = service.GetContextAsync();
				Click(page, "BtnSend");
				Until(() => posted.IsCompleted);
				Assert.True(posted.IsCompleted);
				HttpListenerContext ctx = await posted;
				string form = WebUtility.UrlDecode(new StreamReader(ctx.Request.InputStream).ReadToEnd());
				byte[] ok = System.Text.Encoding.UTF8.GetBytes("{\"status\":0}");
				ctx.Response.OutputStream.Write(ok, 0, ok.Length);
				ctx.Response.Close();
				Assert.Equal("POST", ctx.Request.HttpMethod);
				Assert.Equal("/feedback", ctx.Request.Url.AbsolutePath);
				Assert.Contains("title=Bug report", form);
				Assert.Contains("content=The map does not load", form);
				Until(() => Text(page, "m_txt_SendCount") == "1/3");
				Assert.Equal("1/3", Text(page, "m_txt_SendCount"));
				Assert.Equal(string.Empty, page.Find("m_Input").GetComponent<UIInput>().value);
				Assert.True(Shown("Thank you: your feedback has been sent"));
			}
			finally
			{
				service.Close();
				CloseTabbed(EM_WinType.WinMail, had, was);
				SystemSettingMgr.GetInstance().F_SetIntSettingVal(EM_RoleSettingType.AppFeedbackCount, 0);
				SystemSettingMgr.GetInstance().F_SetIntSettingVal(EM_RoleSettingType.AppFeedbackFristTime, 0);
				DBMgr.GetInstance().V_SettingConfigDB.F_WriteRoleSettingToFile();
			}
		}

		// The rank window's guild honour tab asks for the guild ranking (600101, type 1);
		// the answer (600111) lists its rows and the player's guild's place, the award states (600112) mark the
		// awards to take; the guild award button asks for its panel (600103, type 1), whose answer (600113) opens
		// WinGuildHonorAward with the guild's rank; its claim asks for the guild award (600102, type 1), and the
		// answer (600112: taken) shows the taken mark and takes the page's marks away.
		[Fact]
		public void GuildHonorTabListsTheRankingAndClaimsTheGuildAward()
		{
			bool had = LastTabs.TryGetValue(EM_WinType.WinRank, out int was);
			GrowthActivityJobTests.EnterAs(9604);
			long guildId = GuildMgr.GetInstance().v_model.V_GuildId;
			GuildMgr.GetInstance().v_model.V_GuildId = 77;
			BaseWindow win = null;
			try
			{
				ReqHonorRankList asked = Sent<ReqHonorRankList>(600101, () => OpenTab(EM_WinType.WinRank, "GuildHonor", out win));
				Assert.Equal(1, asked.type);
				Transform page = win.transform.Find("m_TabBtnList/m_AllTabBtn/GuildHonor/TabPanelObj");
				ResHonorRankList list = new ResHonorRankList();
				list.guildInfos.Add(new GuildHonorRankInfo { guildId = 78, guildName = "s2.Dragons", presidentName = "s2.Kai", honor = 900 });
				list.guildInfos.Add(new GuildHonorRankInfo { guildId = 77, guildName = "s1.Lions", presidentName = "s1.Ann", honor = 640 });
				Deliver(list);
				Frames(2);
				Assert.Equal("Dragons", Text(page, "m_RankList/m_RankNode(Clone)/m_nameLabel"));
				Assert.Equal("My guild: rank 2, honour 640", Text(page, "m_myselfRankLabel"));
				Deliver(new ResHonorReward { guildHonorReward = 2, playerHonorReward = 3, dailyHonorReward = 2 });
				Assert.True(page.Find("m_btn_award1/redIcon").gameObject.activeSelf);

				ReqHonorRewardPanelInfo award = Sent<ReqHonorRewardPanelInfo>(600103, () => Click(page, "m_btn_award1"));
				Assert.Equal(1, award.type);
				ResHonorRewardPanelInfo panel = new ResHonorRewardPanelInfo { myRank = 2 };
				panel.infos.Add(new HonorRewardPanleRank { rankRange = "1_1", name = "s2.Dragons", rewards = "2_5_1_0" });
				Deliver(panel);
				BaseWindow awardWin = WaitFor<BaseWindow>(EM_WinType.WinGuildHonorAward);
				Assert.Equal("Your guild's rank: 2", Text(awardWin, "m_RankTip"));
				Assert.Equal("Dragons", Text(awardWin, "m_NodeItem(Clone)/m_name"));

				ReqHonorReward claim = Sent<ReqHonorReward>(600102, () => Click(awardWin, "m_BtnGetAward"));
				Assert.Equal(1, claim.type);
				Deliver(new ResHonorReward { guildHonorReward = 1, playerHonorReward = 3, dailyHonorReward = 1 });
				Assert.True(awardWin.transform.Find("m_BtnHaveGetAward").gameObject.activeSelf);
				Assert.False(awardWin.transform.Find("m_BtnGetAward").gameObject.activeSelf);
				Assert.False(page.Find("m_btn_award1/redIcon").gameObject.activeSelf);
				Assert.False(page.Find("m_btn_award3/redIcon").gameObject.activeSelf);
			}
			finally
			{
				CloseTabbed(EM_WinType.WinRank, had, was, EM_WinType.WinGuildHonorAward, EM_WinType.Guild);
				Deliver(new ResHonorReward());
				GuildMgr.GetInstance().v_model.V_HonorRankList = null;
				GuildMgr.GetInstance().v_model.V_GuildId = guildId;
			}
		}

		// The rune window's exchange tab lists q_rune_exchange's runes with their cost
		// (red above the 120 fragments); a row's exchange asks for its rune (731105) and the fragment count
		// follows the server's counters (731344).
		[Fact]
		public void RuneExchangeTabListsTheRunesAndAsksForTheTouchedOne()
		{
			bool had = LastTabs.TryGetValue(EM_WinType.WinRune, out int was);
			LoadShipped("q_global", "q_item", "q_rune", "q_rune_exchange", "q_systemmessage", "q_active");
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_UnLoadNoUseConfigInfo();
			GrowthActivityJobTests.EnterAs(9605);
			Deliver(new ResAllRuneInfoMessage { enabledHoles = 3, runeFragmentNum = 120 });
			Transform page = OpenTab(EM_WinType.WinRune, "Exchange", out BaseWindow win);
			try
			{
				Assert.Equal("Rune of Fire", Text(page, "m_ScrollItemList/m_Grid/00000/m_ItemObj(Clone)/m_NameLabel"));
				Assert.Equal("100", Text(page, "m_ScrollItemList/m_Grid/00000/m_ItemObj(Clone)/m_CostLabel"));
				Assert.Equal("[ff0000]150[-]", Text(page, "m_ScrollItemList/m_Grid/00001/m_ItemObj(Clone)/m_CostLabel"));
				Assert.Equal("120", Text(page, "m_FragmentNumLabel"));
				ReqExchangeRuneMessage sent = Sent<ReqExchangeRuneMessage>(731105, () => Click(page, "m_ScrollItemList/m_Grid/00000/m_ItemObj(Clone)/m_ExchangeBtn"));
				Assert.Equal(1001, sent.runeModeId);
				Deliver(new ResRuneMiscChangedMessage { enabledHoles = 3, runeFragmentNum = 20 });
				Frames(2);
				Assert.Equal("20", Text(page, "m_FragmentNumLabel"));
			}
			finally
			{
				CloseTabbed(EM_WinType.WinRune, had, was);
				Deliver(new ResAllRuneInfoMessage());
			}
		}
	}
}
