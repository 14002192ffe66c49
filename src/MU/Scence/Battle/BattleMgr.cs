using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Define;
using MU.Entity;
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.Scence.Battle
{
	/// <summary>
	/// Hub of the running game: the local user, the entities in view, the scene's views and the
	/// NetLogics of the battle scene. F_InitScenceMgr (called once the config is loaded) creates
	/// the feature managers so that their message handlers are registered.
	/// </summary>
	public partial class BattleMgr
	{
		private static BattleMgr m_Instance;

		/// <summary>
		/// Server time in seconds, set by each heartbeat reply (100108).
		/// </summary>
		public static int V_ServerTime;

		/// <summary>
		/// The local player. Replaced by a new, empty one on every role change or logout.
		/// </summary>
		public UserModel V_UserModel = new UserModel();

		/// <summary>
		/// Every entity in view on the current map.
		/// </summary>
		public BattleEntityModel V_EntityModel = new BattleEntityModel();

		/// <summary>
		/// The scene's views; set once by GameEnter (a component under the UI root).
		/// </summary>
		public AllViewMgr V_AllViewMgr;

		public BattleNetLogic V_NetLogic = new BattleNetLogic();
		public SyncNetLogic V_SyncNetLogic = new SyncNetLogic();

		/// <summary>
		/// Transfer conditions reached, by transfer id (ResTeleportValidInfo); null until the
		/// server has sent them and after a login.
		/// </summary>
		public Dictionary<int, List<int>> V_PartDic;
		public Dictionary<int, List<int>> V_TransferLimit;

		public EM_LoadMapType V_LastLoadMapType;
		public bool V_ShouldPlayFirstPlot;
		public bool V_IsFirstEnterGame = true;
		public bool m_isForceTrans;
		public bool m_IsBuildTower;
		public int V_CurrentOpenTransfer;

		/// <summary>
		/// Milliseconds since the server opened.
		/// </summary>
		public long V_ServerOpenTime;

		private bool m_InitScence;
		private List<GameObject> m_CleanObjList = new List<GameObject>();

		private BattleMgr()
		{
		}

		public static BattleMgr GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new BattleMgr();
			}
			return m_Instance;
		}

		/// <summary>
		/// Registers the battle handlers and creates every feature manager once, so each one
		/// registers its own message handlers.
		/// </summary>
		public void F_InitScenceMgr()
		{
			if (m_InitScence)
			{
				return;
			}
			m_InitScence = true;
			V_NetLogic.F_InitEvent();
			V_SyncNetLogic.F_InitEvent();
			InitNetLogics();
			InitItemsMgrs();
			InitSocialMgrs();
			InitProgressionMgrs();
			InitGrowthMgrs();
			InitActivitiesMgrs();
			InitSystemMgrs();
			InitPendingMgrs();
		}

		partial void InitNetLogics();
		partial void InitItemsMgrs();
		partial void InitSocialMgrs();
		partial void InitProgressionMgrs();
		partial void InitGrowthMgrs();
		partial void InitActivitiesMgrs();
		partial void InitSystemMgrs();
		partial void InitPendingMgrs();

		public bool F_IsUserMineId(long pId)
		{
			return V_UserModel != null && V_UserModel.V_ID == pId;
		}

		/// <summary>
		/// The user or any fighting entity in view with this id; null when none.
		/// </summary>
		public EntityFight F_GetMapFightEntityInfoById(long pId)
		{
			if (F_IsUserMineId(pId))
			{
				return V_UserModel;
			}
			Player player;
			if (V_EntityModel.V_NearPlayer.TryGetValue(pId, out player))
			{
				return player;
			}
			Monster monster;
			if (V_EntityModel.V_NearMonster.TryGetValue(pId, out monster))
			{
				return monster;
			}
			Npc npc;
			if (V_EntityModel.V_NearNpc.TryGetValue(pId, out npc))
			{
				return npc;
			}
			GroundEff ground;
			if (V_EntityModel.V_NearGroundEff.TryGetValue(pId, out ground))
			{
				return ground;
			}
			return null;
		}

		/// <summary>
		/// An object destroyed by the next map change or logout.
		/// </summary>
		public void F_AddCleanObj(GameObject pObj)
		{
			if (pObj != null && !m_CleanObjList.Contains(pObj))
			{
				m_CleanObjList.Add(pObj);
			}
		}

		private void CleanObjs()
		{
			for (int i = 0; i < m_CleanObjList.Count; i++)
			{
				if (m_CleanObjList[i] != null)
				{
					Object.Destroy(m_CleanObjList[i]);
				}
			}
			m_CleanObjList.Clear();
		}

		/// <summary>
		/// Leaves the current map: every entity in view and its view goes.
		/// </summary>
		public void F_ChangeMapCleanRes(bool pCleanUser)
		{
			CleanObjs();
			V_EntityModel.F_ClearModelLeaveMap();
			if (V_AllViewMgr != null)
			{
				V_AllViewMgr.F_ClearMapView(pCleanUser);
			}
		}

		/// <summary>
		/// Before a role is (re)selected: the map is left and the user data starts empty.
		/// </summary>
		public void F_ChangeRoleCleanRes()
		{
			F_ChangeMapCleanRes(true);
			V_EntityModel.RemoveAllWorshipModel();
			V_UserModel = new UserModel();
			V_PartDic = null;
			V_TransferLimit = null;
			V_CurrentOpenTransfer = 0;
			m_isForceTrans = false;
		}

		/// <summary>
		/// Ends the plot that is playing and brings back the battle views it hid.
		/// </summary>
		public void F_ClearPlot()
		{
			if (V_AllViewMgr != null)
			{
				V_AllViewMgr.F_ClearPlot();
			}
		}
	}
}
