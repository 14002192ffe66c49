using Core.Net.Sockets;
using MU.Data.Net;

namespace MU.Scence.Battle.Logic
{
	/// <summary>
	/// Dungeon requests (enter, quick enter, cross-server enter, load, quit, elite panel).
	/// </summary>
	public class DungeonNetLogic
	{
		/// <summary>
		/// Asks to enter a dungeon; pType is the way in (0 = normal).
		/// </summary>
		public void F_ReqEnterDungeon(int pDungeonId, byte pType)
		{
			ReqEnterDungeonMessage msg = new ReqEnterDungeonMessage();
			msg.dungeonId = pDungeonId;
			msg.type = pType;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		/// <summary>
		/// Quick entry: the normal enter request with type 1.
		/// </summary>
		public void F_ReqQuickEnterDungeon(int pDungeonId)
		{
			F_ReqEnterDungeon(pDungeonId, 1);
		}

		public void F_ReqEnterCrossDungeon(int pDungeonId, byte pType = 1)
		{
			ReqEnterCrossDungeonMessage msg = new ReqEnterCrossDungeonMessage();
			msg.dungeonId = pDungeonId;
			msg.type = pType;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqQuitDungeon()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqQuitDungeonMessage());
		}

		public void F_ReqLoadDungeon()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqLoadDungeonMessage());
		}

		/// <summary>
		/// Asks for the elite dungeon panel, whose reply carries the highest elite layer reached.
		/// </summary>
		public void F_RequEliteDungeonMaxId()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqElitePanelMessage());
		}
	}
}
