/*
 * Checks two pieces of battle code: how UserView.F_PathToBytes packs a grid path into step bytes
 * that UtilPathFind unpacks, and how the HP-change handler treats an entity id that the scene does
 * not know.
 */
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
	/// Battle and entities: the path bytes the move request carries, and an HP change of an entity
	/// not in view.
	/// </summary>
	public class BattleTests
	{
		[Fact]
		public void PathBytes_PackDirectionAndCount_AndSplitLongRuns()
		{
			Vector2 start = new Vector2(0, 0);
			List<Vector2> path = new List<Vector2>();
			for (int i = 1; i <= 40; i++)
			{
				path.Add(new Vector2(i, 0));
			}
			// Forty equal eastward steps pack into two bytes: one holding the direction with a
			// count of 31, then one holding the remaining 9 (31 + 9 = 40).
			List<byte> bytes = UserView.F_PathToBytes(start, path);
			Assert.Equal(2, bytes.Count);
			Assert.Equal(UtilPathFind.F_DirCount2Byte(UtilPathFind.F_Delta2Dir(new Vector2(1, 0)), 31), bytes[0]);
			Assert.Equal(UtilPathFind.F_DirCount2Byte(UtilPathFind.F_Delta2Dir(new Vector2(1, 0)), 9), bytes[1]);
			// The unzipped list is compared from index 1 onward, so its leading entry is not
			// compared.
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
			// The handler must leave the lookup empty for this id rather than create an entry.
			Assert.Null(BattleMgr.GetInstance().F_GetMapFightEntityInfoById(987654321));
		}
	}
}
