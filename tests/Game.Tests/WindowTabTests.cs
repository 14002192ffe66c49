// Windows and tab pages that first-commit code opens, through their placeholders: the
// national-day row that opens the exp round dungeon, the skill book's tabs, the mail window's add-friend page and
// the daily hub's puppet page.
using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Relation;
using MU.Scence.Battle;
using MU.Skill;
using MU.UI.activity;
using MU.UI.Mail;
using MU.UI.Puppet;
using MU.UI.Relation;
using MU.UI.Skillbook;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class WindowTabTests
	{
		private const string TALENT = "m_TabBtnList/m_AllTabBtn/Talent/";
		private const string ADD = "m_TabBtnList/m_AllTabBtn/Add/TabPanelObj/";


		/// <summary>Runs frames until the window is open (its prefab loads over a few frames) and has played its opening.</summary>
		private static BaseWindow Opened(EM_WinType pType)
		{
			Until(() => UIManager.GetInstance().F_GetWindowByType(pType) != null);
			BaseWindow win = UIManager.GetInstance().F_GetWindowByType(pType);
			Assert.True(win != null, pType + " is not open");
			Until(() => win.V_IsEffectFinish);
			Frames(2);
			return win;
		}

		private static void Touch(Component pWin, string pPath)
		{
			Click(pWin, pPath);
			Frames(2);
		}

		private static List<string> Tips()
		{
			List<string> texts = new List<string>();
			BaseTips tips = UIManager.GetInstance().F_GetTipsByType(EM_TipsType.SystemTips);
			if (tips != null)
			{
				foreach (UILabel label in tips.GetComponentsInChildren<UILabel>(true))
				{
					texts.Add(label.text);
				}
			}
			return texts;
		}

		private static void Close(params EM_WinType[] pTypes)
		{
			foreach (EM_WinType type in pTypes)
			{
				UIManager.GetInstance().F_CloseWin(type);
			}
			UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);
			Frames(2);
		}

		private static void Records(int pCount)
		{
			ResLoadPlayerDungoenMessage records = new ResLoadPlayerDungoenMessage { fristRecord = "" };
			if (pCount >= 0)
			{
				records.beans.Add(new RecordBean { q_group = 9301, count = pCount, isComplete = true });
			}
			Deliver(records);
		}

		// The national-day row whose q_open_ui is 270 opens WinDungeonRound for activity event 13 (the Gate of
		// Darkness, 1 of 2 attempts left); its raid button opens WinMopUpRound; enter asks for its dungeon (720211);
		// with 0 attempts left enter shows the refusal 151007, as VIP 0 buys no attempts (q_vip.q_black_door).
		[Fact]
		public void TheNationalDayRowOf270OpensWinDungeonRoundWhoseEnterIsSentAndAt0AttemptsRefused()
		{
			LoadShipped("q_nationalday", "q_active_event", "q_dungeon_base", "q_global", "q_vip", "q_systemmessage", "q_item");
			DBMgr db = DBMgr.GetInstance();
			db.V_HaiDB.F_InitConfigInfo();
			db.V_DungeonConfigDB.F_InitConfigInfo();
			db.V_CGlobalConfigDB.F_InitConfigInfo();
			db.V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_CVIPConfigDB.F_InitConfigInfo();
			db.V_SystemmessageConfigDB.F_InitConfigInfo();
			db.V_ItemConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			Deliver(new ResAllOpenFunctionMessage { functionIds = new List<int> { (int)EM_QFunction.NationalDayHai } });
			Deliver(new ResAllSoulAttributeInfoMessage());
			Records(1);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinNationalDay);
			try
			{
				BaseWindow day = Opened(EM_WinType.WinNationalDay);
				Until(() => day.GetComponentInChildren<PanelNationalDayHai>() != null);
				ResActivityNationalHaiPointMessage points = new ResActivityNationalHaiPointMessage { activityId = 10304, totalPoint = 20, remain = 60,
					itemsShow = "[{\"id\":1,\"needPoint\":50,\"actId\":2,\"rewardItems\":[{\"ItemId\":2,\"bind\":0,\"num\":1,\"job\":0}]}]" };
				points.rewardList.Add(new NationalHaiRewardInfo { id = 1 });
				points.pointList.Add(new NationalHaiPointInfo { id = 2, point = 10 });
				Deliver(points);
				Frames(3);
				NationalDayHaiItem row = Array.Find(day.GetComponentsInChildren<NationalDayHaiItem>(),
					item => item.transform.Find("m_activityNameL").GetComponent<UILabel>().text.Length > 0);
				Assert.Equal("Gate of Darkness(0/10)", Text(row, "m_activityNameL"));

				Touch(row, "m_gotoBtn");
				BaseWindow round = Opened(EM_WinType.WinDungeonRound);
				Assert.Equal("1/2", Text(round, "m_LastCount"));
				Assert.Equal("Open all day", Text(round, "m_TimeLabel"));
				Touch(round, "m_BtnMopUpDungeon");
				Opened(EM_WinType.WinMopUpRound);
				Close(EM_WinType.WinMopUpRound);
				ReqEnterDungeonMessage enter = Sent<ReqEnterDungeonMessage>(720211, () => Touch(round, "BtnEnter"));
				Assert.Equal(9301, enter.dungeonId);

				Records(0);
				Touch(round, "BtnEnter");
				Assert.Contains("No more purchases today; buy again after 00:00", Tips());
			}
			finally
			{
				Close(EM_WinType.WinMopUpRound, EM_WinType.WinDungeonRound, EM_WinType.WinNationalDay);
				Records(-1);
			}
		}

		// The skill book opens on its talent tab (13, TalentFirst is open); the tabs are one toggle group, so after
		// the active tab one touch on the talent tab shows its page again. With no talent learned the talent page's
		// reset shows 188007, and with one learned and the reset scroll of q_global 732 in the bag it opens
		// WinClearTalent.
		[Fact]
		public void TheSkillBookOpensOnItsTalentTabWhoseResetNeedsATalentAndOpensWinClearTalent()
		{
			LoadShipped("q_global", "q_item", "q_systemmessage");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 900010, itemModelId = 3005, num = 1, gridId = 3 });
			Deliver(bag);
			Deliver(new ResGeniusMessage());
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinSkillbook);
			try
			{
				BaseWindow book = Opened(EM_WinType.WinSkillbook);
				Assert.True(book.transform.Find(TALENT + "TabPanelObj").gameObject.activeSelf);
				Assert.False(book.transform.Find("m_TabBtnList/m_AllTabBtn/Active/TabPanelObj").gameObject.activeSelf);
				Touch(book, "m_TabBtnList/m_AllTabBtn/Active/TabBtn");
				Touch(book, TALENT + "TabBtn");
				Assert.True(book.transform.Find(TALENT + "TabPanelObj").gameObject.activeSelf);

				Touch(book, TALENT + "TabPanelObj/m_resetBtn");
				Assert.Contains("You have no talents to reset", Tips());
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinClearTalent));

				ResGeniusMessage talents = new ResGeniusMessage();
				talents.infos.Add(new GeniusInfo { modelId = 1, level = 1, maxLevel = 5 });
				Deliver(talents);
				Touch(book, TALENT + "TabPanelObj/m_resetBtn");
				Assert.IsType<WinClearTalent>(Opened(EM_WinType.WinClearTalent));
			}
			finally
			{
				Close(EM_WinType.WinClearTalent, EM_WinType.WinSkillbook);
				SkillMgr.GetInstance().V_SkillModel.F_InitGenius(new List<GeniusInfo>());
				Deliver(new ResItemInfosMessage { cellNum = 25 });
			}
		}

		// A tab page shown after its window has opened (the skill book's active skills, chosen after the talent tab)
		// builds its list at once: the window counts as loaded once its opening has played.
		[Fact]
		public void TheActiveSkillTabChosenAfterTheWindowOpenedListsTheSkills()
		{
			LoadShipped("q_skill_model");
			DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			Deliver(new SkillInfosMessage { defaultSkill = 1001, skills = { new SkillInfo { skillId = 1, skillModelId = 1002, skillLevel = 1 } } });
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinSkillbook);
			try
			{
				BaseWindow book = Opened(EM_WinType.WinSkillbook);
				Touch(book, "m_TabBtnList/m_AllTabBtn/Active/TabBtn");
				Frames(2);
				Assert.Contains(book.GetComponentsInChildren<SkillbookItemView>(), item => item.name == "m_ItemPrefab(Clone)");
			}
			finally
			{
				Close(EM_WinType.WinSkillbook);
			}
		}

		// The mail window's add page, its tab 12: the window opened on its inbox (as the main UI opens it) shows
		// the mail page only, and the add page asks for recommended friends (739009) once its tab is touched; there
		// an empty name is refused (169030); a typed name is searched (739011), and the found player's add button
		// asks to add them as a friend (739002, relation type 1).
		[Fact]
		public void AFriendTypedByNameIsFoundAndAddedAndAnEmptyNameIsRefused()
		{
			LoadShipped("q_systemmessage");
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			MU.Relation.RelationMgr.GetInstance().v_model.F_Release();    // no friends yet (a friend's row has no add button)
			BaseWindow mail = null;
			try
			{
				Assert.DoesNotContain(739009, SentIds(() =>
				{
					UIManager.GetInstance().F_ShowWin(EM_WinType.WinMail, false, view => view.F_ShowIndexTab((int)EM_MailTab.InBox));
					mail = Opened(EM_WinType.WinMail);
				}));
				Assert.NotNull(mail.GetComponentInChildren<PanelMail>());
				Assert.Null(mail.GetComponentInChildren<PanelRelationAdd>());
				Assert.Contains(739009, SentIds(() => Touch(mail, "m_TabBtnList/m_AllTabBtn/Add/TabBtn")));
				PanelRelationAdd page = mail.GetComponentInChildren<PanelRelationAdd>();
				Assert.NotNull(page);
				Touch(mail, ADD + "BtnAdd");
				Assert.Contains("A player name has at least 2 characters", Tips());

				mail.transform.Find(ADD + "m_Input").GetComponent<UIInput>().value = "Ann";
				ReqFriendSearchMessage search = Sent<ReqFriendSearchMessage>(739011, () => Touch(mail, ADD + "BtnAdd"));
				Assert.Equal("Ann", search.name);

				ResFriendSearchMessage found = new ResFriendSearchMessage();
				found.list.Add(new RecommendFriendInfo { playerId = 10002, playerName = "s1.Ann", job = 102, level = 30 });
				Deliver(found);
				Frames(2);
				AddFriendItem row = Array.Find(mail.transform.Find(ADD + "m_FindFriendList").GetComponentsInChildren<AddFriendItem>(),
					item => item.V_PlayerId == 10002);
				Assert.Equal("Ann", Text(row, "m_NameLabel"));
				ReqAddRelationMessage add = Sent<ReqAddRelationMessage>(739002, () => Touch(row, "m_AddBtn"));
				Assert.Equal(10002L, add.targetPlayerId);
				Assert.Equal(1, add.type);

				// One touch goes back to the mail tab the window opened on (the tabs are one toggle group).
				Touch(mail, "m_TabBtnList/m_AllTabBtn/Mail/TabBtn");
				Assert.Null(mail.GetComponentInChildren<PanelRelationAdd>());
			}
			finally
			{
				Close(EM_WinType.WinMail);
			}
		}

		// The daily hub's puppet page: its tab hides the hub's gift window and shows the adopter's view, whose
		// score button opens WinPuppetScoreReward. At score 150 no reward is marked taken; the 100-point reward is
		// claimed (122307) and the 200-point one sends nothing.
		[Fact]
		public void ThePuppetPageOfTheDailyHubOpensThePuppetScoreRewards()
		{
			LoadShipped("q_score_event", "q_score_reward", "q_item");
			DBMgr db = DBMgr.GetInstance();
			db.V_PuppetConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_PuppetConfigDB.F_InitConfigInfo();
			db.V_ItemConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10001);
			Deliver(new ResPuppetAdoptPanelMessage { name = "s1.Ann", endTime = 4102444800000, entrustTime = 4102444800000 });
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinActivity);
			try
			{
				BaseWindow hub = Opened(EM_WinType.WinActivity);
				Touch(hub, "m_TabBtnList/m_AllTabBtn/Puppet/TabBtn");
				Assert.NotNull(hub.GetComponentInChildren<PanelPuppet>());
				Assert.False(hub.transform.Find("m_GiftSubWin").gameObject.activeSelf);

				Touch(hub, "m_TabBtnList/m_AllTabBtn/Puppet/TabPanelObj/m_AdopterRoot/BtnScoreReward");
				Deliver(new ResPuppetScoreMessage { counts = { new PuppetRewardCount { id = 1, count = 100 }, new PuppetRewardCount { id = 2, count = 50 } } });
				ScoreRewardItem[] rewards = Opened(EM_WinType.WinPuppetScoreReward).GetComponentsInChildren<ScoreRewardItem>();
				Assert.DoesNotContain(rewards, r => r.transform.Find("m_HasGetMark").gameObject.activeSelf);
				Assert.Equal(1, Sent<ReqGetAdoptPuppetRewardMessage>(() => Touch(rewards[0], "")).id);
				Assert.DoesNotContain(122307, SentIds(() => Touch(rewards[1], "")));
			}
			finally
			{
				Close(EM_WinType.WinPuppetScoreReward, EM_WinType.WinActivity);
				PuppetMgr.GetInstance().V_Model.F_Release();
			}
		}
	}
}
