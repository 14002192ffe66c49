/*
 * Tracks the current and previous map ids and the current map's PK and ride flags, and drives map
 * changes. F_EnterOtherFightMap stores the target scene resource name, then cleans battle
 * resources, swaps the map config, sets the map id, derives the flags and preloads the map, going
 * through a loading window when none is open. F_SetCurrentMapId also loads a map's plot when the
 * id changes. The fog region reference-counts requests to turn scene fog off.
 */
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Entity;
using MU.Scence.Battle;
using MU.Tool;
using MU.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Core.Timer;
using Core.Panel;
using MU.Scence.GameLoading;
using MU.Scence.Plot;

namespace MU.Manager
{
    public class SceneMgr
    {
        
        int m_CurrentMapId;
		/// <summary>
		/// 是否活动中
		/// </summary>
		public bool V_ActivityOpen;
        public bool V_HasLoadEnd;
        bool m_CurrentMapCannotPk;
        bool m_CurrentMapCannotRide;
        public bool V_ChangeLine = false;

        static SceneMgr _instance;

		/// <summary>
		/// Starts at -1, while F_ClearCurrentMapInfo resets it to 0.
		/// </summary>
		int m_OldMapId = -1;
        /// <summary>
        /// 要换到的场景名
        /// </summary>
		public string V_WantScenceName
		{
			get { return m_WantScenceName; }
		}
		string m_WantScenceName = string.Empty;

		public string V_WantScenceABPath
		{
			get { return m_WantScenceABPath; }
		}
		string m_WantScenceABPath = string.Empty;
	    public int V_OldMapId
        {
            get { return m_OldMapId; }
        }
        public int V_CurrentMapId
        {
            get { return m_CurrentMapId; }
        }

        /// <summary>
        /// 是否副本地图
        /// </summary>
        public bool V_IsDungeonMap
        {
            get {
                // A map counts as a dungeon when its q_map_zones is positive; an unknown map id
                // gives false.
                if (V_CurrentMapInfo != null)
                {
                    return V_CurrentMapInfo.q_map_zones > 0;
                }
                return false;
            }
        }

        public CMap V_CurrentMapInfo
        {
            get
            {
                // Looked up from the config on every access; there is no caching.
                return DBMgr.GetInstance().V_MapConfigDB.F_GetMapInfo(m_CurrentMapId);
            }
        }

        public bool V_CurrentMapCannotPk
        {
            get
            {
                return m_CurrentMapCannotPk;
            }
        }

         public bool V_CurrentMapCannotRide
        {
            get
            {
                return m_CurrentMapCannotRide;
            }
        }

        string m_NowScenceName = string.Empty;
		private SceneMgr()
		{}

		public static SceneMgr GetInstance()
		{
			if (_instance == null)
				_instance = new SceneMgr();

			return _instance;
		}

		/// <summary>
		/// 同步切换
		/// </summary>
		/// <param name="pWantName"></param>
		public void F_ChangeScenc(string pWantName)
		{
            V_HasLoadEnd = false;
			// Loads synchronously and resets V_HasLoadEnd; nothing in this class sets it back to
			// true.
			SceneManager.LoadScene(pWantName);
		}

        /// <summary>
        /// 异步切换
        /// </summary>
        /// <param name="pWantName"></param>
		public void F_ChangeScencAsync(string pWantName)
		{
			// Only records the name for V_WantScenceName; no loading starts here.
			m_WantScenceName = pWantName;
		}

