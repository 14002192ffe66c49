using System;
using System.Collections.Generic;
using System.IO;
using Core.Panel;
using MU.Bag;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Entity;
using MU.Property;
using MU.Relation;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI;
using MU.UI.Chat;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Trade and social jobs, one test a job through the program's own
	/// joins: BattleMgr.F_InitScenceMgr creates the owners (and so registers their handlers), the
	/// server's message is round-tripped through its own write()/read() and handed to
	/// MessagePool.F_SendHandler as ByteSocket does, and the model or window result is checked; a
	/// request is read back from the frame SocketManager writes to a loopback server.
	/// </summary>
	public class TradeSocialJobTests : IDisposable
	{
		internal const int SWORD = 93001;   // equipment, strengthens up to 10
		internal const int POTION = 93002;  // stacks of 20

		private readonly string m_Dir;

		public TradeSocialJobTests()
		{
			BattleMgr.GetInstance().F_InitScenceMgr();
			m_Dir = Path.Combine(Path.GetTempPath(), "jt1-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(m_Dir);
		}

		public void Dispose()
		{
			Directory.Delete(m_Dir, true);
		}

		#region joins
		/// <summary>
		/// Packs the item table (the shipped q_item header, rows SWORD and POTION) plus pTables
		/// ("name", "header", rows...) and loads them as the start-up does, then the holders the jobs read.
		/// </summary>
		internal void LoadConfig(params string[][] pTables)
		{
			string tables = Path.Combine(m_Dir, "tables");
			Directory.CreateDirectory(tables);
			string header = File.ReadAllLines(Path.Combine(ShippedConfigDir(), "q_item.txt"))[0];
			List<string> columns = new List<string>(header.Split('\t'));
			File.WriteAllLines(Path.Combine(tables, "q_item.txt"), new[]
			{
				header,
				ItemRow(columns, SWORD, "Sword", (int)EM_ItemType.Equip, 1, 10),
				ItemRow(columns, POTION, "Potion", 2, 20, 0),
			});
			foreach (string[] t in pTables)
			{
				List<string> lines = new List<string>(t);
				lines.RemoveAt(0);
				File.WriteAllLines(Path.Combine(tables, t[0] + ".txt"), lines);
			}
			string file = Path.Combine(m_Dir, "cfg.bytes");
			ConfigPacker.Pack(tables, file);
			bool loaded = false;
			CfgManager.GetInstance().loadCfg(file, () => loaded = true);
			Assert.True(loaded);
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ShopConfigDB.F_InitConfigInfo();
		}

		private static string ItemRow(List<string> pColumns, int pId, string pName, int pType, int pMax, int pMaxStrength)
		{
			string[] cells = new string[pColumns.Count];
			for (int i = 0; i < cells.Length; i++)
			{
				cells[i] = string.Empty;
			}
			cells[pColumns.FindIndex(c => c.StartsWith("q_id:"))] = pId.ToString();
			cells[pColumns.FindIndex(c => c.StartsWith("q_name:"))] = pName;
			cells[pColumns.FindIndex(c => c.StartsWith("q_type:"))] = pType.ToString();
			cells[pColumns.FindIndex(c => c.StartsWith("q_max:"))] = pMax.ToString();
			cells[pColumns.FindIndex(c => c.StartsWith("q_max_strength:"))] = pMaxStrength.ToString();
			return string.Join("\t", cells);
		}

		private static string ShippedConfigDir()
		{
			string dir = AppContext.BaseDirectory;
			while (dir != null && !Directory.Exists(Path.Combine(dir, "Assets", "Config")))
			{
				dir = Path.GetDirectoryName(dir);
			}
			Assert.NotNull(dir);
			return Path.Combine(dir, "Assets", "Config");
		}

		internal static ItemInfo Item(long pId, int pModel, int pGrid, long pNum)
		{
			return new ItemInfo { itemId = pId, itemModelId = pModel, gridId = pGrid, num = pNum };
		}

		/// <summary>The bag as the server's item list (104101) leaves it.</summary>
		private static void BagFromServer(int pCells, params ItemInfo[] pItems)
		{
			ResItemInfosMessage msg = new ResItemInfosMessage();
			msg.cellNum = pCells;
			msg.items.AddRange(pItems);
			Deliver(msg);
		}

		#endregion

		// The warehouse list, an item put in (112101) and one taken out (112103).
		[Fact]
		public void WarehousePutAndTakeFromServerFollowInStoreModel()
		{
			LoadConfig();
			ResStoreItemInfosMessage list = new ResStoreItemInfosMessage();
			list.cellnum = 20;
			list.items.Add(Item(501, SWORD, 1, 1));
			Deliver(list);
			Deliver(new ResStoreItemAddMessage { item = Item(502, POTION, 2, 5) });
			Deliver(new ResStoreItemRemoveMessage { itemId = 501 });

			StoreModel store = BagMgr.GetInstance().V_StoreModel;
			Assert.Equal(20, store.V_CellNum);
			CItemBase kept = Assert.Single(store.V_StoreItems).Value;
			Assert.Equal(502, kept.V_ID);
			Assert.Equal(5, kept.V_Num);
			Assert.Equal("Potion", kept.V_Cfg.q_name);
		}

		// The universal bag list (700311) keeps equipment as equipment; a claim (700310) takes it out.
		[Fact]
		public void MagnaBagListAndClaimFollowInMagnaBagModel()
		{
			LoadConfig();
			ResOmnipotentBackpackMessage list = new ResOmnipotentBackpackMessage();
			list.itemInfos.Add(Item(701, SWORD, 0, 1));
			list.itemInfos.Add(Item(702, POTION, 0, 3));
			Deliver(list);
			MagnaBagModel model = BagMgr.GetInstance().V_MagnaBagModel;
			Assert.IsType<CEquipItem>(model.F_GetAllPackInfo()[0]);
			Assert.IsType<CPackItem>(model.F_GetAllPackInfo()[1]);

			Deliver(new ResGetOmnipotentBackpackMessage { itemIds = new List<long> { 701 } });
			Assert.Equal(new List<long> { 702 }, model.F_AllMagnaBagIds());
		}

		// A strengthen result (130101) updates the bag equipment and, at the cap, tells the user model.
		[Fact]
		public void StrengthenResultReachesTheBagEquipmentAndTheFullMark()
		{
			LoadConfig();
			BagFromServer(30, Item(601, SWORD, 1, 1));
			List<long> full = new List<long>();
			UserModel user = BattleMgr.GetInstance().V_UserModel;
			Core.MVC.Notifier.StandardDelegate onFull = args => full.Add((long)args[0]);
			user.AddEventHandlerEx(EM_PlayerEvent.EquipStrengthFull, onFull);
			try
			{
				ResStrengItemToClientMessage msg = new ResStrengItemToClientMessage();
				msg.equipInfo = new EquipInfo { itemId = 601, itemModelId = SWORD, itemLevel = 10 };
				Deliver(msg);
			}
			finally
			{
				user.RemoveEventHandleEx(EM_PlayerEvent.EquipStrengthFull, onFull);
			}

			Assert.Equal(10, BagMgr.GetInstance().F_GetEquipItem(601).V_StrengLv);
			Assert.Equal(new List<long> { 601 }, full);
		}

		// A gem inlaid by the server (700001) shows on the bag equipment at its position.
		[Fact]
		public void GemInlayResultSitsOnTheBagEquipment()
		{
			LoadConfig();
			BagFromServer(30, Item(611, SWORD, 1, 1));
			Deliver(new ResEquipInsertGemMessage { itemId = 611, itemModelId = POTION, position = 2 });

			CEquipItem sword = BagMgr.GetInstance().F_GetEquipItem(611);
			Assert.Equal(POTION, sword.V_GemInfo[2].itemModelId);
		}

		// The first page of the market (740004) fills AuctionModel and sets where the next page starts.
		[Fact]
		public void AuctionListPageFillsAuctionModel()
		{
			LoadConfig();
			ResMarketingQueryMessage msg = new ResMarketingQueryMessage();
			msg.count = 25;
			msg.start = 0;
			msg.list.Add(new MarketingSmallBean { itemId = 801, itemModelId = SWORD, unitPrice = 300, num = 1, totalPrice = 300 });
			msg.list.Add(new MarketingSmallBean { itemId = 802, itemModelId = POTION, unitPrice = 7, num = 4, totalPrice = 28 });
			Deliver(msg);

			AuctionModel model = AuctionMgr.GetInstance().V_Model;
			List<MU.Base.DB.CSmallMarketInfo> shown = model.F_GetSmallMarketList();
			Assert.Equal(new long[] { 801, 802 }, shown.ConvertAll(i => i.V_ItemId).ToArray());
			Assert.Equal("Sword", shown[0].V_Cfg.q_name);
			Assert.Equal(4, shown[1].V_Num);
			Assert.Equal(2, model.V_startIndex);
			Assert.Equal(25, model.V_totalIndex);
		}

		// List (124101), a mail read (124102) and an attachment claimed (124103) keep MailModel's counts.
		[Fact]
		public void MailReadAndAttachmentClaimLowerTheCounts()
		{
			ResMailQueryListToClientMessage list = new ResMailQueryListToClientMessage();
			list.mailSummaryList.Add(new MailSummaryInfo { mailid = 901, szSenderName = "a", szTitle = "hello", btRead = 0, btAccessory = 0 });
			list.mailSummaryList.Add(new MailSummaryInfo { mailid = 902, szSenderName = "b", szTitle = "gift", btRead = 0, btAccessory = 1 });
			Deliver(list);
			MailModel model = MailMgr.GetInstance().V_Model;
			Assert.Equal(2, model.V_MailUnReadCount);
			Assert.Equal(1, model.V_MailAttachCount);

			ResMailQueryDetailToClientMessage read = new ResMailQueryDetailToClientMessage();
			read.mailDetail = new MailDetailInfo { mailid = 901, szSenderName = "a", szTitle = "hello", szNotice = "see you" };
			Deliver(read);
			Assert.Equal("see you", model.V_BaseMailDetail.V_Notice);
			Assert.True(model.V_MailDict[901].V_Read);
			Assert.Equal(1, model.V_MailUnReadCount);

			ResMailGetItemToClientMessage claim = new ResMailGetItemToClientMessage();
			claim.mailDetail = new MailDetailInfo { mailid = 902 };
			Deliver(claim);
			Assert.False(model.V_MailDict[902].V_Accessory);
			Assert.Equal(0, model.V_MailAttachCount);
			Assert.Equal(0, model.V_MailUnReadCount);
		}

		// Deleting mails sends ReqMailDeleteMailToServer (124155) with their ids.
		[Fact]
		public void MailDeleteSendsTheChosenIds()
		{
			ReqMailDeleteMailToServerMessage got = Sent<ReqMailDeleteMailToServerMessage>(
				() => MailMgr.GetInstance().V_NetLogic.F_ReqDelMail(new List<long> { 901, 902 }));
			Assert.Equal(new List<long> { 901, 902 }, got.deleteMailIdList);
		}

		// A private line from another player (ChatResponse 111101) lands in ChatModel and is marked unread.
		[Fact]
		public void PrivateChatLineFromServerIsKeptAndMarkedUnread()
		{
			ChatModel model = ChatManager.GetInstance().V_ChatModel;
			long from = BattleMgr.GetInstance().V_UserModel.V_ID + 8801;
			int marks = model.F_GetRoleChatMark(from);

			ChatResponseMessage msg = new ChatResponseMessage();
			msg.chattype = (int)EM_ChatType.ROLE;
			msg.chater = from;
			msg.chatername = "Ann";
			msg.condition = "hi there";
			Deliver(msg);

			List<ChatInfo> lines = model.F_GetChatList(EM_ChatType.ROLE);
			ChatInfo last = lines[lines.Count - 1];
			Assert.Equal("Ann", last.V_chatername);
			Assert.Equal("hi there", last.V_condition);
			Assert.Equal(marks + 1, model.F_GetRoleChatMark(from));
		}

		// A team led by the user (118101) takes an application (118102); losing the lead drops it.
		[Fact]
		public void TeamApplicationsLastWhileTheUserLeads()
		{
			long me = BattleMgr.GetInstance().V_UserModel.V_ID;
			TeamModel model = TeamMgr.GetInstance().V_Model;
			ResTeamClientRefreshMessage led = new ResTeamClientRefreshMessage { teamid = 5 };
			led.memberinfo.Add(new TeamMemberInfo { memberid = me, membername = "me" });
			led.memberinfo.Add(new TeamMemberInfo { memberid = me + 1, membername = "bo" });
			Deliver(led);
			Assert.True(model.F_IsCaptain());
			Assert.Equal(2, model.F_GetTeamMemberCount());

			Deliver(new ResApplyClientMessage { teamid = 5, newmemberinfo = new TeamMemberInfo { memberid = me + 2, membername = "cy" } });
			Assert.True(model.V_DicTeamApplyPlayer.ContainsKey(me + 2));

			ResTeamClientRefreshMessage handed = new ResTeamClientRefreshMessage { teamid = 5 };
			handed.memberinfo.Add(new TeamMemberInfo { memberid = me + 1, membername = "bo" });
			handed.memberinfo.Add(new TeamMemberInfo { memberid = me, membername = "me" });
			Deliver(handed);
			Assert.False(model.F_IsCaptain());
			Assert.Empty(model.V_DicTeamApplyPlayer);
		}

		// A friend proposal (739105) waits in the apply list until the relation is added (739106).
		[Fact]
		public void AcceptedFriendProposalMovesToTheFriendList()
		{
			RelationModel model = RelationMgr.GetInstance().v_model;
			ResRelationDataMessage data = new ResRelationDataMessage { updateTime = 1 };
			data.friend.Add(new RelationInfo { type = 1, playerId = 7001, playerName = "old", serverName = "" });
			Deliver(data);
			Deliver(new ResFriendProposalMessage { playerId = 7002, playerName = "new", job = 1, level = 30 });
			Assert.Contains(model.V_Applylist, r => r.playerId == 7002);

			Deliver(new ResRelationAddedMessage { info = new RelationInfo { type = 1, playerId = 7002, playerName = "new", level = 30, serverName = "" } });
			Assert.True(model.F_HasFriend(7001));
			Assert.True(model.F_HasFriend(7002));
			Assert.DoesNotContain(model.V_Applylist, r => r.playerId == 7002);
		}
	}
}
