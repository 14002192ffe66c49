using System;
using System.Collections.Generic;
using System.Threading;
using Core.Sound;
using MU.Relation;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Chat;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Social: guild and chat messages decoded and handled by GuildNetLogic /
	/// ChatNetLogic into GuildModel / ChatModel, then the rules the windows rest on.
	/// </summary>
	public class SocialTests
	{
		public SocialTests()
		{
			BattleMgr.GetInstance().F_InitScenceMgr();
		}

		/// <summary>The sound root GameEnter makes at start-up; the chat voice (microphone) lives under it.</summary>
		private static ChatVoice Voice()
		{
			GameObject root = GameObject.Find("GameEnter") ?? new GameObject("GameEnter");
			SoundManager.GetInstance().F_CreatSoundList(root.transform);
			return ChatVoice.GetInstance();
		}

		[Fact]
		public void GuildInfoFromServerFillsGuildModel()
		{
			GuildModel model = GuildMgr.GetInstance().v_model;
			ResGuildInfoMessage msg = new ResGuildInfoMessage();
			msg.guildInfo = new GuildInfo();
			msg.guildInfo.guildId = 77;
			msg.guildInfo.guildName = "Lions";
			msg.guildInfo.guildLevel = 1;
			msg.guildInfo.autoJoinFlag = 1;
			Deliver(msg);

			Assert.Equal(77, model.V_GuildId);
			Assert.Equal("Lions", model.V_UserGuildInfo.guildName);
			Assert.True(model.V_AutoAgreeApply);
		}

		[Fact]
		public void MemberListFindsTheUserAmongTheMembers()
		{
			long me = BattleMgr.GetInstance().V_UserModel.V_ID;
			GuildModel model = GuildMgr.GetInstance().v_model;
			List<MemberInfo> list = new List<MemberInfo>();
			list.Add(new MemberInfo { playerId = me + 1, playerName = "other", guildPowerLevel = 0 });
			list.Add(new MemberInfo { playerId = me, playerName = "me", guildPowerLevel = 3 });
			model.F_InitMemberList(list);

			Assert.Equal(2, model.V_MemberList.Count);
			Assert.Equal("me", model.V_UserInfo.V_Info.playerName);

			model.F_DelMember(me);
			Assert.Null(model.V_UserInfo);
			Assert.Single(model.V_MemberList);
		}

		[Fact]
		public void AGuildInviteIsKeptOncePerGuild()
		{
			GuildModel model = GuildMgr.GetInstance().v_model;
			model.V_InviteJoinGuildList.Clear();
			model.F_AddInviteGuild(new ResInviteJoinGuildMessage { guildId = 5, guildName = "a" });
			model.F_AddInviteGuild(new ResInviteJoinGuildMessage { guildId = 5, guildName = "b" });

			Assert.Single(model.V_InviteJoinGuildList);
			Assert.Equal("b", model.V_InviteJoinGuildList[0].guildName);
		}

		[Fact]
		public void AnEmptyChatLineIsNotSent()
		{
			ChatManager chat = ChatManager.GetInstance();
			Assert.False(chat.V_ChatNetLogic.F_ReqChat(EM_ChatType.WORLD, 0, "   "));
			Assert.False(chat.V_ChatNetLogic.F_ReqChat(EM_ChatType.WORLD, 0, null));
		}

		// The new-mail push (124110) asks the server for the mail list again (124151).
		[Fact]
		public void NewMailPushAsksForTheMailList()
		{
			Assert.Equal(new List<int> { 124151 }, SentIds(() => Deliver(new ResMailGetNewMailToClientMessage { nCount = 2 })));
		}

		// A guild-channel line goes out as ChatRequest (111201) on its channel; the server's echo is kept there.
		[Fact]
		public void GuildLineGoesOutOnItsChannelAndItsEchoIsKept()
		{
			ChatManager chat = ChatManager.GetInstance();
			ChatRequestMessage req = Sent<ChatRequestMessage>(() => Assert.True(chat.V_ChatNetLogic.F_ReqChat(EM_ChatType.GROUP, 0, "for the guild")));
			Assert.Equal((int)EM_ChatType.GROUP, req.chattype);
			Assert.Equal("for the guild", req.condition);

			Deliver(new ChatResponseMessage { chattype = req.chattype, chater = 10001, chatername = "s1.Hero", condition = req.condition, serverName = "s1" });
			List<ChatInfo> lines = chat.V_ChatModel.F_GetChatList(EM_ChatType.GROUP);
			Assert.Equal("for the guild", lines[lines.Count - 1].V_condition);
			Assert.True(lines[lines.Count - 1].V_ShowMainUI);
		}

		// A voice line (111105) is kept with its voice id; its data (111106) is stored on it and played.
		[Fact]
		public void VoiceLineFromServerIsKeptAndItsDataPlays()
		{
			ChatModel model = ChatManager.GetInstance().V_ChatModel;
			Voice();
			Deliver(new ResVChatMessage { vid = 4401, chattype = (int)EM_ChatType.WORLD, chater = 7002, chatername = "Ann", duration = 2 });
			List<ChatInfo> lines = model.F_GetChatList(EM_ChatType.WORLD);
			ChatInfo line = lines[lines.Count - 1];
			Assert.Equal(4401, line.V_VoiceMsgId);
			Assert.Equal(2, line.V_VoiceMsgTime);

			Deliver(new ResVChatPlayMessage { vid = 4401, voicetype = 0, data = new List<byte> { 0, 0, 0, 0 } });
			ChatVoiceData data = model.F_GetVoiceData(4401, null);
			Assert.Equal(4, data.m_DataLen);
			Assert.True(line.V_VoicePlay);
		}

		// A recording (the stand-in microphone gives silence) goes out as ReqVChat (111205) on its channel.
		[Fact]
		public void ARecordedLineIsSentAsSilenceOfItsLength()
		{
			ChatVoice voice = Voice();
			ReqVChatMessage req = Sent<ReqVChatMessage>(() =>
			{
				Assert.True(voice.F_StartRecord(null, EM_ChatType.GROUP, 0));
				Thread.Sleep(1100);
				voice.F_StopRecord();
			});
			Assert.Equal((int)EM_ChatType.GROUP, req.chattype);
			Assert.True(req.duration >= 1);
			Assert.NotEmpty(req.data);
			Assert.All(req.data, b => Assert.Equal(0, b));
		}

		// The team window's create button asks for a team outside any dungeon (118201, dungeon 0);
		// the created team (118101) has the user as captain; its leave button (118203, the user, type 1)
		// and the server's empty team (118101) end it.
		[Fact]
		public void CreatedTeamHasTheUserAsCaptainUntilItIsLeft()
		{
			Scene();
			long me = BattleMgr.GetInstance().V_UserModel.V_ID;
			TeamModel model = TeamMgr.GetInstance().V_Model;
			// No team an earlier test left (the button creates none while the user is in one).
			Deliver(new ResTeamClientRefreshMessage { teamid = 0 });
			Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinTeam);
			Core.Panel.BaseWindow win = null;
			for (int i = 0; i < 30 && win == null; i++)
			{
				Frames(1);
				win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinTeam);
			}
			Assert.NotNull(win);
			Frames(1);
			try
			{
				ReqTeamCreateMessage create = Sent<ReqTeamCreateMessage>(() => Click(win, "m_CreateBtn"));
				Assert.Equal(0, create.dungeonId);
				ResTeamClientRefreshMessage made = new ResTeamClientRefreshMessage { teamid = 501 };
				made.memberinfo.Add(new TeamMemberInfo { memberid = me, membername = "me", isonline = 1 });
				Deliver(made);
				Assert.True(model.F_HaveTeam());
				Assert.True(model.F_IsCaptain());

				ReqToleaveGameMessage leave = Sent<ReqToleaveGameMessage>(() => Click(win, "m_LeaveBtn"));
				Assert.Equal(me, leave.playerid);
				Assert.Equal(1, leave.type);
				Deliver(new ResTeamClientRefreshMessage { teamid = 0 });
				Assert.False(model.F_HaveTeam());
			}
			finally
			{
				Core.Panel.UIManager.GetInstance().F_CloseWin(EM_WinType.WinTeam);
				Frames(2);
			}
		}

		// The quick-team list (700049) is kept for the team window; applying to one sends its id (118202).
		[Fact]
		public void QuickTeamListIsKeptAndApplyingSendsTheTeam()
		{
			ResGetQuickTeamListMessage list = new ResGetQuickTeamListMessage();
			list.quickTeams.Add(new QuickTeam { id = 601, name = "s1.Ann", level = 30, teamSize = 2 });
			Deliver(list);
			QuickTeam kept = Assert.Single(TeamMgr.GetInstance().V_NetLogic.V_QuickTeamList.quickTeams);
			Assert.Equal("s1.Ann", kept.name);

			ReqTeamApplyMessage apply = Sent<ReqTeamApplyMessage>(() => TeamMgr.GetInstance().V_NetLogic.F_ReqApplyJoinTeam(kept.id));
			Assert.Equal(601, apply.teamid);
		}

		// Creating a guild sends its name (730102); the joined guild (730347) makes the user its chief.
		[Fact]
		public void CreatedGuildIsJoinedWithTheUserAsChief()
		{
			long me = BattleMgr.GetInstance().V_UserModel.V_ID;
			ReqCreateGuildMessage req = Sent<ReqCreateGuildMessage>(() => GuildMgr.GetInstance().v_net.F_ReqCreateGuildMessage("Wolves"));
			Assert.Equal("Wolves", req.guildName);

			ResJoinedGuildMessage joined = new ResJoinedGuildMessage();
			joined.guildInfo = new GuildInfo { guildId = 88, guildName = req.guildName, presidentId = me, presidentName = "me", memberCount = 1, maxMember = 30 };
			joined.memberList.Add(new MemberInfo { playerId = me, playerName = "me", guildPowerLevel = (byte)EM_GuildPowerLevel.Chief });
			Deliver(joined);

			GuildModel model = GuildMgr.GetInstance().v_model;
			Assert.Equal(88, model.V_GuildId);
			Assert.Equal("Wolves", model.V_UserGuildInfo.guildName);
			Assert.Equal((int)EM_GuildPowerLevel.Chief, model.V_UserInfo.V_Info.guildPowerLevel);
		}

		/// <summary>Loads the shipped tables pTables (Assets/Config) through the config packer.</summary>
		private static void LoadShipped(params string[] pTables)
		{
			string tables = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "socialtests-" + Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(tables);
			try
			{
				foreach (string table in pTables)
				{
					System.IO.File.Copy(System.IO.Path.Combine(Application.dataPath, "Config", table + ".txt"), System.IO.Path.Combine(tables, table + ".txt"));
				}
				string file = System.IO.Path.Combine(tables, "cfg.bytes");
				ConfigPacker.Pack(tables, file);
				bool loaded = false;
				CfgManager.GetInstance().loadCfg(file, () => loaded = true);
				Assert.True(loaded);
				DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
				DBMgr.GetInstance().V_ShopConfigDB.F_InitConfigInfo();
			}
			finally
			{
				System.IO.Directory.Delete(tables, true);
			}
		}

		/// <summary>Shows pItem's tip (the UI root as GameEnter makes it), returns the child pButton after checking it is shown.</summary>
		private static GameObject TipButton(MU.Property.CItemBase pItem, string pButton, params object[] pArgs)
		{
			GameObject root = GameObject.Find("GameEnter") ?? new GameObject("GameEnter");
			Transform uiRootTrans = root.transform.Find("AllUIViewRoot");
			GameObject uiRoot = uiRootTrans != null ? uiRootTrans.gameObject : new GameObject("AllUIViewRoot");
			uiRoot.transform.parent = root.transform;
			Core.Panel.CWinList winList = uiRoot.GetComponent<Core.Panel.CWinList>() ?? uiRoot.AddComponent<Core.Panel.CWinList>();
			if (Core.Panel.CWinList.m_WinPathDic.Count == 0)
			{
				winList.F_InitWinInfo();
			}
			Core.Panel.UIManager.GetInstance().F_SetWinList(winList);
			if (BattleMgr.GetInstance().V_AllViewMgr == null)
			{
				BattleMgr.GetInstance().V_AllViewMgr = root.GetComponent<AllViewMgr>() ?? root.AddComponent<AllViewMgr>();
			}
			MU.UI.UtilTip.F_ShowTip(pItem, pArgs);
			MU.UI.Tip.WinTipItem tip = null;
			for (int i = 0; i < 30 && tip == null; i++)
			{
				RunFrame();
				tip = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinEquipItemTip) as MU.UI.Tip.WinTipItem;
			}
			Assert.NotNull(tip);
			Assert.False(tip.transform.Find("m_BtnSell").gameObject.activeSelf);
			// Only a guild store row's tip exchanges.
			Assert.False(tip.transform.Find("m_BtnExchange").gameObject.activeSelf);
			GameObject button = tip.transform.Find(pButton).gameObject;
			Assert.True(button.activeSelf, pButton + " is hidden");
			return button;
		}

		private static void CloseTips()
		{
			MU.UI.UtilTip.F_CloseAllTip();
			RunFrame();
			RunFrame();
		}

		// From the host: a donatable equipment (the shipped guard helm, model 4) in the donate
		// window opens its tip, whose donate button sends ReqDonateItem 730128 with the item's id; the
		// item the server then adds to the guild store (730363) is kept with its donor.
		[Fact]
		public void DonateTipOfABagEquipmentSendsItsId()
		{
			LoadShipped("q_item", "q_system_screen");
			DBMgr.GetInstance().V_SystemSettingConfigDb.F_InitConfigInfo();
			ResItemInfosMessage bag = new ResItemInfosMessage();
			bag.cellNum = 25;
			bag.items.Add(new ItemInfo { itemId = 41, itemModelId = 4, gridId = 1, num = 1 });
			Deliver(bag);
			try
			{
				GameObject donate = TipButton(MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetPackItem(41L), "m_BtnDonate", EM_ItemTipType.Donate, 40);
				ReqDonateItemMessage req = Sent<ReqDonateItemMessage>(() => UICamera.Notify(donate, "OnClick", null));
				Assert.Equal(41, req.itemId);

				Deliver(new ResGSItemAddMessage { info = new StoreItemInfo { item = new ItemInfo { itemId = 41, itemModelId = 4, num = 1 }, donator = "me", point = 10 } });
				MU.Base.Guild.StoreInfo kept = GuildMgr.GetInstance().v_model.V_GuildStore.v_StoreItemList.Find(i => i.v_Id == 41);
				Assert.NotNull(kept);
				Assert.Equal("me", kept.v_DonateName);
				Assert.Equal(10, kept.v_NeedScore);

				// The store's quality filter: its first option is number 100, no filter.
				MU.UI.Guild.WinGuildStoreView store = Open<MU.UI.Guild.WinGuildStoreView>(EM_WinType.WinGuildStore);
				Assert.Equal("None", store.transform.Find("100/Label").GetComponent<UILabel>().text);
				Close(EM_WinType.WinGuildStore);
			}
			finally
			{
				CloseTips();
			}
		}

		// The guild shop from the host: the shop list of shop 305 (guild type 6 in the shipped
		// q_shop) lands in GuildModel's shop; a goods entry's tip buys one piece for its contribution
		// (ReqBuyItem 105201, money type 5).
		[Fact]
		public void GuildShopListIsKeptAndItsTipBuysWithContribution()
		{
			LoadShipped("q_item", "q_shop");
			ResItemInfosMessage bag = new ResItemInfosMessage();
			bag.cellNum = 25;
			Deliver(bag);
			GuildModel model = GuildMgr.GetInstance().v_model;
			List<MemberInfo> members = new List<MemberInfo>();
			members.Add(new MemberInfo { playerId = BattleMgr.GetInstance().V_UserModel.V_ID, playerName = "me", guildPowerLevel = 4 });
			model.F_InitMemberList(members);
			Deliver(new ResGuildContributionChangeMessage { playerId = BattleMgr.GetInstance().V_UserModel.V_ID, currentContribution = 100 });

			ResShopItemListMessage list = new ResShopItemListMessage();
			list.shopModelId = 305;
			list.shopItemList.Add(new ShopItemInfo { sellId = 30501, modelId = 2, index = 1, moneyType = "5", contribution = 20, limit_count = 5, buy_count = 1, append = "", lostTime = "" });
			Deliver(list);
			Assert.Single(model.V_GuildShop.v_ShopList);
			ShopItemInfo entry = model.V_GuildShop.v_ShopList[0].v_ShopInfo;
			Assert.Equal(30501, entry.sellId);
			Assert.Equal(1, entry.buy_count);
			try
			{
				GameObject buy = TipButton(new MU.Property.CPackItem(entry.modelId), "m_BtnShopBuy", EM_ItemTipType.Shop, entry);
				ReqBuyItemMessage req = Sent<ReqBuyItemMessage>(() => UICamera.Notify(buy, "OnClick", null));
				Assert.Equal(30501, req.sellId);
				Assert.Equal(1, req.num);
				Assert.Equal(5, req.costType);
				Assert.Equal(20, req.contribute);
			}
			finally
			{
				CloseTips();
			}
		}

		private static void RunFrame()
		{
			EnterFrameManager.GetInstance().F_Update();
			EngineLoop.RunFrame();
		}

		// The relation lists (739101) bring the enemies; a removed friend (739107) leaves the friend list.
		[Fact]
		public void EnemiesComeWithTheRelationListsAndARemovedFriendLeaves()
		{
			RelationModel model = RelationMgr.GetInstance().v_model;
			ResRelationDataMessage data = new ResRelationDataMessage { updateTime = 2 };
			data.enermy.Add(new RelationInfo { type = 2, playerId = 7009, playerName = "Brute", serverName = "" });
			data.friend.Add(new RelationInfo { type = 1, playerId = 7010, playerName = "pal", serverName = "" });
			Deliver(data);
			Assert.Contains(model.V_EnermyList, r => r.playerId == 7009);
			Assert.True(model.F_HasFriend(7010));

			ReqRemoveRelationMessage req = Sent<ReqRemoveRelationMessage>(() => RelationMgr.GetInstance().v_net.F_ReqRemoveRelationMessage(7010, 1));
			Assert.Equal(7010, req.targetPlayerId);
			Deliver(new ResRelationRemovedMessage { type = req.type, playerId = req.targetPlayerId });
			Assert.False(model.F_HasFriend(7010));
			Assert.Contains(model.V_EnermyList, r => r.playerId == 7009);
		}

		// Rules: guild power levels count from the chief; only the chief and the deputy (<= 2)
		// handle join applications, so only they get the application mark.
		[Fact]
		public void OnlyChiefAndDeputySeeJoinApplications()
		{
			long me = BattleMgr.GetInstance().V_UserModel.V_ID;
			GuildModel model = GuildMgr.GetInstance().v_model;
			FunctionOpenModel open = FunctionOpenMgr.GetInstance().V_Model;
			model.V_GuildId = 77;
			model.V_ApplyList = new ResApproveApplyMessage();
			model.V_ApplyList.applyList.Add(new ApplyInfo());
			bool[] marks = new bool[5];
			for (int level = (int)EM_GuildPowerLevel.Chief; level <= (int)EM_GuildPowerLevel.General; level++)
			{
				List<MemberInfo> list = new List<MemberInfo>();
				list.Add(new MemberInfo { playerId = me, playerName = "me", guildPowerLevel = (byte)level });
				model.F_InitMemberList(list);
				model.F_RefeshPoint();
				marks[level] = open.F_GetIconTipState(EM_FunctionType.Guild_Info);
			}
			Assert.True(marks[(int)EM_GuildPowerLevel.Chief]);
			Assert.True(marks[(int)EM_GuildPowerLevel.DeputyChief]);
			Assert.False(marks[(int)EM_GuildPowerLevel.Elite]);
			Assert.False(marks[(int)EM_GuildPowerLevel.General]);
		}

		// Rules: a channel the settings hide is kept but not shown in the main UI; a line over the limit is cut.
		[Fact]
		public void ChannelFilterAndLengthLimit()
		{
			ChatModel model = ChatManager.GetInstance().V_ChatModel;
			model.v_ShowWorld = false;
			try
			{
				Deliver(new ChatResponseMessage { chattype = (int)EM_ChatType.WORLD, chater = 7002, chatername = "Ann", condition = "hidden" });
				List<ChatInfo> lines = model.F_GetChatList(EM_ChatType.WORLD);
				Assert.Equal("hidden", lines[lines.Count - 1].V_condition);
				Assert.False(lines[lines.Count - 1].V_ShowMainUI);
			}
			finally
			{
				model.v_ShowWorld = true;
			}

			string longLine = new string('x', ChatConstant.MAX_CHAR_LENGTH + 15);
			ChatRequestMessage req = Sent<ChatRequestMessage>(() => ChatManager.GetInstance().V_ChatNetLogic.F_ReqChat(EM_ChatType.WORLD, 0, longLine));
			Assert.Equal(ChatConstant.MAX_CHAR_LENGTH, req.condition.Length);
		}
	}
}
