using Core.Net.Sockets;
using MU.Data.Config;
using MU.Data.Net;
using MU.Manager;
using MU.Scence.Battle.EntityView;
using UnityEngine;

namespace MU.Scence.Battle
{
	/// <summary>
	/// Moves the user between maps: a transfer request to another map, and the boss-home jump
	/// that walks to the boss once the user is on its map.
	/// </summary>
	public class TransportMgr
	{
		/// <summary>
		/// ReqTaskTrans type that transfers to a map (2 = to an npc, 3 = to a player).
		/// </summary>
		public const byte TRANS_TYPE_MAP = 1;

		private static TransportMgr m_Instance;
		public static TransportMgr GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new TransportMgr();
			}
			return m_Instance;
		}

		/// <summary>
		/// The user's level reaches the map's lowest level.
		/// </summary>
		public bool IsMapUnLock(int pMapId)
		{
			CMap map = DBMgr.GetInstance().V_MapConfigDB.F_GetMapInfo(pMapId);
			return map != null && BattleMgr.GetInstance().V_UserModel.V_Level >= map.q_map_min_level;
		}

		/// <summary>
		/// Asks the server to move the user to map pMapId; the change-map reply loads it.
		/// </summary>
		public void F_ReqTransToMap(int pMapId, Vector3 pPos)
		{
			ReqTaskTransMessage msg = new ReqTaskTransMessage();
			msg.type = TRANS_TYPE_MAP;
			msg.param = pMapId;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		/// <summary>
		/// Goes to a boss of the boss home: on its map the user walks to its spot; from elsewhere
		/// the server is asked to let the user into the boss home map (ReqEnterBossHome).
		/// </summary>
		public void BossHomeJump(int pMapId, Vector3 pPos)
		{
			AllViewMgr all = BattleMgr.GetInstance().V_AllViewMgr;
			UserView user = all != null ? all.V_UserView : null;
			if (user != null && pMapId == SceneMgr.GetInstance().V_CurrentMapId)
			{
				user.F_JumpMapMove(pMapId, pPos, 3, null);
				return;
			}
			ReqEnterBossHomeMessage msg = new ReqEnterBossHomeMessage();
			msg.mapId = pMapId;
			SocketManager.GetInstance().F_SendMsg(msg);
		}
	}
}
