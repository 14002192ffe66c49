// Parts of placed windows that only the placeholders now make: the auction market's
// categories and types (and its goods pager), the guild member list's sort headers and the alliance info rows.
using System.Linq;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Manager;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class MarketGuildRowsTests
	{
		/// <summary>The labels of a list's rows, in order (only the rows shown).</summary>
		private static string[] Rows(Transform pList, string pLabel)
		{
			return Enumerable.Range(0, pList.childCount).Select(pList.GetChild).Where(t => t.gameObject.activeSelf).Select(t => Text(t, pLabel)).ToArray();
		}

		/// <summary>The player s1.Hero (10001, level 12, Dark Knight 101) in guild 77 with its members.</summary>
		private static void Member(params MemberInfo[] pMembers)
		{
			LoadShipped("q_systemmessage", "q_guildbanner", "q_global", "q_red_packet");
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_GuildConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 10001, name = "s1.Hero", level = 12, job = 101 });
			GuildMgr.GetInstance().v_model.F_ClearUser();
			Deliver(new ResGuildInfoMessage { guildInfo = new GuildInfo { guildId = 77, guildName = "Lions", guildLevel = 2, memberCount = pMembers.Length, maxMember = 30 } });
			ResGetMemberListMessage members = new ResGetMemberListMessage();
			members.memberList.AddRange(pMembers);
			Deliver(members);
		}

		private static void Leave(params EM_WinType[] pWins)
		{
			Close(pWins);
			GuildMgr.GetInstance().v_model.V_GuildId = 0;
			GuildMgr.GetInstance().v_model.F_ClearUser();
		}

		// The market lists q_marketing's categories the player's level reaches (Wings needs 50), opens
		// the job's one (101: Equipment) on its types, and a type's touch searches by its key (1_1_0: 740204
		// with type 1, kind 1); the answer's rows show on the market page.
		[Fact]
		public void TheMarketsCategoriesListTheirTypesAndATypeSearches()
		{
			const string MARKET = "m_TabBtnList/m_AllTabBtn/Market/TabPanelObj/";
			BaseWindow auction = OpenMarket();
			try
			{
				Frames(2);
				Assert.Equal(new[] { "Equipment", "Items" }, Rows(auction.transform.Find(MARKET + "m_nodeParentItemRoot"), "m_txt_activeName"));
				Transform types = auction.transform.Find(MARKET + "m_typeChoose/m_typeParent");
				Assert.Equal(new[] { "Weapons", "Helms" }, Rows(types, "m_txt_activeName"));
				Assert.Equal("Equipment: choose a type", Text(auction, MARKET + "m_typeChoose/m_txt_title"));

				ReqMarketingQueryMessage sent = Sent<ReqMarketingQueryMessage>(740204, () => UICamera.Notify(types.GetChild(0).gameObject, "OnClick", null));
				Assert.Equal(1, sent.q_type);
				Assert.Equal(1, sent.q_kind);
				ResMarketingQueryMessage page = new ResMarketingQueryMessage { count = 1 };
				page.list.Add(new MarketingSmallBean { itemId = 8802, unitPrice = 90, num = 1, totalPrice = 90, itemModelId = 3, quality = 1 });
				Deliver(page);
				Frames(2);
				Assert.False(auction.transform.Find(MARKET + "m_typeChoose").gameObject.activeSelf);
				Assert.Equal(new[] { "90" }, Rows(auction.transform.Find(MARKET + "m_Market/m_MarketScrollView/m_MarketGrid"), "m_txt_UnitPrice"));
			}
			finally
			{
				Close(EM_WinType.WinAuction);
				Deliver(new ResMarketingQueryMessage());
				DBMgr.GetInstance().V_AuctionConfigDB.F_UnLoadNoUseConfigInfo();
			}
		}

		/// <summary>The auction window opened by a level-12 Dark Knight, once its market types are listed.</summary>
		private static BaseWindow OpenMarket()
		{
			LoadShipped("q_marketing", "q_item", "q_system_screen");
			DBMgr.GetInstance().V_AuctionConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_AuctionConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 10001, name = "s1.Hero", level = 12, job = 101 });
			BaseWindow auction = Open<BaseWindow>(EM_WinType.WinAuction);
			Until(() => auction.transform.Find("m_TabBtnList/m_AllTabBtn/Market/TabPanelObj/m_typeChoose/m_typeParent/m_AuctionMaretType(Clone)") != null);
			return auction;
		}

		/// <summary>A market page (740004) of 22 goods from pStart: Mana Potions and, as goods pStart and pEnd, two Apples.</summary>
		private static ResMarketingQueryMessage Page(short pStart, int pEnd)
		{
			ResMarketingQueryMessage page = new ResMarketingQueryMessage { count = 22, start = pStart };
			page.list.Add(new MarketingSmallBean { itemId = pStart, unitPrice = 5, num = 1, totalPrice = 5, itemModelId = 1, quality = 1 });
			for (int i = 1; i <= 8; i++)
			{
				page.list.Add(new MarketingSmallBean { itemId = 8800 + i, unitPrice = 15, num = 1, totalPrice = 15, itemModelId = 2, quality = 1 });
			}
			page.list.Add(new MarketingSmallBean { itemId = pEnd, unitPrice = 5, num = 1, totalPrice = 5, itemModelId = 1, quality = 1 });
			return page;
		}

		// The goods pager. A page of 10 of 22 goods shows its rows; past the pager's wait (1.5 s), a drag of
		// the goods list to its bottom (its ScrollViewFlag) asks for the next page (740204 from the goods held), whose goods
		// join the rows; a new search's first page replaces them.
		[Fact]
		public void ADragToTheGoodsListsBottomAsksForTheNextPage()
		{
			const string MARKET = "m_TabBtnList/m_AllTabBtn/Market/TabPanelObj/m_Market/m_MarketScrollView";
			BaseWindow auction = OpenMarket();
			try
			{
				Deliver(Page(0, 9));
				for (int i = 0; i < 20; i++)
				{
					System.Threading.Thread.Sleep(100);
					Frames(1);
				}
				Transform list = auction.transform.Find(MARKET);
				Assert.Equal(10, Rows(list.Find("m_MarketGrid"), "m_txt_UnitPrice").Length);
				ReqMarketingQueryMessage next = Sent<ReqMarketingQueryMessage>(740204, () =>
				{
					UICamera.Notify(list.gameObject, "OnPress", true);
					UICamera.Notify(list.gameObject, "OnDrag", new Vector2(0, -300));
					UICamera.Notify(list.gameObject, "OnDrag", new Vector2(0, 2000));
				});
				Assert.Equal(10, next.start);
				Deliver(Page(10, 19));
				Frames(2);
				Assert.Equal(12, Rows(list.Find("m_MarketGrid"), "m_txt_UnitPrice").Length);
				Deliver(Page(0, 9));
				Frames(2);
				Assert.Equal(10, Rows(list.Find("m_MarketGrid"), "m_txt_UnitPrice").Length);
			}
			finally
			{
				Close(EM_WinType.WinAuction);
				Deliver(new ResMarketingQueryMessage());
				DBMgr.GetInstance().V_AuctionConfigDB.F_UnLoadNoUseConfigInfo();
			}
		}

		// The member list opens sorted by the online header (type 0, its down arrow); a touch on the
		// level header sorts by level high to low with its down arrow, a second touch low to high with its up arrow.
		[Fact]
		public void TheMemberListsHeaderSortsTheListWithItsArrow()
		{
			Member(new MemberInfo { playerId = 10002, playerName = "s1.Ann", playerLevel = 30, guildPowerLevel = 1 },
				new MemberInfo { playerId = 10001, playerName = "s1.Hero", playerLevel = 12, guildPowerLevel = 2 },
				new MemberInfo { playerId = 10003, playerName = "s1.Bo", playerLevel = 20, guildPowerLevel = 4 });
			BaseWindow win = Open<BaseWindow>(EM_WinType.Guild);
			try
			{
				Until(() => win.V_IsEffectFinish);
				Click(win, "m_TabBtnList/m_AllTabBtn/Info/TabBtn");
				Transform grid = win.transform.Find("m_TabBtnList/m_AllTabBtn/Info/TabPanelObj/m_Grid");
				Until(() => grid.childCount == 3);
				Assert.Equal(new[] { "Bo", "Hero", "Ann" }, Rows(grid, "m_MemberName"));
				Assert.True(win.transform.Find("m_TabBtnList/m_AllTabBtn/Info/TabPanelObj/m_TitleList/Online/m_DownMark").gameObject.activeSelf);

				Click(win, "m_TabBtnList/m_AllTabBtn/Info/TabPanelObj/m_TitleList/Level");
				Assert.Equal(new[] { "Ann", "Bo", "Hero" }, Rows(grid, "m_MemberName"));
				Assert.True(win.transform.Find("m_TabBtnList/m_AllTabBtn/Info/TabPanelObj/m_TitleList/Level/m_DownMark").gameObject.activeSelf);
				Assert.False(win.transform.Find("m_TabBtnList/m_AllTabBtn/Info/TabPanelObj/m_TitleList/Online/m_DownMark").gameObject.activeSelf);
				Click(win, "m_TabBtnList/m_AllTabBtn/Info/TabPanelObj/m_TitleList/Level");
				Assert.Equal(new[] { "Hero", "Bo", "Ann" }, Rows(grid, "m_MemberName"));
				Assert.True(win.transform.Find("m_TabBtnList/m_AllTabBtn/Info/TabPanelObj/m_TitleList/Level/m_UpMark").gameObject.activeSelf);
			}
			finally
			{
				GuildMgr.GetInstance().v_model.V_SortType = 0;
				GuildMgr.GetInstance().v_model.V_SortUp = false;
				Leave(EM_WinType.Guild);
			}
		}

		// The allied guild's member list (730384) opens WinGuildAllianceInfo with a row a member: name,
		// rank, level and battle power (none yet: its text).
		[Fact]
		public void TheAllianceMemberListShowsARowAMember()
		{
			Member();
			ResGetAllianceMemberListMessage list = new ResGetAllianceMemberListMessage { guildId = 78 };
			list.memberList.Add(new MemberInfo { playerId = 20001, playerName = "s2.Kai", playerLevel = 40, guildPowerLevel = 1, associationBattle = 1200 });
			list.memberList.Add(new MemberInfo { playerId = 20002, playerName = "s2.Mia", playerLevel = 35, guildPowerLevel = 4 });
			Deliver(list);
			BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinGuildAllianceInfo);
			try
			{
				Transform grid = win.transform.Find("m_GuildShowList/m_Grid");
				Assert.Equal(2, grid.childCount);
				Assert.Equal(new[] { "Kai", "Leader", "40", "1200" }, new[] { "m_MemberName", "m_Place", "m_Level", "m_Power" }.Select(l => Text(grid.GetChild(0), "m_ItemObj(Clone)/" + l)));
				Assert.Equal(new[] { "Mia", "Member", "35", "Not recorded" }, new[] { "m_MemberName", "m_Place", "m_Level", "m_Power" }.Select(l => Text(grid.GetChild(1), "m_ItemObj(Clone)/" + l)));
			}
			finally
			{
				GuildMgr.GetInstance().v_model.V_AllianceMemberList = null;
				Leave(EM_WinType.WinGuildAllianceInfo);
			}
		}
	}
}
