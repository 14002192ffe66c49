using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Entity;

namespace MU.Scence.Battle.Logic
{
	/// <summary>
	/// Position sync between the client and the server: the user's position uploads, the other
	/// players' position broadcasts, and the throttled creation of the players that came into view.
	/// </summary>
	public class SyncNetLogic
	{
		/// <summary>
		/// How many waiting players are put on the map per check, so that a crowd entering the
		/// view does not stall a frame.
		/// </summary>
		public const int CREATE_PER_CHECK = 3;

		private Queue<Player> m_WaitCreatePlayers = new Queue<Player>();

		public void F_InitEvent()
		{
			MessagePool.GetInstance().F_Register(101701, typeof(ResSynPlayerPositionMessage), F_ResSynPlayerPosition);//同步玩家坐标
		}

		private void F_ResSynPlayerPosition(Message pInfo)
		{
			ResSynPlayerPositionMessage msg = pInfo as ResSynPlayerPositionMessage;
			if (msg.position == null)
			{
				return;
			}
			BattleMgr.GetInstance().V_UserModel.V_GridPosition = EntityPos.F_Pixel2Grid(msg.position.x, msg.position.y);
		}

		/// <summary>
		/// Sends the user's position (in pixels) while it walks a long path.
		/// </summary>
		public void F_ReqUploadLongPathPositionSync()
		{
			User user = BattleMgr.GetInstance().V_UserModel;
			ReqUploadLongPathPositionMessage msg = new ReqUploadLongPathPositionMessage();
			msg.position = new Position();
			msg.position.x = (int)(user.V_GridPosition.x * EntityPos.V_GRID_PIXEL_LEN);
			msg.position.y = (int)(user.V_GridPosition.y * EntityPos.V_GRID_PIXEL_LEN);
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		/// <summary>
		/// A player that came into view; it is put on the map by a later CheckEntityCanCreate.
		/// </summary>
		public void F_AddWaitCreatePlayer(Player pPlayer)
		{
			m_WaitCreatePlayers.Enqueue(pPlayer);
		}

		public int V_WaitCreateCount
		{
			get { return m_WaitCreatePlayers.Count; }
		}

		/// <summary>
		/// Called every few frames: puts up to CREATE_PER_CHECK waiting players on the map.
		/// </summary>
		public void CheckEntityCanCreate()
		{
			int count = 0;
			while (m_WaitCreatePlayers.Count > 0 && count < CREATE_PER_CHECK)
			{
				Player player = m_WaitCreatePlayers.Dequeue();
				BattleMgr.GetInstance().V_EntityModel.F_OnPlayerEnterWorld(player);
				count++;
			}
		}
	}
}