		/// <summary>
		/// 进入副本(带动画过场)
		/// </summary>
		/// <param name="pMapId"></param>
		public void F_EnterOtherFightMap(int pMapId)
		{
			// The map id is turned into its scene resource name, which becomes the wanted scene.
			string mapAbPath = DBMgr.GetInstance().V_MapConfigDB.F_GetMapResNameById(pMapId);
        	this.F_ChangeScencAsync(mapAbPath);


            //show lading page
            MU.UI.WinLoadingView loadingView = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.LoadingView) as MU.UI.WinLoadingView;
            // When a loading view is already open, the switch runs immediately and skips both
            // F_StartToLoad and F_MapAllLoadFinish.
            if (loadingView == null)
            {
                //look lading page
                Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.LoadingView, true, view =>
                {
                    loadingView = view as WinLoadingView;
                    if (loadingView != null)
                    {
                        //add to load map
                        TimerHeap.AddTimer(500, 0, delegate()
                        {
                            loadingView.F_StartToLoad(true);
                            //clear picture monster
                            BattleMgr.GetInstance().F_ChangeMapCleanRes(true);
                            // The old map's skill and map config are unloaded before the new
                            // config loads, and the id is set before the map info lookup below,
                            // which reads m_CurrentMapId.
                            UnloadCurrentMapConfig();
                            LoadNewMapConfig(pMapId);
                            this.F_SetCurrentMapId(pMapId);
                            CMap mapDefine = DBMgr.GetInstance().V_MapConfigDB.F_GetMapInfo(this.m_CurrentMapId);
                            // q_map_pk equal to 1 allows PK and any other value forbids it;
                            // q_map_ride equal to 1 marks riding as not allowed.
                            this.m_CurrentMapCannotPk = (mapDefine.q_map_pk == 1) ? false : true;
                            this.m_CurrentMapCannotRide = (mapDefine.q_map_ride == 1) ? true : false;
                            //preload map image
                            BattleMgr.GetInstance().V_AllViewMgr.F_PreLoadMap(pMapId);
                            GameLoadingMgr gmMgr = GameLoadingMgr.GetInstance();
                            // Only this branch tells the loading net logic that the whole map has
                            // finished loading.
                            gmMgr.V_NetLogic.F_MapAllLoadFinish();
                        });
                    }
                });
                
            }
            else
            {
                //clear picture monster
                BattleMgr.GetInstance().F_ChangeMapCleanRes(true);
                UnloadCurrentMapConfig();
                LoadNewMapConfig(pMapId);
                this.F_SetCurrentMapId(pMapId);
                CMap mapDefine = DBMgr.GetInstance().V_MapConfigDB.F_GetMapInfo(this.m_CurrentMapId);
                this.m_CurrentMapCannotPk = (mapDefine.q_map_pk == 1) ? false : true;
                this.m_CurrentMapCannotRide = (mapDefine.q_map_ride == 1) ? true : false;
                //preload map image
                BattleMgr.GetInstance().V_AllViewMgr.F_PreLoadMap(pMapId);
            }  
		}

        public void F_ClearCurrentMapInfo()
        {
            m_OldMapId = 0;
            m_CurrentMapId = 0;
        }

		public void F_SetCurrentMapId(int pMapId)
		{
			// The old id is saved before it is overwritten; setting the same id again loads no
			// plot.
			m_OldMapId = m_CurrentMapId;
			m_CurrentMapId = pMapId;
            if (m_OldMapId != m_CurrentMapId)
            {
                CMap mapDefine = DBMgr.GetInstance().V_MapConfigDB.F_GetMapInfo(m_CurrentMapId);
                if (mapDefine != null)
                {
                    int plotId = mapDefine.q_map_plot;
                    // A plot id of 0 or less means the map has no plot.
                    if (plotId > 0)
                    {
                        PlotManager.GetInstance().V_PlotConfig.F_MapLoad(plotId);
                    }
                }
            }
		}

        /// <summary>
        /// 卸载掉老地图上的怪物技能信息
        /// </summary>
        private void UnloadCurrentMapConfig()
        {
            DBMgr.GetInstance().V_SkillConfigDB.F_UnloadMapMonsterHasSkill();
            DBMgr.GetInstance().V_MapConfigDB.F_UnLoadCurMapConfigInfo();
        }

        /// <summary>
        /// 加载新地图的配置信息
        /// </summary>
        /// <param name="pMapId"></param>
        private void LoadNewMapConfig(int pMapId)
        {
            DBMgr.GetInstance().V_MapConfigDB.F_LoadNewMapConfigInfo(pMapId);
        }

		/// <summary>
		/// 地图是否有对应AB （苹果包）
		/// </summary>
		/// <param name="pSceneName"></param>
		/// <returns></returns>
		public bool F_IsLevelHasAB(string pSceneName)
		{
            // The path is built from the whole-scene resource path, prefixed with the resource
            // root and given the .assetbundle suffix; it is stored in V_WantScenceABPath even when
            // the file does not exist.
            m_WantScenceABPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.WholeScene, pSceneName);
			m_WantScenceABPath = PathHelper.GetInstance().F_PathCombineRes(m_WantScenceABPath);
			m_WantScenceABPath += ".assetbundle";

			return PathHelper.GetInstance().F_CheckFileExists(m_WantScenceABPath);
		}

        #region  fog mng

        int hideFogCounter = 0;
        bool hasFog = false;
        public void OnLoadEnd()
        {
            // Resets the counter without restoring the fog setting.
            this.hideFogCounter = 0;
        }
        public void HideFog()
        {
            // Only the first hide records the current fog state; nested hides just count. For
            // example, Hide, Hide, Cancel leaves fog off, and a second Cancel restores it.
            if (this.hideFogCounter == 0)
            {
                this.hasFog = RenderSettings.fog;
                RenderSettings.fog = false;
            }
            this.hideFogCounter++;
        }
        public void CancelHideFog()
        {
            // Extra cancels are ignored, so the counter never goes negative.
            if (this.hideFogCounter == 0)
            {
                return;
            }
            this.hideFogCounter--;
            if (this.hideFogCounter <= 0)
            {
                RenderSettings.fog = this.hasFog;
            }
        }
        #endregion
    }
}
