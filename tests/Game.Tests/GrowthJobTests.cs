using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.UI;
using MU.UI.JobChange;
using MU.UI.RoleInfo;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Growth jobs as the player does them: the window a button opens,
	/// the request its main action sends (read back from the socket as the server gets it), the
	/// server's answer through the registered handler, and what the window then shows; a refusal
	/// shows its message and sends nothing.
	/// </summary>
	[Collection("socket")]
	public class GrowthJobTests
	{
		private static T Open<T>(EM_WinType type) where T : BaseWindow
		{
			UIManager.GetInstance().F_ShowWin(type);
			Frames(12);
			T win = UIManager.GetInstance().F_GetWindowByType(type) as T;
			Assert.NotNull(win);
			return win;
		}

		private static void Close(EM_WinType type)
		{
			UIManager.GetInstance().F_CloseWin(type);
			Frames(2);
		}

		/// <summary>The q_vip table with only the no-VIP row (level 0, every value 0), its header as CVip reads it.</summary>
		private static string[] VipRow0()
		{
			string header = System.IO.File.ReadAllLines(System.IO.Path.Combine(Application.dataPath, "Config", "q_vip.txt"))[0];
			string[] cols = header.Split('\t');
			string[] row = new string[cols.Length];
			for (int i = 0; i < cols.Length; i++)
			{
				row[i] = cols[i].EndsWith(":str") ? "" : "0";
			}
			return new[] { "q_vip", header, string.Join("\t", row) };
		}

		private const string SYSMSG = "q_systemmessage";
		private const string SYSMSG_HEADER = "q_id:int\tq_system_message:str\tq_min_level:int\tq_max_level:int\tq_screentype:int\tq_site:str";

		// Pray: the pray window shows the server's pray info; the free gold pray sends the pray
		// and the answer's new info (one pray fewer, a cooldown) replaces what the window shows.
		[Fact]
		public void FreeGoldPraySendsThePrayAndTheAnswerCountsItDown()
		{
			LoadTables(VipRow0());
			DBMgr.GetInstance().V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_CVIPConfigDB.F_InitConfigInfo();
			EnterAs(9301);
			Close(EM_WinType.MainUIView);    // no main UI for the closing pray window to restore (it reads the map, and the tests have none)
			WinPray win = Open<WinPray>(EM_WinType.WinPray);
			ResPrayInfoMessage info = new ResPrayInfoMessage();
			info.prayInfo = new PrayInfo { prayGold = 5000, prayGoldCost = 20, prayGoldRemainTimes = 3, prayExp = 8000, prayExpCost = 30, prayExpRemainTimes = 5, prayGoldCd = 0 };
			Deliver(info);
			Assert.Equal("5000", Text(win, "m_CanGetMoneyOneTimeTxt"));
			Assert.StartsWith("[fffffe]3/", Text(win, "m_PrayMoneyRestTimeTxt"));

			ReqPrayMessage sent = Sent<ReqPrayMessage>(528331, () => Click(win, "m_PrayMoneyBtn"));
			Assert.Equal((byte)EM_PrayType.PrayMoney, sent.type);

			info.prayInfo.prayGoldRemainTimes = 2;
			info.prayInfo.prayGoldCd = 600;
			Deliver(info);
			Assert.StartsWith("[fffffe]2/", Text(win, "m_PrayMoneyRestTimeTxt"));
			Assert.Equal(Localization.Get("Pray_Gold"), Text(win, "m_money_btntxt"));
			Close(EM_WinType.WinPray);
		}

		// Shield: a level-up answer on the open role window shows the new level and what the
		// maximum gained over the one the shield info set (read back under MAXSHIELD).
		[Fact]
		public void ShieldLevelUpShowsTheMaximumGained()
		{
			EnterAs(9302);
			Deliver(new ResShieldInfoMessage { maxShield = 1200, level = 2, stage = 1, exp = 250 });
			WinRoleInfo win = Open<WinRoleInfo>(EM_WinType.WinRole);
			WindowPagesTests.Tab(win, "Shield");
			Assert.Equal("2", Text(win, "m_TabBtnList/m_AllTabBtn/Shield/TabPanelObj/m_LvLabel"));

			Deliver(new ResShieldUpgradeMessage { maxShield = 1500, level = 3, exp = 50 });
			Assert.Equal("3", Text(win, "m_TabBtnList/m_AllTabBtn/Shield/TabPanelObj/m_LvLabel"));
			Assert.Equal("1500", Text(win, "m_TabBtnList/m_AllTabBtn/Shield/TabPanelObj/m_MaxShieldLabel"));
			Assert.Equal("+300", Text(win, "m_TabBtnList/m_AllTabBtn/Shield/TabPanelObj/m_UpLvAddLabel"));
			Close(EM_WinType.WinRole);
		}

		// The role window names the player's job (design_job_<code>): a Magic Gladiator, job 401 (EM_JobType.Eragon), reads
		// `Gladiator`.
		[Fact]
		public void RoleWindowNamesTheMagicGladiatorsJob()
		{
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 9304, name = "Gale", level = 12, job = 401 });
			WinRoleInfo win = Open<WinRoleInfo>(EM_WinType.WinRole);
			WindowPagesTests.Tab(win, "Role");
			try
			{
				Assert.Equal("Gladiator", Text(win, "m_TabBtnList/m_AllTabBtn/Role/TabPanelObj/m_JobName"));
			}
			finally
			{
				Close(EM_WinType.WinRole);
			}
		}

		private const string TITLE_HEADER = "q_titleid:int\tq_icon:str\tq_attribute_show:str\tq_light_show:str\tq_effective_time:str\tq_type:int\tq_type_index:int\tq_get_type:int\tq_get_value:int\tq_get_job:int\tq_show_job:str\tq_describe:str\tq_get_describe:str\tq_titlename:str\tq_broadcast:int\tq_wordtype:int\tq_upchange:str\tq_dowmchange:str\tq_upword:str\tq_dowbword:str";

		// Title: the title window lists a kind's titles, owned ones first; wearing the selected
		// owned title sends it and the answer marks it worn.
		[Fact]
		public void WearingAnOwnedTitleSendsItAndTheAnswerMarksItWorn()
		{
			LoadTables(new[] { "q_title", TITLE_HEADER,
				"101\t\t1_120\t\t\t1\t1\t0\t0\t0\t\tFirst to level 100\tReach level 100\tPioneer\t0\t0\t\t\t\t",
				"102\t\t1_300\t\t\t1\t2\t0\t0\t0\t\tArena season winner\tWin the arena\tChampion\t0\t0\t\t\t\t" });
			DBMgr.GetInstance().V_TitleConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TitleConfigDB.F_InitConfigInfo();
			EnterAs(9303);
			WinRoleTitle win = Open<WinRoleTitle>(EM_WinType.WinRoleTitle);
			ResTitleInfoMessage titles = new ResTitleInfoMessage();
			titles.infos.Add(new TitleInfo { id = 102, forever = 1 });
			Deliver(titles);
			Assert.Equal(new[] { 102, 101 }, win.V_ShowTitleIds);
			Assert.Equal("Honour", win.transform.Find("m_KindGrid").GetChild(0).Find("m_KindLabel1").GetComponent<UILabel>().text);
			Transform owned = win.transform.Find("m_TitleGrid").GetChild(0);
			Assert.Equal("Champion", owned.GetComponent<UILabel>().text);
			UICamera.Notify(owned.gameObject, "OnClick", null);
			Assert.Equal(102, win.V_CurTitleId);

			ReqUseTitleMessage sent = Sent<ReqUseTitleMessage>(529208, () => Click(win, "m_UseBtn"));
			Assert.Equal(102, sent.titleId);
			Deliver(new ResUseTitleMessage { titleId = 102 });
			Assert.Equal(102, BattleMgr.GetInstance().V_UserModel.F_TopTitleId());
			Assert.True(owned.Find("UseMark").gameObject.activeSelf);
			Assert.False(win.transform.Find("m_UseBtn").GetComponent<UIButton>().isEnabled);
			Close(EM_WinType.WinRoleTitle);
		}

		private const string ROLE_CONVERT_HEADER = "q_id:int\tq_itemid:int\tq_role:str\tq_map:str\tq_level:str\tq_bag:int\tq_task:str\tq_back_item:str\tq_back_item2:str\tq_level_client:str\tq_convert_id_directly:int";

		// Job change: the change card's window lists the card's jobs with another than the
		// player's chosen; confirming sends the job with the card; a refused change closes the window
		// and shows the refusal (system message 191004).
		[Fact]
		public void JobChangeCardSendsTheChosenJobAndARefusalShowsItsMessage()
		{
			LoadTables(new[] { "q_item", ITEM_HEADER, ItemRow(6001, "Change Card") },
				new[] { "q_role_convert", ROLE_CONVERT_HEADER, "1\t6001\t101;201;301\t\t\t0\t\t\t\t\t0" },
				new[] { SYSMSG, SYSMSG_HEADER, "191004\tThe class change was refused\t0\t999\t0\t" });
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_JobConvertDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_JobConvertDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 9304, name = "hero", level = 120, job = 101 });
			CPackItem card = new CPackItem(new ItemInfo { itemId = 77001, itemModelId = 6001, num = 1 });

			JobChangeMgr.GetInstance().F_ShowJobChangeWin(card);
			Frames(12);
			WinJobChangeMain win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinJobChange) as WinJobChangeMain;
			Assert.NotNull(win);
			Assert.Equal(new[] { 101, 201, 301 }, win.V_Jobs);
			Assert.Equal(201, win.V_SelJob);

			ReqAlterProfessionByItemMessage sent = Sent<ReqAlterProfessionByItemMessage>(103227, () => Click(win, "m_ConfirmBtn"));
			Assert.Equal(201, sent.targetJob);
			Assert.Equal(77001L, sent.itemId);

			Deliver(new ResAlterProfessionByItemMessage { result = 0 });
			Frames(12);
			Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinJobChange));
			BaseAlert alert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemOneAlert);
			Assert.NotNull(alert);
			Assert.Equal("The class change was refused", Text(alert, "m_txt_desc"));
			UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemOneAlert);
			Frames(2);
		}
		private const string ALBUM_TABS = "m_TabBtnList/m_AllTabBtn/";

		/// <summary>Touches an album tab once the window has opened its first one, and waits for its page.</summary>
		private static void AlbumTab(BaseWindow pWin, string pTab)
		{
			MU.UI.Common.TabPanelGrid tabs = pWin.GetComponentInChildren<MU.UI.Common.TabPanelGrid>();
			Until(() => tabs.LastToggle != null);
			Click(pWin, ALBUM_TABS + pTab + "/TabBtn");
			Until(() => pWin.transform.Find(ALBUM_TABS + pTab + "/TabPanelObj").gameObject.activeSelf);
		}

		// Monster book: the album the server opens shows the equip slots; one-key equip sends the
		// best card of each kind, the answer fills the card's slot; a slot with no fitting card
		// refuses (no second window).
		[Fact]
		public void OneKeyEquipSendsTheBestCardAndTheAnswerFillsItsSlot()
		{
			// The shipped cards (the empty slot's row 0, Troll 5 of 1_500, Golem 7) and an Ogre card of less life.
			List<string> cards = new List<string>(Shipped("q_books_base")) { "8\tOgre card\t0\t1\t1\t1_200\t\t100001\t0\t0\t\t10" };
			LoadTables(cards.ToArray(), Shipped("q_books_map"), Shipped("q_books_resolve"));
			DBMgr.GetInstance().V_BookConfigDB.F_InitConfigInfo();
			EnterAs(9305);
			ResGetMonsterBooksMessage books = new ResGetMonsterBooksMessage { level = 1 };
			books.monsterBookId.AddRange(new[] { 8, 5, 7 });
			books.equipMonsterBookId.AddRange(new[] { 0, 0, 0, 0 });
			Deliver(books);
			Deliver(new ResOpenMonsterBookPanelMessage());
			Frames(12);
			BaseWindow win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinMonsterBook);
			Assert.NotNull(win);
			AlbumTab(win, "Equip");
			Transform slots = win.transform.Find(ALBUM_TABS + "Equip/TabPanelObj/m_grid");
			Until(() => slots.childCount == 4);
			Assert.Equal(4, slots.childCount);

			ReqEquipMonsterBookMessage sent = Sent<ReqEquipMonsterBookMessage>(525207, () => Click(win, ALBUM_TABS + "Equip/TabPanelObj/m_btnOneKey"));
			Assert.Equal(5, sent.monsterBookId);
			Deliver(new ResEquipMonsterBookMessage { monsterBookId = 5 });
			Frames(2);
			Assert.Equal(new[] { 5, 0, 0, 0 }, BattleMgr.GetInstance().V_UserModel.V_EquipMonsterBookIdList);
			List<string> shown = new List<string>();
			foreach (MU.UI.MonsterBook.BookEquipSubItem slot in win.GetComponentsInChildren<MU.UI.MonsterBook.BookEquipSubItem>())
			{
				shown.Add(slot.transform.Find("m_lblProperty").GetComponent<UILabel>().text);
			}
			Assert.Contains(shown, t => t.EndsWith("+500"));

			// The boss slot (the fourth) has no boss card to offer.
			Transform boss = null;
			foreach (MU.UI.MonsterBook.BookEquipSubItem slot in win.GetComponentsInChildren<MU.UI.MonsterBook.BookEquipSubItem>())
			{
				boss = slot.name == "3" ? slot.transform : boss;
			}
			UICamera.Notify(boss.Find("m_btn").gameObject, "OnClick", null);
			Frames(12);
			Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinMonsterBookEquipSecond));
			Close(EM_WinType.WinMonsterBook);
		}

		// The album's summary tab adds the collected map's bonus (q_books_map 100001: all three
		// cards owned) and raises the totals by the album level's q_books_resolve (level 3: +15%); its collection
		// tab lists the map's row (UI/monsterbook/collectSubItem) with the cards owned of the map's three.
		[Fact]
		public void TheAlbumsSummaryAndCollectionTabsShowTheShippedTables()
		{
			LoadShipped("q_books_base", "q_books_map", "q_books_resolve");
			DBMgr.GetInstance().V_BookConfigDB.F_InitConfigInfo();
			EnterAs(9306);
			ResGetMonsterBooksMessage books = new ResGetMonsterBooksMessage { level = 3 };
			books.monsterBookId.AddRange(new[] { 5, 6, 7 });
			books.equipMonsterBookId.AddRange(new[] { 0, 0, 0, 0 });
			Deliver(books);
			Deliver(new ResOpenMonsterBookPanelMessage());
			BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinMonsterBook);
			try
			{
				AlbumTab(win, "All");
				Assert.Equal("Collected cards 3/4", Text(win, ALBUM_TABS + "All/TabPanelObj/m_grid/CollectAdd/m_lblNameAndValue"));
				Assert.Equal("Total life: 115", Text(win, ALBUM_TABS + "All/TabPanelObj/m_lblProperty1"));
				Assert.Equal("Album level +15%", Text(win, ALBUM_TABS + "All/TabPanelObj/m_grid/LevelAdd/m_lblProperty2"));
				AlbumTab(win, "Collect");
				Until(() => win.transform.Find(ALBUM_TABS + "Collect/TabPanelObj/m_grid/1") != null);
				Assert.Equal("Lorencia cards", Text(win, ALBUM_TABS + "Collect/TabPanelObj/m_grid/1/m_lblMapName"));
				Assert.Equal("3/3", Text(win, ALBUM_TABS + "Collect/TabPanelObj/m_grid/1/m_lblProperty"));
			}
			finally
			{
				Close(EM_WinType.WinMonsterBook);
			}
		}

		// Horcrux: the panel reply sets the coins (low, middle, high, extra) and relics; resolving adds
		// the coins gained; an upgrade answer replaces that relic's record, an activation adds one.
		[Fact]
		public void HorcruxPanelCoinsAndRelicsFollowResolveAndUpgrade()
		{
			Scene();
			ResHorcruxPanelMessage panel = new ResHorcruxPanelMessage();
			panel.coins.AddRange(new long[] { 100, 50, 10, 7 });
			panel.records.Add(new HorcruxBean { id = 1, level = 2 });
			Deliver(panel);
			ResHorcruxResolveMessage resolve = new ResHorcruxResolveMessage();
			resolve.gainCoins.AddRange(new[] { 5, 0, 1 });
			Deliver(resolve);
			Deliver(new ResHorcruxUpgradeMessage { horcrux = new HorcruxBean { id = 1, level = 3 } });
			Deliver(new ResHorcruxActivateMessage { horcrux = new HorcruxBean { id = 2, level = 1 } });

			MU.Scence.Battle.Model.HorcruxModel model = HorcruxMgr.F_GetInstance().V_model;
			Assert.Equal(105, model.V_lowIcionNum);
			Assert.Equal(50, model.V_midIcionNum);
			Assert.Equal(11, model.V_highIcionNum);
			Assert.Equal(7, model.V_extraCoinNum);
			Assert.Equal(3, model.F_GetHorcruxRecord(1).level);
			Assert.Equal(1, model.F_GetHorcruxRecord(2).level);
		}
		private const string PUPPET_REWARD_HEADER = "q_id:int\tq_type:int\tq_value:str\tq_evaluate:int\tq_level_min:int\tq_level_max:int\tq_name:str\tq_desc:str\tq_rexp:int\tq_money:int\tq_remoney:int\tq_sp:int\tq_rune_num:int\tq_reward:str\tq_reward_client:str\tq_getreward:str\tq_is_senior_reward:int\tq_price:int\tq_rexp_senior:int\tq_money_senior:int\tq_remoney_senior:int\tq_sp_senior:int\tq_rune_num_senior:int\tq_reward_senior:str\tq_reward_client_senior:str\tq_explain:str\tq_score:int\tq_systemmessage:int";

		// Puppet gain: the gains the server reports are listed by name and amount; taking one
		// with a full bag is refused (system message 162003), with room it sends the gain's index
		// (the paid senior choice ticked off) and the answer's list replaces the shown one.
		[Fact]
		public void TakingAPuppetGainSendsItsIndexUnlessTheBagIsFull()
		{
			LoadTables(new[] { "q_puppet_reward", PUPPET_REWARD_HEADER,
				"1\t3\t\t0\t1\t999\tOffline hunting\t\t100\t500\t100\t0\t0\t\t\t\t1\t20\t0\t0\t0\t0\t0\t\t\tHunted while away\t0\t0",
				"2\t3\t\t0\t1\t999\tEscort run\t\t100\t300\t100\t0\t0\t\t\t\t1\t20\t0\t0\t0\t0\t0\t\t\tEscorted while away\t0\t0" },
				new[] { SYSMSG, SYSMSG_HEADER, "162003\tThe bag is full\t0\t999\t0\t" });
			DBMgr.GetInstance().V_PuppetConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_PuppetConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			EnterAs(9306);
			Deliver(new ResItemInfosMessage { cellNum = 0 });
			ResPuppetEntrustRewardMessage gains = new ResPuppetEntrustRewardMessage { isOpenPanel = 1 };
			gains.pofits.Add(new PuppetProfit { id = 1, exp = 5000, money = 800 });
			gains.pofits.Add(new PuppetProfit { id = 2, money = 300 });
			Deliver(gains);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinPuppetGain);
			Assert.Equal("Offline hunting", Text(win, "m_Grid/0/m_TaskName"));
			Assert.Equal("Escort run", Text(win, "m_Grid/1/m_TaskName"));
			Assert.Contains(win.transform.Find("m_Grid/0").GetComponentsInChildren<UILabel>(), l => l.name == "Num" && l.text.Contains("800"));

			// The senior reward (paid) is ticked at first; the player takes the plain one.
			Assert.True(win.transform.Find("m_Grid/0/m_SelectSenior").gameObject.activeSelf);
			Click(win, "m_Grid/0/m_SelectSeniorRoot");
			Assert.False(win.transform.Find("m_Grid/0/m_SelectSenior").gameObject.activeSelf);
			Click(win, "m_Grid/0/m_SeniorReceiveBtn");
			Frames(12);
			Assert.Contains(Object.FindObjectsOfType<UILabel>(), l => l.text == "The bag is full");

			Deliver(new ResItemInfosMessage { cellNum = 25 });
			ReqGetEntrustPuppetRewardMessage sent = Sent<ReqGetEntrustPuppetRewardMessage>(122306, () => Click(win, "m_Grid/0/m_SeniorReceiveBtn"));
			Assert.Equal(0, sent.rewardIndex);
			Assert.Equal(0, sent.isSenior);
			ResPuppetEntrustRewardMessage left = new ResPuppetEntrustRewardMessage();
			left.pofits.Add(new PuppetProfit { id = 2, money = 300 });
			Deliver(left);
			Assert.Equal("Escort run", Text(win, "m_Grid/0/m_TaskName"));
			Assert.False(win.transform.Find("m_Grid/1").gameObject.activeSelf);
			Close(EM_WinType.WinPuppetGain);
		}
		// Eragon: the dust a decomposition gives replaces the dragon info's exp; the shown dragon
		// is the user's only when the answer names the user; a red-point push lights the level-up dot.
		[Fact]
		public void DragonDustAndTheShownDragonFollowTheAnswers()
		{
			// The info's arrival checks the dragons' grades and skills.
			LoadShipped("q_dragon_grade", "q_dragon_skill");
			DBMgr.GetInstance().V_EragonGradeDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_EragonSkillDB.F_InitConfigInfo();
			EnterAs(9307);
			ResGetGragonInfoMessage info = new ResGetGragonInfoMessage { level = 2, dragonExp = 30, dragonGradeExp = 10, showDragonId = 1 };
			info.list.Add(new PlayerDragonInfo { dragonId = 1, grade = 1 });
			Deliver(info);
			Deliver(new ResDivMessage { dragonGradeExp = 70, dragonExp = 130 });
			Assert.Equal(70, EragonMgr.GetInstance().V_Model.V_Info.dragonGradeExp);
			Assert.Equal(130, EragonMgr.GetInstance().V_Model.V_Info.dragonExp);

			Deliver(new ResDragonShowMessage { playerId = 9307, dragonId = 4 });
			Deliver(new ResDragonShowMessage { playerId = 5555, dragonId = 2 });
			Assert.Equal(4, BattleMgr.GetInstance().V_UserModel.V_DragonId);

			FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Dot_EragonUpLv, false);
			Deliver(new ResDradgonRedPointMessage());
			Assert.True(FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(EM_FunctionType.Dot_EragonUpLv));
		}
		// Promotion: with the fifth promotion open, the main UI's promotion button shows for a
		// job below the fifth level (job 104 is level 4) and hides once the job has taken it (105).
		[Fact]
		public void PromotionButtonHidesOnceTheFifthPromotionIsTaken()
		{
			// No function table: every function counts as open.
			LoadTables(new[] { "q_global", "q_id:int\tq_int_value:int\tq_string_value:str" });
			DBMgr.GetInstance().V_FunctionOpenConfigDB.F_UnLoadNoUseConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 9308, name = "hero", level = 120, job = 104 });
			Assert.True(PromotionMgr.GetInstance().V_model.F_IsShowPromotionMainuiBtn());
			Deliver(new ResMyPlayerInfoMessage { personId = 9308, name = "hero", level = 120, job = 105 });
			Assert.False(PromotionMgr.GetInstance().V_model.F_IsShowPromotionMainuiBtn());
		}
	}
}
