// The ring's potential answer and SP, the team invitation's tip, and the data
// the activity windows and the find-treasure result read, each through the program's own path (the VIP page's title in WiredButtonsTests).
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Panel;
using Core.Sound;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class RingTeamVipDataTests
	{
		static ResPlayerAttributeChangeMessage Points(int pValue)
		{
			ResPlayerAttributeChangeMessage msg = new ResPlayerAttributeChangeMessage();
			msg.attributeChangeList.Add(new PlayerAttributeItem { type = (int)EM_Property.INNATEPOINT, value = pValue });
			return msg;
		}

		// The talent points (103119, type 4) are the ring's SP on the Hunter's Ring's potential, and the answer
		// to its study (770006 status 0) plays the level-up effect on the skill's icon.
		[Fact]
		public void RingPotentialShowsTheTalentPointsAndPlaysTheStudysEffect()
		{
			LoadShipped("q_ring", "q_ringmastery", "q_systemmessage", "q_innate_skill", "q_skill_model");
			DBMgr.GetInstance().V_RingConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 10312, name = "hero", level = 12, job = 101 });
			ResRingDataMessage rings = new ResRingDataMessage();
			rings.enabledRings.AddRange(new[] { 0, 0, 0, 0, 0 });
			rings.ownedRings.Add(40);
			Deliver(rings);
			Deliver(new ResDrogonRingInfoMessage());
			Deliver(Points(150));
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinRing, false, view => ((MU.UI.Ring.WinRingView)view).F_ShowRingBase(40));
			BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinRing);
			try
			{
				Assert.Equal("[1eff00]150[-]/0", Text(win, "m_PotentialAdd/m_UpSP"));
				Deliver(new ResStudySkillMessage { status = 0 });
				Assert.True(win.transform.Find("m_PotentialAdd/m_SkillIcon/m_LevelUpEffect(Clone)").gameObject.activeSelf);
				// The skill's new level reaches the potential through the skill messages.
				Deliver(new SkillChangeMessage { skills = new SkillInfo { skillModelId = 9201, skillLevel = 1 } });
				Assert.Equal("[00c0ff]Keen Hunt([ffd21c]1[-]/2)[-]", Text(win, "m_PotentialAdd/m_SkillLevel"));
			}
			finally
			{
				Deliver(new SkillRemoveMessage { skillModelId = 9201 });
				Close(EM_WinType.WinRing);
				Deliver(Points(0));
			}
		}

		// A team invitation (118103) puts up the main UI's invitation tip, whose touch lists the inviter in
		// WinTeamInvite, whose agree answers the team (118205, select 0).
		[Fact]
		public void TeamInvitationShowsTheTipThatListsTheInviterToAgree()
		{
			GrowthActivityJobTests.EnterAs(10001);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Deliver(new ResInviteClientMessage { teamid = 501, captaininfo = new TeamMemberInfo { memberid = 10002, membername = "s1.Ann", memberlevel = 30, job = 102 } });
				Frames(2);
				Click(main, "m_QueueTip/m_TeamInviteTip");
				BaseWindow win = WaitFor<BaseWindow>(EM_WinType.WinTeamInvite);
				Assert.Equal("Ann", Text(win, "m_goCellItem(Clone)/Table/Lbl_Name"));
				ReqInviteGameSelectMessage sent = Sent<ReqInviteGameSelectMessage>(118205, () => Click(win, "m_BtnAgree"));
				Assert.Equal("501:0", sent.teamid + ":" + sent.select);
				// The answered invitation is gone from the tip: the next one lists its inviter alone.
				Deliver(new ResInviteClientMessage { teamid = 502, captaininfo = new TeamMemberInfo { memberid = 10003, membername = "s1.Bo", memberlevel = 20, job = 201 } });
				Frames(2);
				Click(main, "m_QueueTip/m_TeamInviteTip");
				win = WaitFor<BaseWindow>(EM_WinType.WinTeamInvite);
				Frames(2);
				Assert.Equal(new[] { "Bo" }, win.GetComponentsInChildren<UILabel>(true).Where(l => l.name == "Lbl_Name" && l.gameObject.activeInHierarchy).Select(l => l.text).ToArray());
			}
			finally
			{
				Close(EM_WinType.WinTeamInvite, EM_WinType.MainUIView);
			}
		}

		// The Eragon activity's rise-up page previews the Eragon (job 400) with its model of q_roleresource, the
		// Gladiator's, without the missing-job error.
		[Fact]
		public void EragonRiseUpPreviewFindsJob400sModel()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_systemmessage", "q_drop_activity", "q_roleresource");
			DBMgr.GetInstance().V_CollectActivityDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_MapConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9550);
			Deliver(new ResPlayerLevelActivityPanelMessage { activityId = 10043, awardConfig = "", remain = 90000 });
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinEragonActivity);
			System.IO.TextWriter console = Console.Error;
			System.IO.StringWriter log = new System.IO.StringWriter();
			try
			{
				Until(() => win.V_IsEffectFinish);
				Console.SetError(log);
				Click(win, "m_TabBtnList/m_AllTabBtn/RiseUp/TabBtn");
				MU.Scence.Battle.EntityView.PlayerUIView preview = null;
				Until(() => (preview = UnityEngine.Object.FindObjectOfType<MU.Scence.Battle.EntityView.PlayerUIView>()) != null && preview.F_GetEntityAvatar() != null);
				Console.SetError(console);
				Assert.StartsWith("gladiator", preview.F_GetEntityAvatar().name);
				Assert.DoesNotContain("职业为：400", log.ToString());
				Click(win, "m_TabBtnList/m_AllTabBtn/GiftExchange/TabBtn");
			}
			finally
			{
				Console.SetError(console);
				Close(EM_WinType.WinEragonActivity);
			}
		}

		// WinAngmar on an event open every day at a time (q_active_event 10018 in a copy with -1_19:30) shows
		// Activity_Tip_3's text with that time.
		[Fact]
		public void AngmarWindowShowsTheEveryDayTimeText()
		{
			string[] events = Shipped("q_active_event").Select(l => l.StartsWith("10018\t") ? l.Replace("\t-1\t-1", "\t-1_19:30\t-1_20:30") : l).ToArray();
			LoadTables(events, Shipped("q_dungeon_base"), Shipped("q_item"), Shipped("q_global"));
			DBMgr.GetInstance().V_DungeonConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10501);
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinAngmar, false, view => ((WinAngmar)view).F_Init(9001, 10018));
			WinAngmar win = WaitFor<WinAngmar>(EM_WinType.WinAngmar);
			try
			{
				Assert.Equal("Every day at 19:30", Text(win, "m_timeLabel"));
			}
			finally
			{
				Close(EM_WinType.WinAngmar);
				LoadShipped("q_active_event");
			}
		}

		// A find-treasure draw's revealed item asks for its sound, q_eventsound 26 (TreasureBoxItemAppeared), which
		// the game's sound view finds (no 音效事件不存在).
		[Fact]
		public void FindTreasureRevealFindsTheItemAppearedSound()
		{
			LoadTables(Shipped("q_global"), Shipped("q_item"), Shipped("q_sound"), Shipped("q_eventsound"));
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SoundConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_SoundConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_EventSoundConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_EventSoundConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10502);
			GameObject root = new GameObject("SoundTestRoot");
			SoundManager.GetInstance().F_CreatSoundList(root.transform);
			BaseWindow find = Open<BaseWindow>(EM_WinType.WinFindTreasure);
			List<object> sounds = new List<object>();
			Core.MVC.Notifier.StandardDelegate onSound = args => sounds.Add(args[0]);
			EventMgr.GetInstance().AddEventHandler(EM_EventType.PlaySound.ToString(), onSound);
			System.IO.TextWriter console = Console.Error;
			System.IO.StringWriter log = new System.IO.StringWriter();
			try
			{
				ResFindTreasureMessage draw = new ResFindTreasureMessage { score = 10 };
				draw.storageItems.Add(new ItemInfo { itemModelId = 1, num = 2 });
				Console.SetError(log);
				Deliver(draw);
				WaitFor<BaseWindow>(EM_WinType.WinFindTreasureResult);
				Until(() => sounds.Contains(EM_EventSoundType.TreasureBoxItemAppeared));
				Console.SetError(console);
				Assert.Contains(EM_EventSoundType.TreasureBoxItemAppeared, sounds);
				Assert.DoesNotContain("音效事件不存在", log.ToString());
			}
			finally
			{
				Console.SetError(console);
				EventMgr.GetInstance().RemoveEventHandler(EM_EventType.PlaySound.ToString(), onSound);
				Close(EM_WinType.WinFindTreasureResult, EM_WinType.WinFindTreasure);
				UnityEngine.Object.DestroyImmediate(root);
			}
		}
	}
}
