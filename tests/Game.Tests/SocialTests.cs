using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Chat;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Social (jobs 16-20): guild and chat messages decoded and handled by GuildNetLogic /
	/// ChatNetLogic into GuildModel / ChatModel, then the rules the windows rest on.
	/// </summary>
	public class SocialTests
	{
		private static void Deliver(Message msg)
		{
			byte[] bytes = msg.write();
			Message decoded = MessagePool.GetInstance().F_GetMessage(msg.getId());
			decoded.read(bytes);
			MessagePool.GetInstance().F_SendHandler(msg.getId(), decoded);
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
		public void NoWarGradeReadsEmpty()
		{
			Assert.Equal(string.Empty, GuildModel.F_GetWarGrade(0));
		}

		[Fact]
		public void AnEmptyChatLineIsNotSent()
		{
			ChatManager chat = ChatManager.GetInstance();
			Assert.False(chat.V_ChatNetLogic.F_ReqChat(EM_ChatType.WORLD, 0, "   "));
			Assert.False(chat.V_ChatNetLogic.F_ReqChat(EM_ChatType.WORLD, 0, null));
		}
	}
}
