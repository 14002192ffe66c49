using System.Collections.Generic;
using Core.Asset;
using Core.Net.Sockets;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Effect;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Tool;
using UnityEngine;

namespace MU.Scence.Plot
{
    /// <summary>
    /// Runs a plot (a "director" of the q_director table): its rows are the steps, played in
    /// q_implement_num order. A step with q_cartoon_camera loads that plot object (World/Plots) and
    /// runs its cues (camera, text, NPC chat, black borders) through PlotMainUI until its clock ends;
    /// a fight step gives the player the controls until q_fight_number plot monsters are dead.
    /// A plot starts from the map's q_map_plot once the map has loaded, from the first-login plot,
    /// or from the server (ResPlotPlay 700045, ResDungeonPlot 700068); its end is reported with
    /// ReqPlotFinish 700246.
    /// </summary>
    public class PlotManager
    {
        /// <summary>
        /// Global config that holds the first-login plot (VersionManager.PlayFirstPlot reads it too).
        /// </summary>
        public const int FIRST_PLOT_GLOBAL_ID = 8004;

        private static PlotManager m_Instance;

        public PlotConfig V_PlotConfig = new PlotConfig();
        public PlotMainUI V_PlotUI;
        public CameraShake V_Shake;
        public PlotCamera V_PlotCamera;

        public bool V_InPlot;
        public bool V_AutoFightState;
        public bool V_GuidingGetGod;
        public bool V_BeingDead;
        public bool V_BeginToChange;
        /// <summary>
        /// Typewriter speed of the plot dialogue (characters a second), as the editor preview uses.
        /// </summary>
        public int V_WriterSpeed = 15;
        /// <summary>
        /// Ids handed to skill items made for plot-only skills (the user does not own them).
        /// </summary>
        public long V_SkillAutoId;
        /// <summary>
        /// The skills the plot skill bar offers, by skill model id.
        /// </summary>
        public Dictionary<int, CSkillItem> V_CanUseSkillDic = new Dictionary<int, CSkillItem>();

        public int V_CurrentPlotId;
        /// <summary>
        /// Id of the plot playing now when it ends in a change of map (a step with q_transfer_mapid);
        /// such a plot is skipped outright.
        /// </summary>
        public int ChangeScenePlot;

        private List<CDirector> m_Steps = new List<CDirector>();
        private int m_StepIndex = -1;
        private PlotRoot m_CurRoot;
        private GameObject m_CurRootObj;
        private int m_KillCount;
        private int m_LoadSeq;

