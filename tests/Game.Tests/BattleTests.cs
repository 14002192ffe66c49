using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Entity;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Battle and entities: the user's info from the server into UserModel, the handlers
	/// BattleMgr registers, and the path bytes the move request carries.
	/// </summary>
	public class BattleTests
	{
		[Fact]
		public void MyPlayerInfo_IsDecodedAndHandledIntoUserModel()
		{
			// GameEnter puts the view manager on the first scene's root (kept across map loads) before any player data comes.
			Support.Scene();
			BattleMgr.GetInstance().F_InitScenceMgr();
			ResMyPlayerInfoMessage sent = new ResMyPlayerInfoMessage();
			sent.personId = 4242;
			sent.name = "hero";
			sent.level = 37;
			sent.x = 12;
			sent.y = 9;
			byte[] body = sent.write();

			Message got = MessagePool.GetInstance().F_GetMessage(103107);
			got.read(body);
			MessagePool.GetInstance().F_SendHandler(103107, got);

			User user = BattleMgr.GetInstance().V_UserModel;
			Assert.Equal(4242L, user.V_ID);
			Assert.Equal("hero", user.V_Name);
			Assert.Equal(37, user.V_Level);
			Assert.Equal(new Vector2(12, 9), user.V_GridPosition);
		}

		[Fact]
		public void InitScenceMgr_RegistersTheFeatureHandlers()
		{
			BattleMgr.GetInstance().F_InitScenceMgr();
			// battle (enter map), sync, offline hook and auto-fight settings
			Assert.NotNull(MessagePool.GetInstance().F_GetMessage(101120));
			Assert.NotNull(MessagePool.GetInstance().F_GetMessage(101701));
			Assert.NotNull(MessagePool.GetInstance().F_GetMessage(103101));
		}

		[Fact]
		public void PathBytes_PackDirectionAndCount_AndSplitLongRuns()
		{
			Vector2 start = new Vector2(0, 0);
			List<Vector2> path = new List<Vector2>();
			for (int i = 1; i <= 40; i++)
			{
				path.Add(new Vector2(i, 0));
			}
			List<byte> bytes = UserView.F_PathToBytes(start, path);
			Assert.Equal(2, bytes.Count);
			Assert.Equal(UtilPathFind.F_DirCount2Byte(UtilPathFind.F_Delta2Dir(new Vector2(1, 0)), 31), bytes[0]);
			Assert.Equal(UtilPathFind.F_DirCount2Byte(UtilPathFind.F_Delta2Dir(new Vector2(1, 0)), 9), bytes[1]);
			Assert.Equal(path, UtilPathFind.F_UnZipGridPath(start, bytes).GetRange(1, 40));
		}

		[Fact]
		public void HpChange_OfUnknownEntity_IsIgnored()
		{
			BattleMgr.GetInstance().F_InitScenceMgr();
			ResHpChangeMessage msg = new ResHpChangeMessage();
			msg.personId = 987654321;
			msg.currentHp = 5;
			MessagePool.GetInstance().F_SendHandler(103101, msg);
			Assert.Null(BattleMgr.GetInstance().F_GetMapFightEntityInfoById(987654321));
		}
	}
}
