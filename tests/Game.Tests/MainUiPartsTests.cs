// Main UI parts that start themselves, placed on WinMainUI (Assets/prefabs.txt): the function
// buttons' fold toggle, the friend, guild invite and guild packet queue tips, the next-function preview, the
// phone-verify check, the ring skill buttons and the ring chapter's entrance, the puppet summon button.
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.Relation;
using MU.Scence.Battle;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class MainUiPartsTests
	{
		private static bool Shows(Component pWin, string pPath)
		{
			return pWin.transform.Find(pPath).gameObject.activeSelf;
		}

		// The fold toggle unfolds the function buttons (the outside-press mask shows) over the worship panel, shown in
		// the worship area (139554); a press on the mask folds them and the panel shows again.
		[Fact]
		public void FoldToggleUnfoldsAndAPressOnTheMaskFolds()
		{
			EnterAs(9780);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Deliver(new ResWorshipStatusChange { isInArea = true });
				Assert.True(Shows(main, "m_WorshipBtn"));
				Assert.False(Shows(main, "m_FunctionExpandBtn/m_EventMask"));
				Click(main, "m_FunctionExpandBtn/m_TogBtn");
				Assert.True(Shows(main, "m_FunctionExpandBtn/m_EventMask"));
				Assert.False(Shows(main, "m_WorshipBtn"));
				UICamera.Notify(main.transform.Find("m_FunctionExpandBtn/m_EventMask").gameObject, "OnPress", true);
				Assert.False(Shows(main, "m_FunctionExpandBtn/m_EventMask"));
				Assert.False(main.transform.Find("m_FunctionExpandBtn/m_TogBtn").GetComponent<UIToggle>().value);
				Assert.True(Shows(main, "m_WorshipBtn"));
			}
			finally
			{
				Deliver(new ResWorshipStatusChange { isInArea = false });
				Close(EM_WinType.MainUIView);
			}
		}

		// A friend request brings its queue tip with the count of requests; the tip opens the apply window.
		[Fact]
		public void FriendRequestTipCountsTheRequestsAndOpensTheApplyWindow()
		{
			EnterAs(9781);
			RelationMgr.GetInstance().v_model.V_Applylist.Clear();
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Deliver(new ResFriendProposalMessage { playerId = 10002, playerName = "s1.Ann", job = 102, level = 30 });
				Frames(2);
				Assert.True(Shows(main, "m_QueueTip/m_RelationApplyTip"));
				Assert.Equal("1", Text(main, "m_QueueTip/m_RelationApplyTip/m_NumLabel"));
				Click(main, "m_QueueTip/m_RelationApplyTip");
				WaitFor<BaseWindow>(EM_WinType.WinRelationApply);
			}
			finally
			{
				Close(EM_WinType.WinRelationApply);
				RelationMgr.GetInstance().v_model.V_Applylist.Clear();
			}
		}

		// A guild invitation brings its tip with the count of invitations; the tip opens the invitation list.
		[Fact]
		public void GuildInviteTipCountsTheInvitationsAndOpensThem()
		{
			EnterAs(9782);
			GuildMgr.GetInstance().v_model.V_InviteJoinGuildList.Clear();
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Deliver(new ResInviteJoinGuildMessage { inviteId = 1, guildId = 77, guildName = "Lions", playerId = 10002, playerName = "s1.Ann", playerLevel = 30, playerJob = 102 });
				Frames(2);
				Assert.Equal("1", Text(main, "m_QueueTip/m_GuildInviteTip/m_NumLabel"));
				Click(main, "m_QueueTip/m_GuildInviteTip");
				WaitFor<BaseWindow>(EM_WinType.WinGuildInvite);
			}
			finally
			{
				Close(EM_WinType.WinGuildInvite);
				GuildMgr.GetInstance().v_model.V_InviteJoinGuildList.Clear();
			}
		}

		// With the guild red packets open, an unopened packet brings the packet tip, which opens the packet list.
		[Fact]
		public void UnopenedGuildPacketBringsItsTipWhichOpensThePackets()
		{
			LoadShipped("q_red_packet");
			DBMgr.GetInstance().V_GuildConfigDB.F_InitConfigInfo();
			EnterAs(9783);
			MU.Base.Guild.GuildPacket packets = GuildMgr.GetInstance().v_model.V_GuildPacket;
			FunctionOpenMgr.GetInstance().V_Model.F_AddOpenFunction(EM_QFunction.GuildPacket, false);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				ResRadPacketInfoListMessage list = new ResRadPacketInfoListMessage();
				list.infos.Add(new RedpacketInfo { id = 880001, typeId = 999, ownerPlayerId = 10002, ownerPlayerName = "s1.Ann", ownerPlayerJob = 102, ownerGuildId = 77, state = 0, handOutNum = 2, message = "Happy hunting", total = 10 });
				Deliver(list);
				Frames(2);
				Assert.True(Shows(main, "m_QueueTip/m_GuildPacketTip"));
				Click(main, "m_QueueTip/m_GuildPacketTip");
				WaitFor<BaseWindow>(EM_WinType.WinGuildPacket);
			}
			finally
			{
				Close(EM_WinType.WinGuildPacket);
				packets.m_PacketList.Clear();
				packets.m_ShowPacketTips = false;
				FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(EM_QFunction.GuildPacket, false);
			}
		}

		// The foreshow names the next function: the main UI previews it (q_function_foreshow 1), and the preview's
		// touch opens its tips; a foreshow of none closes the preview.
		[Fact]
		public void ForeshowPreviewsTheNextFunctionAndOpensItsTips()
		{
			LoadShipped("q_function_foreshow");
			DBMgr.GetInstance().V_FunctionForeShowConfigDb.F_InitConfigInfo();
			EnterAs(9784);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Deliver(new ResFunctionForeshowMessage { accomplishForeId = 0, nextForeId = 1 });
				Assert.True(Shows(main, "m_PanelForeOpenTips"));
				Assert.Equal("Mounts at level 15", Text(main, "m_PanelForeOpenTips/m_OpenTxt"));
				Click(main, "m_PanelForeOpenTips");
				BaseWindow tips = WaitFor<BaseWindow>(EM_WinType.WinFunctionOpenTips);
				Assert.Equal("Ride a mount to cross the map faster.", Text(tips, "m_txt_Des"));
				Deliver(new ResFunctionForeshowMessage { accomplishForeId = 1, nextForeId = 0 });
				Assert.False(Shows(main, "m_PanelForeOpenTips"));
			}
			finally
			{
				Close(EM_WinType.WinFunctionOpenTips);
				FunctionOpenMgr.GetInstance().V_ForeOpenModel.F_Release();
			}
		}

		// The phone-verify button stays while the reward waits (result 3) and goes once it is claimed (2).
		[Fact]
		public void PhoneVerifyButtonGoesOnceTheRewardIsClaimed()
		{
			EnterAs(9785);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Deliver(new ResImproveDataMessage { result = 3, phone = "5550100" });
				Assert.True(Shows(main, "m_PanelActivityIcon/m_BtnMobile"));
				Deliver(new ResImproveDataMessage { result = 2, phone = "5550100" });
				Assert.False(Shows(main, "m_PanelActivityIcon/m_BtnMobile"));
			}
			finally
			{
				BattleMgr.GetInstance().V_UserModel.V_AttestationResult = 0;
			}
		}

		// A ring got shows its skill button beside the skill bar: the Ring of Shadows' button asks to hide (734001)
		// and counts its cool-down down; the last ring of the chapters (17) hides the ring chapter panel.
		[Fact]
		public void RingsGotShowTheirButtonsAndTheLastHidesTheChapterPanel()
		{
			LoadShipped("q_ring");
			DBMgr.GetInstance().V_RingConfigDB.F_InitConfigInfo();
			MU.Ring.RingMgr.GetInstance().v_model.F_Init();
			EnterAs(9786);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Assert.False(Shows(main, "m_SkillBar/UseRingHideView/m_BtnGo"));
				Deliver(new ResGainRingMessage { modelId = 3 });
				Assert.True(Shows(main, "m_SkillBar/UseRingHideView/m_BtnGo"));
				Assert.False(Shows(main, "m_SkillBar/UseRingGodView/m_BtnGo"));
				Sent<ReqRingCloakingMessage>(734001, () => Click(main, "m_SkillBar/UseRingHideView/m_BtnGo"));
				Deliver(new ResRingCloakingCdMessage { cd = 15000 });
				Frames(2);
				Assert.Equal("15", Text(main, "m_SkillBar/UseRingHideView/m_CoolDownTimeLab"));

				Assert.True(Shows(main, "m_PanelRingChapter"));
				Deliver(new ResGainRingMessage { modelId = 17 });
				Assert.False(Shows(main, "m_PanelRingChapter"));
			}
			finally
			{
				Close(EM_WinType.WinRingSkillOpen, EM_WinType.MainUIView);
				MU.Ring.RingMgr.GetInstance().v_model.F_Init();
			}
		}

		// The puppet summon button follows the adopter's summon status: not summoned it asks the summon (122304);
		// summoned it reads Stop.
		[Fact]
		public void PuppetSummonButtonFollowsTheStatusAndAsksTheSummon()
		{
			EnterAs(9787);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Assert.False(Shows(main, "SummonPuppetBtn"));
				Deliver(new ResPuppetAdoptPanelMessage { name = "s1.Ann", endTime = 4102444800000, entrustTime = 4102444800000 });
				Deliver(new ResPuppetStatusMessage { status = 0 });
				Assert.True(Shows(main, "SummonPuppetBtn"));
				Assert.Equal("Summon", Text(main, "SummonPuppetBtn/m_Label"));
				Sent<ReqPuppetCallMessage>(122304, () => Click(main, "SummonPuppetBtn"));
				Deliver(new ResPuppetStatusMessage { status = 1 });
				Assert.Equal("Stop", Text(main, "SummonPuppetBtn/m_Label"));
			}
			finally
			{
				PuppetMgr.GetInstance().V_Model.F_Release();
			}
		}
	}
}
