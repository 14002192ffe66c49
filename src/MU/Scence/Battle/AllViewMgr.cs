using System;
using System.Collections.Generic;
using Core.Asset;
using MU.Data.Config;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle.EntityView;
using MU.UI;
using Pathfinding;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MU.Scence.Battle
{
	/// <summary>
	/// Holds the battle scene's views (the joystick, the scene camera, the
	/// user's view and one list view per kind of entity) and loads the map scenes together with
	/// their pathfinding grid; kept by BattleMgr as V_AllViewMgr.
	/// </summary>
	public class AllViewMgr : MonoBehaviour
	{
		/// <summary>
		/// The main UI's joystick; null until the main UI has put it here.
		/// </summary>
		public Joystick V_Joystick;
		public SceneCameraMgr V_SceneCameraMgr;
		public UserView V_UserView;
		public Transform V_HeadTextRoot;

		public PlayerListView V_PlayerListView;
		public MonsterListView V_MonsterListView;
		public NpcListView V_NpcListView;
		public EudemonListView V_EudemonListView;
		public GuardListView V_GuardListView;
		public PlotMonsterListView V_PlotMonsterListView;
		public ChestListView V_ChestListView;
		public WorshipStatueListView V_WorshipStatueListView;

		/// <summary>
		/// The map whose scene is loaded (0 before the first map).
		/// </summary>
		public int V_LoadedMapId;

		/// <summary>
		/// The pathfinding grid of the loaded map (one cell per entity grid cell).
		/// </summary>
		public AstarPath V_AstarPath;

		private Dictionary<int, EM_MapBlockType> m_CellBlockType = new Dictionary<int, EM_MapBlockType>();
		private Dictionary<int, DynamicMapBlockView> m_DynamicBlocks = new Dictionary<int, DynamicMapBlockView>();

		protected void Awake()
		{
			V_PlayerListView = CreateChild<PlayerListView>("PlayerListView");
			V_MonsterListView = CreateChild<MonsterListView>("MonsterListView");
			V_NpcListView = CreateChild<NpcListView>("NpcListView");
			V_EudemonListView = CreateChild<EudemonListView>("EudemonListView");
			V_GuardListView = CreateChild<GuardListView>("GuardListView");
			V_PlotMonsterListView = CreateChild<PlotMonsterListView>("PlotMonsterListView");
			V_ChestListView = CreateChild<ChestListView>("ChestListView");
			V_WorshipStatueListView = CreateChild<WorshipStatueListView>("WorshipStatueListView");
			V_SceneCameraMgr = CreateChild<SceneCameraMgr>("SceneCamera");
			if (V_HeadTextRoot == null)
			{
				V_HeadTextRoot = new GameObject("HeadTextRoot").transform;
				V_HeadTextRoot.parent = transform;
			}
		}

		private T CreateChild<T>(string pName) where T : Component
		{
			GameObject go = new GameObject(pName);
			go.transform.parent = transform;
			go.transform.localPosition = Vector3.zero;
			return go.AddComponent<T>();
		}

		#region map
		/// <summary>
		/// Loads the scene of map pMapId (its scene bundle first, when there is one) and builds
		/// the map's pathfinding grid; the MapAllLoadingFinish event tells the listeners once the
		/// scene is in, and the background music plays again.
		/// </summary>
		public void F_PreLoadMap(int pMapId)
		{
			string sceneName = DBMgr.GetInstance().V_MapConfigDB.F_GetMapResNameById(pMapId);
			if (string.IsNullOrEmpty(sceneName))
			{
				Debuger.LogError("地图资源不存在：" + pMapId);
				return;
			}
			CMap map = DBMgr.GetInstance().V_MapConfigDB.F_GetMapInfo(pMapId);
			AssetManager.GetInstance().F_LoadScene(sceneName, delegate (bool success)
			{
				SceneManager.LoadScene(sceneName);
				V_LoadedMapId = pMapId;
				if (map != null)
				{
					F_CreateMapGrid(map.q_map_width, map.q_map_height);
				}
				EventMgr.GetInstance().RaiseEvent(EM_EventType.MapAllLoadingFinish.ToString(), new object[] { pMapId });
				// The map change stopped every sound (SoundManager); the background music plays on in the new map.
				Core.Sound.SoundManager.GetInstance().F_PlayBGM(Core.Sound.SoundManager.GetInstance().V_BackSoundId);
			});
		}

		/// <summary>
		/// Builds the pathfinding grid of a map pWidth x pHeight pixels: one node per grid cell
		/// (V_GRID_PIXEL_LEN pixels, V_GRID_LEN world units), cell (0,0) at the world origin, all
		/// walkable until the map's blocks arrive.
		/// </summary>
		public GridGraph F_CreateMapGrid(int pWidth, int pHeight)
		{
			int cellsX = Mathf.Max(1, Mathf.CeilToInt((float)pWidth / EntityPos.V_GRID_PIXEL_LEN));
			int cellsZ = Mathf.Max(1, Mathf.CeilToInt((float)pHeight / EntityPos.V_GRID_PIXEL_LEN));
			if (V_AstarPath == null)
			{
				V_AstarPath = gameObject.GetComponent<AstarPath>() ?? gameObject.AddComponent<AstarPath>();
			}
			AstarPath.active = V_AstarPath;
			GridGraph graph = V_AstarPath.data.gridGraph;
			if (graph == null)
			{
				graph = V_AstarPath.data.AddGraph<GridGraph>();
			}
			graph.SetDimensions(cellsX, cellsZ, EntityPos.V_GRID_LEN);
			graph.center = new Vector3(cellsX * EntityPos.V_GRID_LEN * 0.5f, 0f, cellsZ * EntityPos.V_GRID_LEN * 0.5f);
			V_AstarPath.Scan();
			m_CellBlockType.Clear();
			return graph;
		}

		/// <summary>
		/// The map's blocked cells (ResMapBlocks): each value is a cell index, row by row
		/// (y * grid width + x); those cells become unwalkable.
		/// </summary>
		public void F_SetMapBlocks(List<int> pBlocks)
		{
			GridGraph graph = V_AstarPath != null ? V_AstarPath.data.gridGraph : null;
			if (graph == null || pBlocks == null)
			{
				return;
			}
			for (int i = 0; i < pBlocks.Count; i++)
			{
				int index = pBlocks[i];
				if (index >= 0 && index < graph.nodes.Length)
				{
					graph.nodes[index].Walkable = false;
				}
			}
		}

		/// <summary>
		/// Walkable or not, for one grid cell.
		/// </summary>
		public void F_SetCellWalkable(Vector2 pGrid, bool pWalkable)
		{
			GridGraph graph = V_AstarPath != null ? V_AstarPath.data.gridGraph : null;
			GridNode node = graph != null ? graph.GetNode((int)pGrid.x, (int)pGrid.y) : null;
			if (node != null)
			{
				node.Walkable = pWalkable;
			}
		}

		/// <summary>
		/// The kind of ground a cell is (which camp may stand there); neutral unless set.
		/// </summary>
		public EM_MapBlockType F_GetMapBlockType(Vector2 pGrid)
		{
			EM_MapBlockType type;
			if (m_CellBlockType.TryGetValue(CellKey(pGrid), out type))
			{
				return type;
			}
			return EM_MapBlockType.Neutrality;
		}

		public void F_SetMapBlockType(Vector2 pGrid, EM_MapBlockType pType)
		{
			m_CellBlockType[CellKey(pGrid)] = pType;
		}

		private static int CellKey(Vector2 pGrid)
		{
			return ((int)pGrid.x << 16) | ((int)pGrid.y & 0xFFFF);
		}

		public DynamicMapBlockView F_GetDynamicBlock(int pBlockId)
		{
			DynamicMapBlockView block;
			m_DynamicBlocks.TryGetValue(pBlockId, out block);
			return block;
		}

		public void F_AddDynamicBlock(DynamicMapBlockView pBlock)
		{
			m_DynamicBlocks[pBlock.V_BlockId] = pBlock;
		}

		/// <summary>
		/// Opens or closes a dynamic block (a gate): its cells stop or start blocking; pShow
		/// shows its model.
		/// </summary>
		public void F_RefreshMapDynamicBlock(int pBlockId, bool pIsBlock, bool pShow)
		{
			DynamicMapBlockView block = F_GetDynamicBlock(pBlockId);
			if (block == null)
			{
				return;
			}
			block.F_SetBlock(pIsBlock);
			block.gameObject.SetActive(pShow);
		}
		#endregion

		#region entity views
		/// <summary>
		/// The fighting view with this id: the user, a player, a monster or an npc; null when none.
		/// </summary>
		public EntityFightView F_GetEntityFightInBattleView(long pId)
		{
			if (V_UserView != null && V_UserView.F_GetId() == pId)
			{
				return V_UserView;
			}
			EntityFightView view = V_PlayerListView != null ? V_PlayerListView.F_GetPlayerById(pId) : null;
			if (view == null && V_MonsterListView != null)
			{
				view = V_MonsterListView.F_GetMonsterById(pId);
			}
			if (view == null && V_NpcListView != null)
			{
				NpcView npc;
				if (V_NpcListView.V_DicNpcView.TryGetValue(pId, out npc))
				{
					view = npc;
				}
			}
			return view;
		}

		public EntityFightView F_GetPlayerEudemonInBattleView(long pPlayerId)
		{
			return V_EudemonListView != null ? V_EudemonListView.F_GetEudemonView(pPlayerId) : null;
		}

		public EntityFightView F_GetPlayerGuardInBattleView(long pPlayerId)
		{
			return V_GuardListView != null ? V_GuardListView.F_GetGuardView(pPlayerId) : null;
		}

		/// <summary>
		/// The user's view, made once the user's data is in (it stays across maps).
		/// </summary>
		public UserView F_CreateUserView(User pUser)
		{
			if (V_UserView == null)
			{
				GameObject go = new GameObject(pUser.V_ID + "-User");
				go.transform.parent = transform;
				V_UserView = go.AddComponent<UserView>();
			}
			V_UserView.F_InitViewInfo(pUser);
			return V_UserView;
		}
		#endregion

		/// <summary>
		/// Removes the views of the map being left; the user's own view goes too when pCleanUser.
		/// </summary>
		public void F_ClearMapView(bool pCleanUser)
		{
			if (V_Joystick != null)
			{
				V_Joystick.Reset();
			}
			if (V_PlayerListView != null) V_PlayerListView.F_Clear();
			if (V_MonsterListView != null) V_MonsterListView.F_Clear();
			if (V_NpcListView != null) V_NpcListView.F_Clear();
			if (V_EudemonListView != null) V_EudemonListView.F_Clear();
			if (V_GuardListView != null) V_GuardListView.F_Clear();
			if (V_PlotMonsterListView != null) V_PlotMonsterListView.F_Clear();
			if (V_ChestListView != null) V_ChestListView.F_Clear();
			foreach (DynamicMapBlockView block in m_DynamicBlocks.Values)
			{
				if (block != null)
				{
					Destroy(block.gameObject);
				}
			}
			m_DynamicBlocks.Clear();
			if (pCleanUser && V_UserView != null)
			{
				Destroy(V_UserView.gameObject);
				V_UserView = null;
			}
		}

		/// <summary>
		/// After a plot: the scene camera follows the user again.
		/// </summary>
		public void F_ClearPlot()
		{
			if (V_SceneCameraMgr != null)
			{
				V_SceneCameraMgr.F_SetPlotCamera(null, false);
				V_SceneCameraMgr.F_ResetCameraToUser();
			}
		}
	}
}