        public static PlotManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new PlotManager();
            }
            return m_Instance;
        }

        private PlotManager()
        {
            EventMgr.GetInstance().AddEventHandler(EM_EventType.MapAllLoadingFinish.ToString(), OnMapAllLoadingFinish);
            MessagePool.GetInstance().F_Register(700045, typeof(ResPlotPlayMessage), OnResPlotPlay);
            MessagePool.GetInstance().F_Register(700068, typeof(ResDungeonPlotMessage), OnResDungeonPlot);
        }

        public CDirector V_CurStep
        {
            get { return (m_StepIndex >= 0 && m_StepIndex < m_Steps.Count) ? m_Steps[m_StepIndex] : null; }
        }

        public PlotRoot V_CurRoot
        {
            get { return m_CurRoot; }
        }

        /// <summary>
        /// The plot camera, made once at start-up (GameResDownLoadMgr) and kept across scenes; it
        /// carries the shake used by plot effects.
        /// </summary>
        public void F_CreatePlotCamera()
        {
            if (V_PlotCamera != null)
            {
                return;
            }
            GameObject go = new GameObject("PlotCamera");
            Object.DontDestroyOnLoad(go);
            go.AddComponent<Camera>();
            Animator ani = go.AddComponent<Animator>();
            V_Shake = go.AddComponent<CameraShake>();
            V_Shake.F_SetAnimator(ani);
            V_PlotCamera = go.AddComponent<PlotCamera>();
            go.SetActive(false);
        }

        public PlotPlayer F_GetPlayer()
        {
            return PlotObjMgr.GetInstance().V_Player;
        }

        /// <summary>
        /// True while a plot is playing and its clock is running (not waiting for a click).
        /// </summary>
        public bool F_PlotPlaing()
        {
            return V_InPlot && (m_CurRoot == null || !m_CurRoot.V_bPause);
        }

        public void F_PlotChangeLayer(GameObject Obj, string LayerName)
        {
            if (Obj != null)
            {
                PlotFunction.F_PlotChangeLayer(Obj, LayerName);
            }
        }

        /// <summary>
        /// Starts the plot with that director id. False when no row of q_director has it or a plot
        /// is already playing.
        /// </summary>
        public bool F_PlayPlot(int plotId)
        {
            List<CDirector> rows = DBMgr.GetInstance().V_PlotConfigDB.F_GetPlotInfoById(plotId);
            if (rows == null || rows.Count == 0)
            {
                Debuger.LogError("剧情配置不存在: " + plotId);
                return false;
            }
            if (V_InPlot)
            {
                Debuger.LogWarning("剧情正在播放: " + V_CurrentPlotId + ", 不能播放: " + plotId);
                return false;
            }
            m_Steps = new List<CDirector>(rows);
            // The shared list of the config is copied before sorting so the cache keeps its order.
            m_Steps.Sort((a, b) => a.q_implement_num != b.q_implement_num ? a.q_implement_num.CompareTo(b.q_implement_num) : a.q_id.CompareTo(b.q_id));
            V_CurrentPlotId = plotId;
            V_InPlot = true;
            V_AutoFightState = false;
            V_BeingDead = false;
            V_BeginToChange = false;
            V_CanUseSkillDic.Clear();
            m_StepIndex = -1;
            for (int i = 0; i < m_Steps.Count; i++)
            {
                if (m_Steps[i].q_transfer_mapid > 0)
                {
                    ChangeScenePlot = plotId;
                }
            }

            UIManager.GetInstance().F_ShowWin(EM_WinType.PlotMainUI, true, delegate(BaseWindow view)
            {
                V_PlotUI = view as PlotMainUI;
                if (V_InPlot && V_CurrentPlotId == plotId)
                {
                    NextStep();
                }
            });
            return true;
        }

        private void NextStep()
        {
            ClearRoot();
            m_StepIndex++;
            if (m_StepIndex >= m_Steps.Count)
            {
                F_PlotEnd();
                return;
            }
            CDirector step = m_Steps[m_StepIndex];
            m_KillCount = 0;
            if (V_PlotUI != null && step.q_start_black > 0)
            {
                V_PlotUI.F_ShowBlack(true);
            }

            if (!string.IsNullOrEmpty(step.q_cartoon_camera))
            {
                PlayCartoon(step);
            }
            else
            {
                PlayFight(step);
            }
        }

        /// <summary>
        /// A cut-scene step: the plot object q_cartoon_camera is loaded and played on its own clock.
        /// </summary>
        private void PlayCartoon(CDirector step)
        {
            if (V_PlotUI != null)
            {
                V_PlotUI.F_ShowPlotAni(true, true, step.q_start_black <= 0);
            }
            int seq = ++m_LoadSeq;
            string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.PlotConfig, step.q_cartoon_camera);
            AssetManager.GetInstance().F_GetAsset(path, delegate(Object obj)
            {
                // A plot skipped or ended while loading drops the late object.
                if (seq != m_LoadSeq || !V_InPlot)
                {
                    Object.Destroy(obj);
                    return;
                }
                GameObject go = obj as GameObject;
                PlotRoot root = go != null ? go.GetComponent<PlotRoot>() : null;
                if (root == null)
                {
                    Debuger.LogError("剧情资源没有PlotRoot: " + path);
                    if (go != null)
                    {
                        Object.Destroy(go);
                    }
                    StepEnd();
                    return;
                }
                m_CurRootObj = go;
                m_CurRoot = root;
                // The plot ends its cut-scene itself (ClearRoot): one loaded at once, as the map's plot starts before
                // the new scene replaces the old one, is not dropped with the old scene.
                Object.DontDestroyOnLoad(go);
                PlotFunction.F_PlotChangeLayer(go, "Plot");
                if (V_PlotCamera != null)
                {
                    V_PlotCamera.F_OpenCamera(true);
                }
                root.V_OnFinish = StepEnd;
                root.F_Init(false);
                root.F_Play();
            }, true);
        }

        /// <summary>
        /// A fight step: the player fights the step's plot monsters until q_fight_number of them
        /// are dead (no number: the step ends at once).
        /// </summary>
        private void PlayFight(CDirector step)
        {
            if (V_PlotUI != null)
            {
                V_PlotUI.F_ShowPlotAni(false, false, step.q_start_black <= 0);
            }
            PlotObjMgr.GetInstance().F_CreateFightObjs(step);
            if (step.q_fight_number <= 0)
            {
                StepEnd();
            }
        }

        /// <summary>
        /// A plot monster died (PlotObjMgr): the fight step ends when enough are dead.
        /// </summary>
        public void F_OnMonsterDead(long pId)
        {
            CDirector step = V_CurStep;
            if (!V_InPlot || step == null || !string.IsNullOrEmpty(step.q_cartoon_camera))
            {
                return;
            }
            m_KillCount++;
            if (m_KillCount >= step.q_fight_number)
            {
                StepEnd();
            }
        }

        public int V_KillCount
        {
            get { return m_KillCount; }
        }

        private void StepEnd()
        {
            CDirector step = V_CurStep;
            if (step != null && V_PlotUI != null)
            {
                V_PlotUI.F_ShowBlack(step.q_end_black > 0);
            }
            // q_end_director ends the whole plot after this step.
            if (step != null && step.q_end_director > 0)
            {
                m_StepIndex = m_Steps.Count;
                ClearRoot();
                F_PlotEnd();
                return;
            }
            NextStep();
        }

        private void ClearRoot()
        {
            m_LoadSeq++;
            if (m_CurRootObj != null)
            {
                Object.Destroy(m_CurRootObj);
            }
            m_CurRootObj = null;
            m_CurRoot = null;
        }

        /// <summary>
        /// A dialogue waits for the player: the plot clock stops.
        /// </summary>
        public void F_PlotPause()
        {
            if (m_CurRoot != null)
            {
                m_CurRoot.F_Pause(true);
            }
        }

        /// <summary>
        /// The dialogue was read: the plot clock runs again.
        /// </summary>
        public void F_PlotContinue()
        {
            if (m_CurRoot != null)
            {
                m_CurRoot.F_Pause(false);
            }
        }

        /// <summary>
        /// The skip button: the cut-scene playing now ends and the plot goes on with its next step.
        /// </summary>
        public void F_PlotSkip()
        {
            if (!V_InPlot)
            {
                return;
            }
            if (m_CurRoot != null)
            {
                m_CurRoot.F_Skip();
            }
            else
            {
                StepEnd();
            }
        }

        /// <summary>
        /// Ends the whole plot at once.
        /// </summary>
        public void F_Skip()
        {
            if (!V_InPlot)
            {
                return;
            }
            ClearRoot();
            m_StepIndex = m_Steps.Count;
            F_PlotEnd();
        }

        private void F_PlotEnd()
        {
            int plotId = V_CurrentPlotId;
            V_InPlot = false;
            V_AutoFightState = false;
            V_GuidingGetGod = false;
            V_BeingDead = false;
            m_Steps.Clear();
            m_StepIndex = -1;
            if (V_PlotCamera != null)
            {
                V_PlotCamera.F_CloseCamera();
            }
            PlotObjMgr.GetInstance().F_Clear();
            V_PlotConfig.F_Clear();
            V_PlotUI = null;
            UIManager.GetInstance().F_CloseWin(EM_WinType.PlotMainUI);
            BattleMgr.GetInstance().F_ClearPlot();

            ReqPlotFinishMessage msg = new ReqPlotFinishMessage();
            msg.movieId = plotId.ToString();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// Map loaded: the plot the map asked for (q_map_plot, kept in V_PlotConfig) or, on the first
        /// login, the first-login plot.
        /// </summary>
        private void OnMapAllLoadingFinish(params object[] args)
        {
            int plotId = V_PlotConfig.v_LoadPlotId;
            if (plotId <= 0 && BattleMgr.GetInstance().V_ShouldPlayFirstPlot)
            {
                BattleMgr.GetInstance().V_ShouldPlayFirstPlot = false;
                CGlobal cfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(FIRST_PLOT_GLOBAL_ID);
                plotId = cfg != null ? cfg.q_int_value : 0;
            }
            if (plotId > 0)
            {
                F_PlayPlot(plotId);
            }
        }

        private void OnResPlotPlay(Message msg)
        {
            ResPlotPlayMessage res = (ResPlotPlayMessage)msg;
            int plotId;
            if (int.TryParse(res.movieId, out plotId))
            {
                F_PlayPlot(plotId);
            }
            else
            {
                Debuger.LogError("剧情id错误: " + res.movieId);
            }
        }

        private void OnResDungeonPlot(Message msg)
        {
            F_PlayPlot(((ResDungeonPlotMessage)msg).plotId);
        }
    }
}
