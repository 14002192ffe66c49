/*
 * Keeps the client's task state. Four dictionaries keyed by model id hold the main, branch, trans
 * and guide tasks, and single DailyTaskModel objects hold the daily and the guild task, next to a
 * TaskCopyModel and the current TargetTask. The F_Add*, F_Set* and F_Finsh* methods merge or
 * remove entries, re-point the target through F_UpdateTargetTask, and then call Refresh with an
 * EM_TaskModel key so views redraw. Id lookups are routed by the numeric ranges in
 * F_GetTaskPayType, while NPC, monster and item queries scan the stores in a fixed order.
 * Config-backed values load lazily through DBMgr and are cached behind -1, null or empty-list
 * markers.
 */
using System;
using System.Collections.Generic;
using MU.Base.Task;
using MU.Task;
using MU.Data.Config;
using MU.Manager;
using MU.Define;
using MU.Data.Net;
using Core.Panel;
using MU.Scence.Plot;
using MU.Common;
using MU.Bag;
using MU.Guild;
using MU.UI;
using MU.UI.Task;

namespace MU.Scence.Battle.Model
{
    public class TaskModel : Core.MVC.Model
    {
        /// <summary>
        /// Deferred auto-fight request. F_GoToAutoFight sets it instead of starting combat while a
        /// dungeon or plot is active. In this class it is read and reset only through V_AutoFight.
        /// </summary>
        private bool m_bAutoFight = false;

        /// <summary>
        /// Main tasks keyed by V_ModelId. Entries are replaced by new objects on update, not
        /// mutated, and F_SortTask rebuilds the whole dictionary in level order.
        /// </summary>
        private Dictionary<int, MU.Base.Task.MainTaskModel> m_MainTaskModelList = new Dictionary<int, MU.Base.Task.MainTaskModel>();
        /// <summary>
        /// Branch tasks keyed by V_ModelId. Each entry also carries a V_LevelArea band that
        /// F_SortTaskColor and F_SortBranchColor keep in step with the player's level.
        /// </summary>
        private Dictionary<int, MU.Base.Task.MainTaskModel> m_BranchTaskModelList = new Dictionary<int, MU.Base.Task.MainTaskModel>();
        /// <summary>
        /// Trans tasks keyed by V_ModelId. F_GetFirstTransModelByIndex and F_GetFiveRingTaskModel
        /// search it by config fields rather than by key.
        /// </summary>
        private Dictionary<int, MU.Base.Task.MainTaskModel> m_TransTaskModelList = new Dictionary<int, MU.Base.Task.MainTaskModel>();
        /// <summary>
        /// Guide tasks keyed by V_ModelId. Ids in the festival-exchange range are also looked up
        /// here by F_HasTask, F_HasAcceptTask, F_TaskShowLead and F_DeliverTaskById.
        /// </summary>
        private Dictionary<int, MU.Base.Task.MainTaskModel> m_GuideTaskModelList = new Dictionary<int, MU.Base.Task.MainTaskModel>();
        /// <summary>
        /// The constructor flag false marks the daily model. F_SetDailyTaskInfo refuses any model
        /// whose V_bGuildTask is true, so the daily and guild slots cannot swap. The setters
        /// replace this reference, so a caller that kept an earlier V_DailyTaskModel still holds
        /// the old object.
        /// </summary>
        private DailyTaskModel m_DailyTaskModel = new DailyTaskModel(false);
        /// <summary>
        /// Guild counterpart of the daily model, built with true. F_SetGuildTaskInfo accepts only
        /// models flagged V_bGuildTask, and F_CleanGuildTaskInfo offers a fresh one to reset it.
        /// </summary>
        private DailyTaskModel m_GuildTaskModel = new DailyTaskModel(true);
        /// <summary>
        /// Task dungeon progress. It is updated only through F_SetCopyKillMonster and
        /// F_SetCopyEndTime, each of which raises its own refresh key.
        /// </summary>
        private TaskCopyModel m_TaskCopyModel = new TaskCopyModel();

        /// <summary>
        /// Task the player is currently targeting. Each F_Finsh* method clears it when the finished
        /// id matches, and F_UpdateTargetTask swaps in the newest model object after an update,
        /// because updates store new instances.
        /// </summary>
        private TargetTask m_CurTask = new TargetTask();
        /// <summary>
        /// This class only exposes this list through V_AcceptTaskList and empties it in F_Clear.
        /// </summary>
        private List<int> m_AcceptTaskList = new List<int>();
        /// <summary>
        /// Released in F_Release after F_Clear. F_Clear itself leaves it intact.
        /// </summary>
        private TaskRemind m_TaskRemind = new TaskRemind();

        /// <summary>
        /// Upper bound of the level-difference bands used by F_SortTaskColor. The value -1 means
        /// not yet loaded, and it also serves as the load test for the Mid and Down getters.
        /// </summary>
        private int m_TaskLevelAreaUp = -1;
        private int m_TaskLevelAreaMid = -1;
        private int m_TaskLevelAreaDown = -1;

        /// <summary>
        /// -1 until V_DailyTaskAutoLevel first reads global config entry 41.
        /// </summary>
        private int m_DailyTaskAutoLevel = -1;
        private bool m_bDailyTaskAutoRun = true;
        /// <summary>
        /// Only a holder for the last value computed by V_GuildTaskAutoLevel, which recomputes it
        /// on every read.
        /// </summary>
        private int m_GuildTaskAutoLevel = -1;
        private bool m_bGuildTaskAutoRun = true;
        /// <summary>
        /// -1 means no id is set. F_Clear resets both m_NewTaskId and m_NextTaskId to -1.
        /// </summary>
        private int m_NewTaskId = -1;
        private int m_NextTaskId = -1;
        /// <summary>
        /// Default delay of 2000 for the next task. It is only stored and exposed here, and F_Clear
        /// does not reset it.
        /// </summary>
        private uint m_NextTaskDelayTime = 2000;
        /// <summary>
        /// Window that F_ShowWin could not open at once, because the player was in a dungeon or on
        /// another map, parked for whatever later reads V_NextWinId.
        /// </summary>
        private EM_WinType m_NextWinId;
        private uint m_NextWinDelayTime = 1000;
        /// <summary>
        /// -1 until V_DailyCDCount loads global config entry 39.
        /// </summary>
        private int m_DailyCDCount = -1;
        /// <summary>
        /// Starts at 10 and is never loaded from config. The getter only restores 10 if something
        /// has made it negative.
        /// </summary>
        private int m_GuildCDCount = 10;

        //活动领取
        private int m_iPayNum = -1;

        //魔域次数
        private int m_iDemonNum = -1;

        //是否有日常任务
        private int m_iDaliyTaskNum = -1;

        //是否有战盟任务
        private int m_iGuildTaskNum = -1;

        //转职跑动
        private int m_iTransMaxDis = -1;
        /// <summary>
        /// -1 means unknown. F_UpdateGlobalValue requests pray info only while this is still -1, so
        /// any assigned value stops further requests.
        /// </summary>
        public int V_iPayNum
        {
            get { return m_iPayNum; }
            set { m_iPayNum = value; }
        }
        /// <summary>
        /// Rewritten by every F_UpdateGlobalValue call from the dungeon record. It becomes 0 when
        /// there is no record or the count is negative.
        /// </summary>
        public int V_iDemonNum
        {
            get { return m_iDemonNum; }
            set { m_iDemonNum = value; }
        }
        /// <summary>
        /// Read-only flags, 0 or 1, computed in F_UpdateGlobalValue. They stay -1 until that method
        /// first runs.
        /// </summary>
        public int V_iDaliyTaskNum { get { return m_iDaliyTaskNum; } }
        public int V_iGuildTaskNum { get { return m_iGuildTaskNum; } }
        public int V_TransMaxDis
        {
            // Loads global config entry 630 once and clamps it to at least 12. A missing entry or
            // a value of 8 gives 12, while 20 stays 20. Since the result is never below 12, the -1
            // check reloads only on the first read.
            get { 
                if(m_iTransMaxDis == -1)
                {
                    CGlobal tmpGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(630);
                    if(null == tmpGlobal || tmpGlobal.q_int_value < 12)
                    {
                        m_iTransMaxDis = 12;
                    }
                    else
                    {
                        m_iTransMaxDis = tmpGlobal.q_int_value;
                    }
                }

                return m_iTransMaxDis;
            }
        }
		/// <summary>
		/// Model id of the task showing the shoe guide, written by F_ShowShoeGuide. It is -1 when
		/// none is shown and briefly 0 while HideShoeGuide is being raised.
		/// </summary>
		private int m_iShowShoeGuideTaskId = -1;
        public int V_ShowShoeGuideTaskId{get{return m_iShowShoeGuideTaskId;} }
        /// <summary>
        /// Filled on first use by V_ShowShoeTaskList. An empty list is the marker for not loaded.
        /// </summary>
        List<int> m_ShowShoeTaskList = new List<int>();

        /// <summary>
        /// True only while task 20054 is held and unfinished. F_AddTask and F_DelTask maintain it,
        /// and F_ActiveItem reads it.
        /// </summary>
        private bool m_bHasItemTask = false;
        /// <summary>
        /// Null until V_ActiveItemList parses global config entry 49.
        /// </summary>
        private List<int> m_ActiveItemList;
        public List<int> V_ActiveItemList
        {
            get
            {
                // The entry's string value is split on ';' and each piece parsed with int.Parse,
                // so "5;7" yields [5, 7]. A non-numeric piece throws FormatException.
                if (m_ActiveItemList == null)
                {
                    m_ActiveItemList = new List<int>();
                    CGlobal tmpGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(49);
                    string[] tmpKeyVules = tmpGlobal.q_string_value.Split(';');
                    for (int i = 0; i < tmpKeyVules.Length; i++)
                    {
                        m_ActiveItemList.Add(int.Parse(tmpKeyVules[i]));
                    }
                }
                return m_ActiveItemList;
            }
        }
        public int V_TaskLevelAreaUp
        {
            get
            {
                // Parses global config entry 554, split on '_', and keeps it only when there are
                // exactly four parts. Part 0 is ignored and parts 1 to 3 become Down, Mid and Up,
                // so "0_-5_0_5" gives -5, 0 and 5. Any other part count sets all three to 0.
                if (m_TaskLevelAreaUp < 0)
                {
                    CGlobal tmpCGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(554);
                    string[] tmpArrValues = tmpCGlobal.q_string_value.Split('_');
                    if (tmpArrValues.Length == 4)
                    {
                        m_TaskLevelAreaDown = int.Parse(tmpArrValues[1]);
                        m_TaskLevelAreaMid = int.Parse(tmpArrValues[2]);
                        m_TaskLevelAreaUp = int.Parse(tmpArrValues[3]);
                    }
                    else
                    {
                        m_TaskLevelAreaUp = 0;
                        m_TaskLevelAreaMid = 0;
                        m_TaskLevelAreaDown = 0;
                    }
                }
                return m_TaskLevelAreaUp;
            }
        }
        public int V_TaskLevelAreaMid
        {
            get
            {
                // Uses the same load test on m_TaskLevelAreaUp, so whichever of the three getters
                // runs first fills all three fields.
                if (m_TaskLevelAreaUp < 0)
                {
                    CGlobal tmpCGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(554);
                    string[] tmpArrValues = tmpCGlobal.q_string_value.Split('_');
                    if (tmpArrValues.Length == 4)
                    {
                        m_TaskLevelAreaDown = int.Parse(tmpArrValues[1]);
                        m_TaskLevelAreaMid = int.Parse(tmpArrValues[2]);
                        m_TaskLevelAreaUp = int.Parse(tmpArrValues[3]);
                    }
                    else
                    {
                        m_TaskLevelAreaUp = 0;
                        m_TaskLevelAreaMid = 0;
                        m_TaskLevelAreaDown = 0;
                    }
                }
                return m_TaskLevelAreaMid;
            }
        }
        public int V_TaskLevelAreaDown
        {
            get
            {
                // Same lazy load as the other two band getters. Down is the lowest boundary, and
                // anything at or below it falls in band 3.
                if (m_TaskLevelAreaUp < 0)
                {
                    CGlobal tmpCGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(554);
                    string[] tmpArrValues = tmpCGlobal.q_string_value.Split('_');
                    if (tmpArrValues.Length == 4)
                    {
                        m_TaskLevelAreaDown = int.Parse(tmpArrValues[1]);
                        m_TaskLevelAreaMid = int.Parse(tmpArrValues[2]);
                        m_TaskLevelAreaUp = int.Parse(tmpArrValues[3]);
                    }
                    else
                    {
                        m_TaskLevelAreaUp = 0;
                        m_TaskLevelAreaMid = 0;
                        m_TaskLevelAreaDown = 0;
                    }
                }
                return m_TaskLevelAreaDown;
            }
        }

        public int V_DailyTaskAutoLevel
        {
            get
            {
                // Read once from global config entry 41. A negative configured value would be
                // re-read on every access because of the < 0 test.
                if (m_DailyTaskAutoLevel < 0)
                {
                    CGlobal tmpCGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(41);
                    m_DailyTaskAutoLevel = tmpCGlobal.q_int_value;
                }

                return m_DailyTaskAutoLevel;
            }
        }
        /// <summary>
        /// Plain flag, true by default. F_Clear does not reset it.
        /// </summary>
        public bool V_DailyTaskAutoRun
        {
            set
            {
                m_bDailyTaskAutoRun = value;
            }
            get
            {
                return m_bDailyTaskAutoRun;
            }
        }

        public int V_GuildTaskAutoLevel
        {
            get
            {
                // Computed on every read from the VIP model: 0 when F_IsAutoBannerTask is true,
                // otherwise 1000.
                if (BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_IsAutoBannerTask())
                {
                    m_GuildTaskAutoLevel = 0;
                }
                else
                {
                    m_GuildTaskAutoLevel = 1000;
                }
                return m_GuildTaskAutoLevel;
            }
        }
        /// <summary>
        /// Plain flag, true by default, kept apart from the daily one.
        /// </summary>
        public bool V_GuildTaskAutoRun
        {
            set
            {
                m_bGuildTaskAutoRun = value;
            }
            get
            {
                return m_bGuildTaskAutoRun;
            }
        }
        public bool V_AutoFight
        {
            set { m_bAutoFight = value; }
            get { return m_bAutoFight; }
        }
        /// <summary>
        /// Both V_NewTaskId and V_NextTaskId use -1 as the no-task value, which F_Clear restores.
        /// </summary>
        public int V_NewTaskId
        {
            set { m_NewTaskId = value; }
            get { return m_NewTaskId; }
        }
        public int V_NextTaskId
        {
            set { m_NextTaskId = value; }
            get { return m_NextTaskId; }
        }
        public uint V_NextTaskDelayTime
        {
            set { m_NextTaskDelayTime = value; }
            get { return m_NextTaskDelayTime; }
        }
        /// <summary>
        /// Set by F_ShowWin when a window must wait.
        /// </summary>
        public MU.Define.EM_WinType V_NextWinId
        {
            set { m_NextWinId = value; }
            get { return m_NextWinId; }
        }
        public uint V_NextWinDelayTime
        {
            set { m_NextWinDelayTime = value; }
            get { return m_NextWinDelayTime; }
        }
        public int V_DailyCDCount
        {
            get
            {
                // Lazily read from global config entry 39. A negative config value keeps the field
                // below zero, so the entry is re-read on each access.
                if (m_DailyCDCount < 0)
                {
                    CGlobal tmpCGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(39);
                    m_DailyCDCount = tmpCGlobal.q_int_value;
                }
                return m_DailyCDCount;
            }
        }
        public int V_GuildCDCount
        {
            get
            {
                // The field starts at 10, so this branch runs only if the field was made negative.
                if (m_GuildCDCount < 0)
                {
                    m_GuildCDCount = 10;
                }
                return m_GuildCDCount;
            }
        }
        /// <summary>
        /// Shared remind object. It lives across F_Clear and is released only by F_Release.
        /// </summary>
        public TaskRemind V_TaskRemind
        {
            get { return m_TaskRemind; }
        }
        /// <summary>
        /// 显示出来打造任务的ID列表
        /// </summary>
        public List<int> V_ShowShoeTaskList
        {
            get
            {
                //确定显示打造的任务
                if (m_ShowShoeTaskList.Count == 0)
                {
                    CGlobal tmpGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(63);
                    string[] tmpKeyVules = tmpGlobal.q_string_value.Split(';');
                    for (int i = 0; i < tmpKeyVules.Length; i++)
                    {
                        m_ShowShoeTaskList.Add(int.Parse(tmpKeyVules[i]));
                    }
                }
                return m_ShowShoeTaskList;
            }
        }

        /// <summary>
        /// These private label properties call Localization.Get on every read rather than caching,
        /// so each access performs a fresh lookup for its key.
        /// </summary>
        private string m_DuiHuaMuBiao { get { return Localization.Get("design_mission_DialogueTarget"); } }
        private string m_JiShaGuaiWu { get { return Localization.Get("design_mission_KillMonster"); } }
        private string m_CaiJiMuBiao { get { return Localization.Get("design_mission_CollectionTarget"); } }
        private string m_ChuanDiMuBiao { get { return Localization.Get("design_mission_PassTarget"); } }
        private string m_JuQing { get { return Localization.Get("design_mission_Plot"); } }
        private string m_ShouJiWuPin { get { return Localization.Get("design_mission_CollectItems"); } }
        private string m_WanChengFuBen { get { return Localization.Get("design_mission_CompleteCopy"); } }
        private string m_ChuanDaiZhuangBei { get { return Localization.Get("design_mission_WearEquipment"); } }
        private string m_QiangHuaZhuangBei { get { return Localization.Get("design_mission_StrengthenEquipment"); } }
        private string m_ShiYongWuPin { get { return Localization.Get("design_mission_UseThing"); } }
        private string m_WanCheng { get { return Localization.Get("design_mission_Complete"); } }
        private string m_WeiWanCheng { get { return Localization.Get("design_mission_NotFinish"); } }
        private string m_RiChangRenWu { get { return Localization.Get("design_mission_DailyTask"); } }
        private string m_Huan { get { return Localization.Get("design_mission_Ring"); } }
        private string m_KeJiaoFu { get { return Localization.Get("design_mission_referable"); } }
        private string m_JingXingZhong { get { return Localization.Get("design_mission_ongoing"); } }
        private string m_HouZiDongTuiChu { get { return Localization.Get("design_Guild_AutomaticallyExitLater"); } }
        private string m_ZhuXian { get { return Localization.Get("design_mission_mainline"); } }
        private string m_ZhiXian { get { return Localization.Get("design_mission_feeder"); } }
        private string m_ZhuanZhi { get { return Localization.Get("design_mission_rotation"); } }
        private string m_YinCang { get { return Localization.Get("design_mission_hide"); } }
        private string m_RiChang { get { return Localization.Get("design_mission_usual"); } }
        private string m_ZhanMeng { get { return Localization.Get("design_mission_union"); } }

        /// <summary>
        /// Returns the current daily object. F_SetDailyTaskInfo may later replace it, so callers
        /// should not hold it across updates.
        /// </summary>
        public DailyTaskModel V_DailyTaskModel
        {
            get { return m_DailyTaskModel; }
        }
        public DailyTaskModel V_GuildTaskModel
        {
            get { return m_GuildTaskModel; }
        }
        public TaskCopyModel V_TaskCopyModel { get { return m_TaskCopyModel; } }
        /// <summary>
        /// The finish and update methods act on whatever object is stored here, so assigning a new
        /// TargetTask changes what they clear and refresh.
        /// </summary>
        public TargetTask V_CurTask
        {
            get { return m_CurTask; }
            set { m_CurTask = value; }
        }
        /// <summary>
        /// The setter replaces the list object itself. F_Clear then empties whichever list is
        /// current.
        /// </summary>
        public List<int> V_AcceptTaskList
        {
            get { return m_AcceptTaskList; }
            set { m_AcceptTaskList = value; }
        }

        /// <summary>
        /// 增加主线任务
        /// </summary>
        public void F_AddMainTask(MU.Base.Task.MainTaskModel pNewTask)
        {
            // Tagging the pay type first lets later queries such as F_CanShowMonsterTips rank this
            // task against others.
            pNewTask.V_TaskPayType = EM_TaskPayType.MainTask;

            if (m_MainTaskModelList.ContainsKey(pNewTask.V_ModelId))
            {
                // F_bChange compares the stored task with the incoming one. When it reports no
                // change, the method returns before touching the target or raising any refresh.
                if (m_MainTaskModelList[pNewTask.V_ModelId].F_bChange(pNewTask))
                {
                    // If the guide on the old entry was not yet hit, the new task recomputes its
                    // own guide flag. Otherwise the old TaskGuideModel object is carried over, so
                    // a hit guide stays hit across updates.
                    if (!m_MainTaskModelList[pNewTask.V_ModelId].V_TaskGuideModel.v_bGuideHit)
                    {
                        pNewTask.V_TaskGuideModel.v_bGuide = pNewTask.F_GetGuide();
                    }
                    else
                    {
                        pNewTask.V_TaskGuideModel = m_MainTaskModelList[pNewTask.V_ModelId].V_TaskGuideModel;
                    }
                    m_MainTaskModelList[pNewTask.V_ModelId] = pNewTask;
                }
                else
                {
                    return;
                }
            }
            else
            {
                // A task seen for the first time always gets its guide flag from F_GetGuide before
                // it is stored.
                pNewTask.V_TaskGuideModel.v_bGuide = pNewTask.F_GetGuide();
                m_MainTaskModelList.Add(pNewTask.V_ModelId, pNewTask);
            }
            // Runs after the dictionary holds the new object, so a matching current target is
            // pointed at the latest instance before views are told to redraw.
            F_UpdateTargetTask(pNewTask.V_ModelId);
            Refresh(EM_TaskModel.ResMainTaskChangeMessage);
        }
        /// <summary>
        /// Removes the main task, raises ResTaskFinsh with its id, and then clears the current
        /// target if it was this task. Listeners therefore run while the target is still set. An
        /// unknown id only logs an error.
        /// </summary>
        public void F_FinshMainTask(int pTaskModelId)
        {
            if (m_MainTaskModelList.ContainsKey(pTaskModelId))
            {
                m_MainTaskModelList.Remove(pTaskModelId);
                Refresh(EM_TaskModel.ResTaskFinsh, pTaskModelId);
                if (m_CurTask.V_TaskId == pTaskModelId)
                {
                    m_CurTask.F_Clear();
                }
            }
            else
            {
                Debuger.LogError("完成了一个不存在的主线任务，id为" + pTaskModelId);
            }
        }
        /// <summary>
        /// Returns null when the id is not stored. Callers such as F_HasTask check for that.
        /// </summary>
        public MU.Base.Task.MainTaskModel F_GetMainModelById(int pModelId)
        {
            if (m_MainTaskModelList.ContainsKey(pModelId))
            {
                return m_MainTaskModelList[pModelId];
            }
            return null;
        }
        public MU.Base.Task.MainTaskModel F_GetMainModelByIndex(int pIndex)
        {
            // Copies the keys on every call and indexes the copy, so the result follows the
            // dictionary's enumeration order. Any index outside 0 to Count-1 returns null.
            List<int> tmpIdList = new List<int>(m_MainTaskModelList.Keys);
            if (pIndex >= 0 && pIndex < tmpIdList.Count)
            {
                return m_MainTaskModelList[tmpIdList[pIndex]];
            }
            return null;
        }
        /// <summary>
        /// True when at least one main task is stored, whatever its accept state.
        /// </summary>
        public bool F_IsHasMainTask()
        {
            if (m_MainTaskModelList.Count > 0)
            {
                return true;
            }
            return false;
        }
        public int F_GetMainTaskNum()
        {
            return m_MainTaskModelList.Count;
        }
        /// <summary>
        /// 增加支线任务
        /// </summary>
        public void F_AddBranchTask(MU.Base.Task.MainTaskModel pNewTask)
        {
            // Same merge as F_AddMainTask, with two additions. F_SortTaskColor sets the task's
            // V_LevelArea band before storing, and an accepted task that can be accepted is passed
            // to F_AddTask for its item side effects.
            pNewTask.V_TaskPayType = EM_TaskPayType.BranchTask;
            F_SortTaskColor(pNewTask);

            if (m_BranchTaskModelList.ContainsKey(pNewTask.V_ModelId))
            {
                if (m_BranchTaskModelList[pNewTask.V_ModelId].F_bChange(pNewTask))
                {
                    if (!m_BranchTaskModelList[pNewTask.V_ModelId].V_TaskGuideModel.v_bGuideHit)
                    {
                        pNewTask.V_TaskGuideModel.v_bGuide = pNewTask.F_GetGuide();
                    }
                    else
                    {
                        pNewTask.V_TaskGuideModel = m_BranchTaskModelList[pNewTask.V_ModelId].V_TaskGuideModel;
                    }
                    m_BranchTaskModelList[pNewTask.V_ModelId] = pNewTask;
                }
                else
                {
                    return;
                }
            }
            else
            {
                pNewTask.V_TaskGuideModel.v_bGuide = pNewTask.F_GetGuide();
                m_BranchTaskModelList.Add(pNewTask.V_ModelId, pNewTask);
            }
            // F_AddTask acts only on model 20054, so for every other branch task this call changes
            // nothing.
            if (pNewTask.V_bCanAccept && pNewTask.V_bAccept)
            {
                F_AddTask(pNewTask);
            }
            F_UpdateTargetTask(pNewTask.V_ModelId);
            Refresh(EM_TaskModel.ResMainTaskChangeMessage);
        }
        public void F_FinshBranchTask(int pTaskModelId)
        {
            if (m_BranchTaskModelList.ContainsKey(pTaskModelId))
            {
                // F_DelTask runs while the entry still exists, so item state tied to task 20054 is
                // switched off before removal.
                F_DelTask(m_BranchTaskModelList[pTaskModelId]);
                m_BranchTaskModelList.Remove(pTaskModelId);
                Refresh(EM_TaskModel.ResTaskFinsh, pTaskModelId);
                if (m_CurTask.V_TaskId == pTaskModelId)
                {
                    m_CurTask.F_Clear();
                }
            }
            else
            {
                // An unknown id only logs. Neither the refresh nor the target check happens.
                Debuger.LogError("完成了一个不存在的支线任务，id为" + pTaskModelId);
            }
        }
        public MU.Base.Task.MainTaskModel F_GetBranchModelById(int pModelId)
        {
            if (m_BranchTaskModelList.ContainsKey(pModelId))
            {
                return m_BranchTaskModelList[pModelId];
            }
            return null;
        }
        public MU.Base.Task.MainTaskModel F_GetBranchModelByIndex(int pIndex)
        {
            List<int> tmpIdList = new List<int>(m_BranchTaskModelList.Keys);
            if (pIndex >= 0 && pIndex < tmpIdList.Count)
            {
                return m_BranchTaskModelList[tmpIdList[pIndex]];
            }
            return null;
        }
        public bool F_IsHasBranchTask()
        {
            if (m_BranchTaskModelList.Count > 0)
            {
                return true;
            }
            return false;
        }
        public int F_GetBranchTaskNum()
        {
            return m_BranchTaskModelList.Count;
        }
        /// <summary>
        /// 增加转职任务
        /// </summary>
        public void F_AddTransTask(MU.Base.Task.MainTaskModel pNewTask)
        {
            // Same merge as the main list, except that a trans task seen for the first time is
            // stored with whatever v_bGuide it arrived with. F_GetGuide is not called for it.
            pNewTask.V_TaskPayType = EM_TaskPayType.TransTask;

            if (m_TransTaskModelList.ContainsKey(pNewTask.V_ModelId))
            {
                if (m_TransTaskModelList[pNewTask.V_ModelId].F_bChange(pNewTask))
                {
                    if (!m_TransTaskModelList[pNewTask.V_ModelId].V_TaskGuideModel.v_bGuideHit)
                    {
                        pNewTask.V_TaskGuideModel.v_bGuide = pNewTask.F_GetGuide();
                    }
                    else
                    {
                        pNewTask.V_TaskGuideModel = m_TransTaskModelList[pNewTask.V_ModelId].V_TaskGuideModel;
                    }
                    m_TransTaskModelList[pNewTask.V_ModelId] = pNewTask;
                }
                else
                {
                    return;
                }
            }
            else
            {
                m_TransTaskModelList.Add(pNewTask.V_ModelId, pNewTask);
            }
            F_UpdateTargetTask(pNewTask.V_ModelId);
            Refresh(EM_TaskModel.ResMainTaskChangeMessage);
        }
        public void F_FinshTransTask(int pTaskModelId)
        {
            if (m_TransTaskModelList.ContainsKey(pTaskModelId))
            {
                m_TransTaskModelList.Remove(pTaskModelId);
                Refresh(EM_TaskModel.ResTaskFinsh, pTaskModelId);
                if (m_CurTask.V_TaskId == pTaskModelId)
                {
                    m_CurTask.F_Clear();
                }
            }
            else
            {
                Debuger.LogError("完成了一个不存在的转职任务，id为" + pTaskModelId);
            }
        }
        public MU.Base.Task.MainTaskModel F_GetTransModelById(int pModelId)
        {
            if (m_TransTaskModelList.ContainsKey(pModelId))
            {
                return m_TransTaskModelList[pModelId];
            }
            return null;
        }
        public MU.Base.Task.MainTaskModel F_GetTransModelByIndex(int pIndex)
        {
            List<int> tmpIdList = new List<int>(m_TransTaskModelList.Keys);
            if (pIndex >= 0 && pIndex < tmpIdList.Count)
            {
                return m_TransTaskModelList[tmpIdList[pIndex]];
            }
            return null;
        }

        public MU.Base.Task.MainTaskModel F_GetFirstTransModelByIndex(int promotion)
        {
            List<MU.Base.Task.MainTaskModel> tmpList = new List<MU.Base.Task.MainTaskModel>(m_TransTaskModelList.Values);
            // Copies the values and returns the first trans task whose config q_param, converted
            // with Convert.ToInt32, equals promotion. It returns null when none matches.
            return tmpList.Find(t => Convert.ToInt32(t.V_TaskConfig.q_param) == promotion);
        }



        /// <summary>
        /// Counts stored trans tasks regardless of their state.
        /// </summary>
        public bool F_IsHasTransTask()
        {
            if (m_TransTaskModelList.Count > 0)
            {
                return true;
            }
            return false;
        }
        public int F_GetTransTaskNum()
        {
            return m_TransTaskModelList.Count;
        }
        /// <summary>
        /// 增加引导任务
        /// </summary>
        public void F_AddGuideTask(MU.Base.Task.MainTaskModel pNewTask)
        {
            // The guide merge differs from the others. When the stored entry's guide was already
            // hit, the F_bChange test is skipped and the entry is replaced outright by the new
            // task with its own guide model. Only an unhit entry must pass F_bChange.
            pNewTask.V_TaskPayType = EM_TaskPayType.GuideTask;

            if (m_GuideTaskModelList.ContainsKey(pNewTask.V_ModelId))
            {
                if (!m_GuideTaskModelList[pNewTask.V_ModelId].V_TaskGuideModel.v_bGuideHit)
                {
                    if (m_GuideTaskModelList[pNewTask.V_ModelId].F_bChange(pNewTask))
                    {
                        if (!m_GuideTaskModelList[pNewTask.V_ModelId].V_TaskGuideModel.v_bGuideHit)
                        {
                            pNewTask.V_TaskGuideModel.v_bGuide = pNewTask.F_GetGuide();
                        }
                        else
                        {
                            pNewTask.V_TaskGuideModel = m_GuideTaskModelList[pNewTask.V_ModelId].V_TaskGuideModel;
                        }
                        // On the change path, v_bGuide is recomputed from F_GetGuide after the
                        // guide model is chosen, whichever model ended up attached.
                        pNewTask.V_TaskGuideModel.v_bGuide = pNewTask.F_GetGuide();
                    }
                    else
                    {
                        return;
                    }
                }
                // Reached both by the hit path and by a changed unhit entry, so both store the new
                // object.
                m_GuideTaskModelList[pNewTask.V_ModelId] = pNewTask;
            }
            else
            {
                pNewTask.V_TaskGuideModel.v_bGuide = pNewTask.F_GetGuide();
                m_GuideTaskModelList.Add(pNewTask.V_ModelId, pNewTask);
            }
            F_UpdateTargetTask(pNewTask.V_ModelId);
            Refresh(EM_TaskModel.ResMainTaskChangeMessage);
        }
        /// <summary>
        /// Same removal sequence as the other kinds: refresh first, then the target check.
        /// </summary>
        public void F_FinshGuideTask(int pTaskModelId)
        {
            if (m_GuideTaskModelList.ContainsKey(pTaskModelId))
            {
                m_GuideTaskModelList.Remove(pTaskModelId);
                Refresh(EM_TaskModel.ResTaskFinsh, pTaskModelId);
                if (m_CurTask.V_TaskId == pTaskModelId)
                {
                    m_CurTask.F_Clear();
                }
            }
            else
            {
                Debuger.LogError("完成了一个不存在的引导任务，id为" + pTaskModelId);
            }
        }
        public MU.Base.Task.MainTaskModel F_GetGuideModelById(int pModelId)
        {
            if (m_GuideTaskModelList.ContainsKey(pModelId))
            {
                return m_GuideTaskModelList[pModelId];
            }
            return null;
        }
        public MU.Base.Task.MainTaskModel F_GetGuideModelByIndex(int pIndex)
        {
            List<int> tmpIdList = new List<int>(m_GuideTaskModelList.Keys);
            if (pIndex >= 0 && pIndex < tmpIdList.Count)
            {
                return m_GuideTaskModelList[tmpIdList[pIndex]];
            }
            return null;
        }
        public bool F_IsHasGuideTask()
        {
            if (m_GuideTaskModelList.Count > 0)
            {
                return true;
            }
            return false;
        }
        public int F_GetGuideTaskNum()
        {
            return m_GuideTaskModelList.Count;
        }
        /// <summary>
        /// 增加日常任务
        /// </summary>
        public void F_SetDailyTaskInfo(DailyTaskModel pNewInfo, bool bOver = false)
        {
            // A null model is ignored and a guild-flagged one is rejected with a log. Otherwise
            // the model replaces the stored one when F_bChange reports a difference, or
            // unconditionally when bOver is true.
            if (pNewInfo != null)
            {
                if (!pNewInfo.V_bGuildTask)
                {
                    if (m_DailyTaskModel.F_bChange(pNewInfo) || bOver)
                    {
                        m_DailyTaskModel = pNewInfo;
                        F_UpdateTargetTask(pNewInfo.V_ModelId);
                        Refresh(EM_TaskModel.ResDailyTaskChangeMessage);
                    }
                }
                else
                {
                    Debuger.LogError("日常任务初始化传入战盟任务中");
                }
            }
        }
        /// <summary>
        /// Updates the cooldown count in place on the current object and raises the daily clear-CD
        /// key rather than the general change key.
        /// </summary>
        public void F_SetDailyCDNum(int pCDNum)
        {
            if (m_DailyTaskModel != null)
            {
                m_DailyTaskModel.F_SetCDNum(pCDNum);
                Refresh(EM_TaskModel.ResDailyClearCdMessage);
            }
        }
        /// <summary>
        /// Mutates the current daily model in place, so no F_bChange comparison is involved.
        /// </summary>
        public void F_SetDailyHasExtraReward(bool pValue)
        {
            if (m_DailyTaskModel != null)
            {
                m_DailyTaskModel.F_SetExtraReward(pValue);
                Refresh(EM_TaskModel.ResDailyTaskChangeMessage);
            }
        }
        /// <summary>
        /// 增加战盟任务
        /// </summary>
        public void F_SetGuildTaskInfo(DailyTaskModel pNewInfo, bool bOver = false)
        {
            // Mirror of F_SetDailyTaskInfo for the guild slot. It reads V_bGuildTask directly, so
            // it needs a non-null model.
            if (pNewInfo.V_bGuildTask)
            {
                if (m_GuildTaskModel.F_bChange(pNewInfo) || bOver)
                {
                    m_GuildTaskModel = pNewInfo;
                    F_UpdateTargetTask(pNewInfo.V_ModelId);
                    Refresh(EM_TaskModel.ResGuildTaskChangeMessage);
                }
            }
            else
            {
                Debuger.LogError("战盟任务初始化传入日常任务中");
            }
        }
        /// <summary>
        /// Updates the guild cooldown in place and raises ResGuildClearCdMessage.
        /// </summary>
        public void F_SetGuildCDNum(int pCDNum)
        {
            if (m_GuildTaskModel != null)
            {
                m_GuildTaskModel.F_SetCDNum(pCDNum);
                Refresh(EM_TaskModel.ResGuildClearCdMessage);
            }
        }
        public void F_SetGuildHasExtraReward(bool pValue)
        {
            if (m_GuildTaskModel != null)
            {
                m_GuildTaskModel.F_SetExtraReward(pValue);
                Refresh(EM_TaskModel.ResGuildTaskChangeMessage);
            }
        }
        /// <summary>
        /// Clears the target first if it points at the guild task. It then offers a fresh guild
        /// model without bOver, so the stored one is replaced only if F_bChange sees a difference.
        /// </summary>
        public void F_CleanGuildTaskInfo()
        {
            if (V_CurTask.m_TaskPayType == EM_TaskPayType.GuildTask)
            {
                V_CurTask.F_Clear();
            }
            // The constructor flag true is required, because F_SetGuildTaskInfo rejects models not
            // flagged as guild tasks.
            DailyTaskModel tmpGuildTask = new DailyTaskModel(true);
            F_SetGuildTaskInfo(tmpGuildTask);
        }
        /// <summary>
        /// 更新任务副本状态
        /// </summary>
        public void F_SetCopyKillMonster(int pKillNum, int pNeedKillNum)
        {
            // Forwards both counts to the copy model and raises ResCopyKillNumChange for the view.
            m_TaskCopyModel.F_ChangeKillNum(pKillNum, pNeedKillNum);
            Refresh(EM_TaskModel.ResCopyKillNumChange);
        }
        /// <summary>
        /// Stores the end time on the copy model and raises ResCopyEndTime.
        /// </summary>
        public void F_SetCopyEndTime(int pEndTime)
        {
            m_TaskCopyModel.F_ChangeEndTime(pEndTime);
            Refresh(EM_TaskModel.ResCopyEndTime);
        }
        /// <summary>
        /// 0 无任务 1进行中 2完成 3待开放
        /// </summary>
        /// <returns></returns>
        public int F_GetDailyTaskState()
        {
            // 有新手任务先展示新手任务
            if (!F_HasTask(70000))
            {
                //是否开放
                if (m_DailyTaskModel.V_bOpen)
                {
                    // 完成且时间未到且今天的额外奖励未领取
                    if (m_DailyTaskModel.V_bOver && !m_DailyTaskModel.V_OpenCD && !m_DailyTaskModel.V_HasExtraReward)
                    {
                        // State 2 needs all three together: the daily task is over, its open CD is
                        // not running, and no extra reward is pending.
                        return 2;
                    }
                    // 未完成或者次数已刷新 CD未到
                    else if (m_DailyTaskModel.V_OpenCD || m_DailyTaskModel.V_HasExtraReward)
                    {
                        // Both remaining branches return 1, so any open daily task not in state 2
                        // counts as in progress.
                        return 1;
                    }
                    //未完成且有次数
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    // State 3 applies whenever the daily model reports V_bOpen as false.
                    return 3;
                }
            }
            // Reached only when F_HasTask(70000) is true. F_RunActiveDailyTask runs task 70000 in
            // this same case.
            return 0;
        }
        /// <summary>
        /// npc现在有哪些任务
        /// </summary>
        /// <param name="iNpcId"></param>
        /// <returns></returns>
        public List<MainTaskModel> F_GetNpcTask(int iNpcId)
        {
            // Scans main, branch, trans and guide tasks, in that order, for those currently
            // pointed at this NPC. The daily and guild tasks are handled by F_GetNpcDailyTask and
            // F_GetNpcGuildTask.
            List<MainTaskModel> tmpList = new List<MainTaskModel>();
            List<int> tmpModelids = new List<int>(m_MainTaskModelList.Keys);
            for (int i = 0; i < tmpModelids.Count; i++)
            {
                if (m_MainTaskModelList[tmpModelids[i]].V_CurNpcId == iNpcId)
                {
                    //任务未接受 || 任务已完成 || 任务类型为对白 || (副本任务完成) || (采集)
                    if (m_MainTaskModelList[tmpModelids[i]].V_bAccept)
                    {
                        if (m_MainTaskModelList[tmpModelids[i]].V_FinshAction
                            || m_MainTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Dialogue
                            || m_MainTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Copy && m_MainTaskModelList[tmpModelids[i]].V_FinshAction
                            || m_MainTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Collect
                            || m_MainTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.CopyLevel && m_MainTaskModelList[tmpModelids[i]].V_FinshAction)
                        {
                            tmpList.Add(m_MainTaskModelList[tmpModelids[i]]);
                        }
                    }
                    else
                    {
                        tmpList.Add(m_MainTaskModelList[tmpModelids[i]]);
                    }
                }
            }

            // Branch pass with the same inclusion rule as the main pass.
            tmpModelids = new List<int>(m_BranchTaskModelList.Keys);
            for (int i = 0; i < tmpModelids.Count; i++)
            {
                if (m_BranchTaskModelList[tmpModelids[i]].V_CurNpcId == iNpcId)
                {
                    if (m_BranchTaskModelList[tmpModelids[i]].V_bAccept)
                    {
                        if (m_BranchTaskModelList[tmpModelids[i]].V_FinshAction
                            || m_BranchTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Dialogue
                            || m_BranchTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Copy && m_BranchTaskModelList[tmpModelids[i]].V_FinshAction
                            || m_BranchTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Collect
                            || m_BranchTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.CopyLevel && m_BranchTaskModelList[tmpModelids[i]].V_FinshAction)
                        {
                            tmpList.Add(m_BranchTaskModelList[tmpModelids[i]]);
                        }
                    }
                    else
                    {
                        tmpList.Add(m_BranchTaskModelList[tmpModelids[i]]);
                    }
                }
            }

            // Trans pass with the same rule.
            tmpModelids = new List<int>(m_TransTaskModelList.Keys);
            for (int i = 0; i < tmpModelids.Count; i++)
            {
                if (m_TransTaskModelList[tmpModelids[i]].V_CurNpcId == iNpcId)
                {
                    if (m_TransTaskModelList[tmpModelids[i]].V_bAccept)
                    {
                        if (m_TransTaskModelList[tmpModelids[i]].V_FinshAction
                            || m_TransTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Dialogue
                            || m_TransTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Copy && m_TransTaskModelList[tmpModelids[i]].V_FinshAction
                            || m_TransTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Collect
                            || m_TransTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.CopyLevel && m_TransTaskModelList[tmpModelids[i]].V_FinshAction)
                        {
                            tmpList.Add(m_TransTaskModelList[tmpModelids[i]]);
                        }
                    }
                    else
                    {
                        tmpList.Add(m_TransTaskModelList[tmpModelids[i]]);
                    }
                }
            }

            // Guide pass with the same rule. The result is ordered main, branch, trans, guide.
            tmpModelids = new List<int>(m_GuideTaskModelList.Keys);
            for (int i = 0; i < tmpModelids.Count; i++)
            {
                if (m_GuideTaskModelList[tmpModelids[i]].V_CurNpcId == iNpcId)
                {
                    if (m_GuideTaskModelList[tmpModelids[i]].V_bAccept)
                    {
                        if (m_GuideTaskModelList[tmpModelids[i]].V_FinshAction
                            || m_GuideTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Dialogue
                            || m_GuideTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Copy && m_GuideTaskModelList[tmpModelids[i]].V_FinshAction
                            || m_GuideTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Collect
                            || m_GuideTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.CopyLevel && m_GuideTaskModelList[tmpModelids[i]].V_FinshAction)
                        {
                            tmpList.Add(m_GuideTaskModelList[tmpModelids[i]]);
                        }
                    }
                    else
                    {
                        tmpList.Add(m_GuideTaskModelList[tmpModelids[i]]);
                    }
                }
            }

            return tmpList;
        }
        /// <summary>
        /// Collect-type daily tasks match by NPC type: the task NPC's q_type must equal pc.q_type.
        /// Other types must match pc.q_id exactly. Both require the task not over, no pending extra
        /// reward and a zero cooldown.
        /// </summary>
        public DailyTaskModel F_GetNpcDailyTask(MU.Data.Config.CNpc pc)
        {
            if (m_DailyTaskModel.V_TaskType == EM_DailyTaskType.Collect)
            {
                if (m_DailyTaskModel.V_TaskNpc != null && !m_DailyTaskModel.V_bOver && !m_DailyTaskModel.V_HasExtraReward && m_DailyTaskModel.V_CD == 0 && m_DailyTaskModel.V_TaskNpc.q_type == pc.q_type)
                {
                    return m_DailyTaskModel;
                }
            }
            else if (m_DailyTaskModel.V_NpcId == pc.q_id && !m_DailyTaskModel.V_bOver && !m_DailyTaskModel.V_HasExtraReward && m_DailyTaskModel.V_CD == 0)
            {
                // Apart from finished actions, only Dialogue, SmallCopy and BossCopy daily tasks
                // are offered to an NPC while still running.
                if (m_DailyTaskModel.V_FinshAction
            || m_DailyTaskModel.V_TaskType == EM_DailyTaskType.Dialogue
                    || m_DailyTaskModel.V_TaskType == EM_DailyTaskType.SmallCopy
            || m_DailyTaskModel.V_TaskType == EM_DailyTaskType.BossCopy)
                {
                    return m_DailyTaskModel;
                }
            }
            return null;
        }
        /// <summary>
        /// Same matching rules as F_GetNpcDailyTask, applied to the guild model.
        /// </summary>
        public DailyTaskModel F_GetNpcGuildTask(MU.Data.Config.CNpc pc)
        {
            if (m_GuildTaskModel.V_TaskType == EM_DailyTaskType.Collect)
            {
                if (m_GuildTaskModel.V_TaskNpc != null && !m_GuildTaskModel.V_bOver && !m_GuildTaskModel.V_HasExtraReward && m_GuildTaskModel.V_CD == 0 && m_GuildTaskModel.V_TaskNpc.q_type == pc.q_type)
                {
                    return m_GuildTaskModel;
                }
            }
            else if (m_GuildTaskModel.V_NpcId == pc.q_id && !m_GuildTaskModel.V_bOver && !m_GuildTaskModel.V_HasExtraReward && m_GuildTaskModel.V_CD == 0)
            {
                if (m_GuildTaskModel.V_FinshAction
            || m_GuildTaskModel.V_TaskType == EM_DailyTaskType.Dialogue
                    || m_GuildTaskModel.V_TaskType == EM_DailyTaskType.SmallCopy
            || m_GuildTaskModel.V_TaskType == EM_DailyTaskType.BossCopy)
                {
                    return m_GuildTaskModel;
                }
            }
            return null;
        }
        /// <summary>
        /// Collects three flags over every store and resolves them by priority Finish, then Accept,
        /// then Running, else None. For example, an NPC with one unaccepted branch task and one
        /// accepted main task whose finish action is done reports Finish.
        /// </summary>
        public EM_NpcTaskState F_NpcTaskState(int iNpcId)
        {
            EM_NpcTaskState state = EM_NpcTaskState.None;
            bool bAccrpt = false;
            bool bRunning = false;
            bool bFinish = false;

            List<int> tmpModelids = new List<int>(m_MainTaskModelList.Keys);
            for (int i = 0; i < tmpModelids.Count; i++)
            {
                if (m_MainTaskModelList[tmpModelids[i]].V_CurNpcId == iNpcId)
                {
                    // Unaccepted sets the accept flag. Finished or Dialogue-type tasks set the
                    // finish flag. Any other accepted task counts as running.
                    if (!m_MainTaskModelList[tmpModelids[i]].V_bAccept)
                    {
                        bAccrpt = true;
                    }
                    else if (m_MainTaskModelList[tmpModelids[i]].V_FinshAction
                        || m_MainTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Dialogue)
                    {
                        bFinish = true;
                    }
                    else if (!m_MainTaskModelList[tmpModelids[i]].V_FinshAction)
                    {
                        bRunning = true;
                    }
                }
            }

            tmpModelids = new List<int>(m_BranchTaskModelList.Keys);
            for (int i = 0; i < tmpModelids.Count; i++)
            {
                if (m_BranchTaskModelList[tmpModelids[i]].V_CurNpcId == iNpcId)
                {
                    if (!m_BranchTaskModelList[tmpModelids[i]].V_bAccept)
                    {
                        bAccrpt = true;
                    }
                    else if (m_BranchTaskModelList[tmpModelids[i]].V_FinshAction
                        || m_BranchTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Dialogue)
                    {
                        bFinish = true;
                    }
                    else
                    {
                        bRunning = true;
                    }
                }
            }

            tmpModelids = new List<int>(m_TransTaskModelList.Keys);
            for (int i = 0; i < tmpModelids.Count; i++)
            {
                if (m_TransTaskModelList[tmpModelids[i]].V_CurNpcId == iNpcId)
                {
                    if (!m_TransTaskModelList[tmpModelids[i]].V_bAccept)
                    {
                        bAccrpt = true;
                    }
                    else if (m_TransTaskModelList[tmpModelids[i]].V_FinshAction
                        || m_TransTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Dialogue)
                    {
                        bFinish = true;
                    }
                    else
                    {
                        bRunning = true;
                    }
                }
            }

            tmpModelids = new List<int>(m_GuideTaskModelList.Keys);
            for (int i = 0; i < tmpModelids.Count; i++)
            {
                if (m_GuideTaskModelList[tmpModelids[i]].V_CurNpcId == iNpcId)
                {
                    if (!m_GuideTaskModelList[tmpModelids[i]].V_bAccept)
                    {
                        bAccrpt = true;
                    }
                    else if (m_GuideTaskModelList[tmpModelids[i]].V_FinshAction
                        || m_GuideTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Dialogue)
                    {
                        bFinish = true;
                    }
                    else
                    {
                        bRunning = true;
                    }
                }
            }

            // Daily counts only when it targets this NPC, has no pending extra reward and is not
            // Collect type. Unlike F_GetNpcDailyTask, V_bOver and V_CD are not checked here.
            if (m_DailyTaskModel.V_NpcId == iNpcId && !m_DailyTaskModel.V_HasExtraReward && m_DailyTaskModel.V_TaskType != EM_DailyTaskType.Collect)
            {
                if (m_DailyTaskModel.V_FinshAction
                    || m_DailyTaskModel.V_TaskType == EM_DailyTaskType.Dialogue)
                {
                    bFinish = true;
                }
                else
                {
                    bRunning = true;
                }
            }

            // Same rule for the guild model.
            if (m_GuildTaskModel.V_NpcId == iNpcId && !m_GuildTaskModel.V_HasExtraReward && m_GuildTaskModel.V_TaskType != EM_DailyTaskType.Collect)
            {
                if (m_GuildTaskModel.V_FinshAction
                    || m_GuildTaskModel.V_TaskType == EM_DailyTaskType.Dialogue)
                {
                    bFinish = true;
                }
                else
                {
                    bRunning = true;
                }
            }


            // Finish outranks Accept, which outranks Running. With no flag set the state stays
            // None.
            if (bFinish)
            {
                state = EM_NpcTaskState.Finish;
            }
            else if (bAccrpt)
            {
                state = EM_NpcTaskState.Accept;
            }
            else if (bRunning)
            {
                state = EM_NpcTaskState.Runing;
            }

            return state;
        }

        /// <summary>
        /// 这个怪物对应任务
        /// </summary>
        /// <param name="iMonsterId"></param>
        /// <returns></returns>
        public List<MainTaskModel> F_GetMonsterTask(int iMonsterId)
        {
            // Only accepted tasks that can be accepted, from main, branch and trans, are checked.
            // Guide tasks are not scanned. A task qualifies when F_GetNeedKillMonster returns a
            // target whose m_iMondelId equals the monster id.
            List<MainTaskModel> tmpList = new List<MainTaskModel>();
            List<int> tmpModelids = new List<int>(m_MainTaskModelList.Keys);
            for (int i = 0; i < tmpModelids.Count; i++)
            {
                if (m_MainTaskModelList[tmpModelids[i]].V_bCanAccept && m_MainTaskModelList[tmpModelids[i]].V_bAccept)
                {
                    KillMonsterModel tmpModel = m_MainTaskModelList[tmpModelids[i]].F_GetNeedKillMonster();
                    if (tmpModel != null && tmpModel.m_iMondelId == iMonsterId)
                    {
                        tmpList.Add(m_MainTaskModelList[tmpModelids[i]]);
                    }
                }
            }

            tmpModelids = new List<int>(m_BranchTaskModelList.Keys);
            for (int i = 0; i < tmpModelids.Count; i++)
            {
                if (m_BranchTaskModelList[tmpModelids[i]].V_bCanAccept && m_BranchTaskModelList[tmpModelids[i]].V_bAccept)
                {
                    KillMonsterModel tmpModel = m_BranchTaskModelList[tmpModelids[i]].F_GetNeedKillMonster();
                    if (tmpModel != null && tmpModel.m_iMondelId == iMonsterId)
                    {
                        tmpList.Add(m_BranchTaskModelList[tmpModelids[i]]);
                    }
                }
            }

            tmpModelids = new List<int>(m_TransTaskModelList.Keys);
            for (int i = 0; i < tmpModelids.Count; i++)
            {
                if (m_TransTaskModelList[tmpModelids[i]].V_bCanAccept && m_TransTaskModelList[tmpModelids[i]].V_bAccept)
                {
                    KillMonsterModel tmpModel = m_TransTaskModelList[tmpModelids[i]].F_GetNeedKillMonster();
                    if (tmpModel != null && tmpModel.m_iMondelId == iMonsterId)
                    {
                        tmpList.Add(m_TransTaskModelList[tmpModelids[i]]);
                    }

                }
            }
            return tmpList;
        }

        /// <summary>
        /// Same filter as F_GetMonsterTask, matching F_GetNeedGetItem's v_iModelid against the item
        /// id. Guide tasks are again left out.
        /// </summary>
        public List<MainTaskModel> F_GetItemTask(int iItemId)
        {
            List<MainTaskModel> tmpList = new List<MainTaskModel>();
            List<int> tmpModelids = new List<int>(m_MainTaskModelList.Keys);
            for (int i = 0; i < tmpModelids.Count; i++)
            {
                if (m_MainTaskModelList[tmpModelids[i]].V_bCanAccept && m_MainTaskModelList[tmpModelids[i]].V_bAccept)
                {
                    GetItemModel tmpModel = m_MainTaskModelList[tmpModelids[i]].F_GetNeedGetItem();
                    if (tmpModel != null && tmpModel.v_iModelid == iItemId)
                    {
                        tmpList.Add(m_MainTaskModelList[tmpModelids[i]]);
                    }
                }
            }

            tmpModelids = new List<int>(m_BranchTaskModelList.Keys);
            for (int i = 0; i < tmpModelids.Count; i++)
            {
                if (m_BranchTaskModelList[tmpModelids[i]].V_bCanAccept && m_BranchTaskModelList[tmpModelids[i]].V_bAccept)
                {
                    GetItemModel tmpModel = m_BranchTaskModelList[tmpModelids[i]].F_GetNeedGetItem();
                    if (tmpModel != null && tmpModel.v_iModelid == iItemId)
                    {
                        tmpList.Add(m_BranchTaskModelList[tmpModelids[i]]);
                    }
                }
            }

            tmpModelids = new List<int>(m_TransTaskModelList.Keys);
            for (int i = 0; i < tmpModelids.Count; i++)
            {
                if (m_TransTaskModelList[tmpModelids[i]].V_bCanAccept && m_TransTaskModelList[tmpModelids[i]].V_bAccept)
                {
                    GetItemModel tmpModel = m_TransTaskModelList[tmpModelids[i]].F_GetNeedGetItem();
                    if (tmpModel != null && tmpModel.v_iModelid == iItemId)
                    {
                        tmpList.Add(m_TransTaskModelList[tmpModelids[i]]);
                    }

                }
            }
            return tmpList;
        }

        public bool F_CanShowMonsterTips(EM_TaskPayType PayType, int iMonsterId)
        {
            // Queries TaskMgr's model instance rather than this object. Any task of a lower-valued
            // pay type needing this monster suppresses the tip for PayType.
            List<MU.Base.Task.MainTaskModel> aList = TaskMgr.GetInstance().v_model.F_GetMonsterTask(iMonsterId);
            for (int i = 0; i < aList.Count; i++)
            {
                //类型先后关系为 主,支,转,隐,日,战,引。打怪有任务优先显示任务图片
                if (aList[i].V_TaskPayType < PayType)
                {
                    return false;
                }
            }
            // For the guild type, the tip is hidden when the daily model wants to show one for the
            // same monster.
            if (PayType == EM_TaskPayType.GuildTask
                && TaskMgr.GetInstance().v_model.V_DailyTaskModel.F_ShowKillMonsterTips(iMonsterId))
            {
                return false;
            }
            // For the daily type, the tip shows only if the daily model's F_ShowKillMonsterTips
            // agrees.
            if (PayType == EM_TaskPayType.DailyTask
                && !TaskMgr.GetInstance().v_model.V_DailyTaskModel.F_ShowKillMonsterTips(iMonsterId))
            {
                return false;
            }
            return true;
        }
        public bool F_CanShowGetItemTips(EM_TaskPayType PayType, int iItemId)
        {
            // Item variant of the ranking check. There are no extra daily or guild rules, so any
            // lower-valued pay type among the matching tasks blocks the tip.
            List<MU.Base.Task.MainTaskModel> aList = TaskMgr.GetInstance().v_model.F_GetItemTask(iItemId);
            for (int i = 0; i < aList.Count; i++)
            {
                //类型先后关系为 主,支,转,隐,日,战,引。打怪有任务优先显示任务图片
                if (aList[i].V_TaskPayType < PayType)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 刷新任务等级
        /// </summary>
        public void F_RefreshLevel()
        {
            // Calls F_CanAccept on every stored task, with true for main, trans and guide and
            // false for branch. Each call's result only decides whether a refresh is needed, and
            // the loops never stop early.
            bool bSortMain = false;
            List<int> TaskId = new List<int>(m_MainTaskModelList.Keys);
            for (int i = 0; i < TaskId.Count; i++)
            {
                if (m_MainTaskModelList[TaskId[i]].F_CanAccept(true))
                {
                    bSortMain = true;
                }
            }

            bool bSortBranch = false;
            TaskId = new List<int>(m_BranchTaskModelList.Keys);
            for (int i = 0; i < TaskId.Count; i++)
            {
                if (m_BranchTaskModelList[TaskId[i]].F_CanAccept(false))
                {
                    bSortBranch = true;
                }
            }

            bool bSortChan = false;
            TaskId = new List<int>(m_TransTaskModelList.Keys);
            for (int i = 0; i < TaskId.Count; i++)
            {
                if (m_TransTaskModelList[TaskId[i]].F_CanAccept(true))
                {
                    bSortChan = true;
                }
            }

            bool bSortGuide = false;
            TaskId = new List<int>(m_GuideTaskModelList.Keys);
            for (int i = 0; i < TaskId.Count; i++)
            {
                if (m_GuideTaskModelList[TaskId[i]].F_CanAccept(true))
                {
                    bSortGuide = true;
                }
            }

            // F_SortBranchColor sits first, so short-circuiting never skips it. At most one
            // ResMainTaskChangeMessage is raised however many tasks changed.
            if (F_SortBranchColor() || bSortMain || bSortBranch || bSortChan || bSortGuide)
            {
                Refresh(EM_TaskModel.ResMainTaskChangeMessage);
            }
        }

        /// <summary>
        /// 默认
        /// </summary>
        public EM_TaskPayType F_GetTaskPayType(int iTaskId)
        {
            // Maps an id to its kind purely by numeric range: 10000-19999 main, 20000-29999
            // branch, and so on in steps of 10000. For example, 23015 gives BranchTask. The
            // festival range starts at 80001, so 80000 and anything above 89999 give None.
            if (iTaskId >= 10000 && iTaskId <= 19999)
            {
                return EM_TaskPayType.MainTask;
            }
            else if (iTaskId >= 20000 && iTaskId <= 29999)
            {
                return EM_TaskPayType.BranchTask;
            }
            else if (iTaskId >= 30000 && iTaskId <= 39999)
            {
                return EM_TaskPayType.TransTask;
            }
            else if (iTaskId >= 40000 && iTaskId <= 49999)
            {
                return EM_TaskPayType.HideTask;
            }
            else if (iTaskId >= 50000 && iTaskId <= 59999)
            {
                return EM_TaskPayType.DailyTask;
            }
            else if (iTaskId >= 60000 && iTaskId <= 69999)
            {
                return EM_TaskPayType.GuildTask;
            }
            else if (iTaskId >= 70000 && iTaskId <= 79999)
            {
                return EM_TaskPayType.GuideTask;
            }
            else if (iTaskId >= 80001 && iTaskId <= 89999)
            {
                return EM_TaskPayType.FestivalExchangeTask;
            }
            return EM_TaskPayType.None;
        }
        public bool F_HasTask(int iTaskId)
        {
            // Routing is by id range only. Daily and guild ids are not compared with the stored
            // model, so any id from 50000 to 59999 gives the same answer.
            EM_TaskPayType tmPay = F_GetTaskPayType(iTaskId);
            switch (tmPay)
            {
                // For main, branch, trans, guide and festival ids, the task must be stored and
                // report V_bCanAccept.
                case EM_TaskPayType.MainTask:
                    MU.Base.Task.MainTaskModel mtm = F_GetMainModelById(iTaskId);
                    if (mtm != null && mtm.V_bCanAccept)
                    {
                        return true;
                    }
                    break;
                case EM_TaskPayType.BranchTask:
                    MU.Base.Task.MainTaskModel btm = F_GetBranchModelById(iTaskId);
                    if (btm != null && btm.V_bCanAccept)
                    {
                        return true;
                    }
                    break;
                case EM_TaskPayType.TransTask:
                    MU.Base.Task.MainTaskModel ttm = F_GetTransModelById(iTaskId);
                    if (ttm != null && ttm.V_bCanAccept)
                    {
                        return true;
                    }
                    break;
                // Hidden tasks have no store here, so they always report false.
                case EM_TaskPayType.HideTask:
                    break;
                case EM_TaskPayType.DailyTask:
                    if (m_DailyTaskModel.V_bInit && !m_DailyTaskModel.V_FinshAction)
                    {
                        return true;
                    }
                    break;
                case EM_TaskPayType.GuildTask:
                    if (m_GuildTaskModel.V_bInit && !m_GuildTaskModel.V_FinshAction)
                    {
                        return true;
                    }
                    break;
                // Festival-exchange ids share the guide dictionary.
                case EM_TaskPayType.GuideTask:
                case EM_TaskPayType.FestivalExchangeTask:
                    MU.Base.Task.MainTaskModel gtm = F_GetGuideModelById(iTaskId);
                    if (gtm != null && gtm.V_bCanAccept)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }
        public bool F_HasAcceptTask(int iTaskId)
        {
            // Same routing as F_HasTask but tests V_bAccept. The daily and guild cases use the
            // identical init-and-not-finished test.
            EM_TaskPayType tmPay = F_GetTaskPayType(iTaskId);
            switch (tmPay)
            {
                case EM_TaskPayType.MainTask:
                    MU.Base.Task.MainTaskModel mtm = F_GetMainModelById(iTaskId);
                    if (mtm != null && mtm.V_bAccept)
                    {
                        return true;
                    }
                    break;
                case EM_TaskPayType.BranchTask:
                    MU.Base.Task.MainTaskModel btm = F_GetBranchModelById(iTaskId);
                    if (btm != null && btm.V_bAccept)
                    {
                        return true;
                    }
                    break;
                case EM_TaskPayType.TransTask:
                    MU.Base.Task.MainTaskModel ttm = F_GetTransModelById(iTaskId);
                    if (ttm != null && ttm.V_bAccept)
                    {
                        return true;
                    }
                    break;
                case EM_TaskPayType.HideTask:
                    break;
                case EM_TaskPayType.DailyTask:
                    if (m_DailyTaskModel.V_bInit && !m_DailyTaskModel.V_FinshAction)
                    {
                        return true;
                    }
                    break;
                case EM_TaskPayType.GuildTask:
                    if (m_GuildTaskModel.V_bInit && !m_GuildTaskModel.V_FinshAction)
                    {
                        return true;
                    }
                    break;
                case EM_TaskPayType.GuideTask:
                case EM_TaskPayType.FestivalExchangeTask:
                    MU.Base.Task.MainTaskModel gtm = F_GetGuideModelById(iTaskId);
                    if (gtm != null && gtm.V_bAccept)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }
        public bool F_TaskShowLead(int iTaskId)
        {
            MU.Base.Task.MainTaskModel mtm = null;
            // Returns the stored task's V_bShowLead. Daily, guild, hidden and unmapped ids always
            // give false.
            EM_TaskPayType tmPay = F_GetTaskPayType(iTaskId);
            switch (tmPay)
            {
                case EM_TaskPayType.MainTask:
                    mtm = F_GetMainModelById(iTaskId);
                    break;
                case EM_TaskPayType.BranchTask:
                    mtm = F_GetBranchModelById(iTaskId);
                    break;
                case EM_TaskPayType.TransTask:
                    mtm = F_GetTransModelById(iTaskId);
                    break;
                case EM_TaskPayType.HideTask:
                    break;
                case EM_TaskPayType.GuideTask:
                case EM_TaskPayType.FestivalExchangeTask:
                    mtm = F_GetGuideModelById(iTaskId);
                    break;
            }
            if (mtm != null)
            {
                return mtm.V_bShowLead;
            }
            return false;
        }

        public bool F_DeliverTaskById(int iTaskId)
        {
            // Sends a delivery request through TaskMgr's net logic when the task can be accepted
            // and is not already marked V_bDeliver. True means a request was sent, not that the
            // delivery succeeded.
            EM_TaskPayType tmPay = F_GetTaskPayType(iTaskId);
            switch (tmPay)
            {
                case EM_TaskPayType.MainTask:
                    MU.Base.Task.MainTaskModel mtm = F_GetMainModelById(iTaskId);
                    if (mtm != null && mtm.V_bCanAccept && !mtm.V_bDeliver)
                    {
                        TaskMgr.GetInstance().v_net.F_DeliverTask(mtm);
                        return true;
                    }
                    break;
                case EM_TaskPayType.BranchTask:
                    MU.Base.Task.MainTaskModel btm = F_GetBranchModelById(iTaskId);
                    if (btm != null && btm.V_bCanAccept && !btm.V_bDeliver)
                    {
                        TaskMgr.GetInstance().v_net.F_DeliverTask(btm);
                        return true;
                    }
                    break;
                case EM_TaskPayType.TransTask:
                    MU.Base.Task.MainTaskModel ttm = F_GetTransModelById(iTaskId);
                    if (ttm != null && ttm.V_bCanAccept && !ttm.V_bDeliver)
                    {
                        TaskMgr.GetInstance().v_net.F_DeliverTask(ttm);
                        return true;
                    }
                    break;
                case EM_TaskPayType.HideTask:
                    break;
                // Daily and guild deliveries use F_DeliverDailyTask and require an initialised
                // model whose action is not yet finished.
                case EM_TaskPayType.DailyTask:
                    if (m_DailyTaskModel.V_bInit && !m_DailyTaskModel.V_FinshAction && !m_DailyTaskModel.V_bDeliver)
                    {
                        TaskMgr.GetInstance().v_net.F_DeliverDailyTask(m_DailyTaskModel);
                        return true;
                    }
                    break;
                case EM_TaskPayType.GuildTask:
                    if (m_GuildTaskModel.V_bInit && !m_GuildTaskModel.V_FinshAction && !m_GuildTaskModel.V_bDeliver)
                    {
                        TaskMgr.GetInstance().v_net.F_DeliverDailyTask(m_GuildTaskModel);
                        return true;
                    }
                    break;
                case EM_TaskPayType.GuideTask:
                case EM_TaskPayType.FestivalExchangeTask:
                    MU.Base.Task.MainTaskModel gtm = F_GetGuideModelById(iTaskId);
                    if (gtm != null && gtm.V_bCanAccept && !gtm.V_bDeliver)
                    {
                        TaskMgr.GetInstance().v_net.F_DeliverTask(gtm);
                        return true;
                    }
                    break;
            }
            return false;
        }
        public bool F_TaskFinish(int iTaskId)
        {
            // Reports whether the task's finish action is done. Guide and festival ids are not
            // handled and return false.
            EM_TaskPayType tmPay = F_GetTaskPayType(iTaskId);
            switch (tmPay)
            {
                case EM_TaskPayType.MainTask:
                    MU.Base.Task.MainTaskModel mtm = F_GetMainModelById(iTaskId);
                    if (mtm != null && mtm.V_FinshAction)
                    {
                        return true;
                    }
                    break;
                case EM_TaskPayType.BranchTask:
                    MU.Base.Task.MainTaskModel btm = F_GetBranchModelById(iTaskId);
                    if (btm != null && btm.V_FinshAction)
                    {
                        return true;
                    }
                    break;
                case EM_TaskPayType.TransTask:
                    MU.Base.Task.MainTaskModel ttm = F_GetTransModelById(iTaskId);
                    if (ttm != null && ttm.V_FinshAction)
                    {
                        return true;
                    }
                    break;
                case EM_TaskPayType.HideTask:
                    break;
                case EM_TaskPayType.DailyTask:
                    if (m_DailyTaskModel.V_bInit && m_DailyTaskModel.V_FinshAction)
                    {
                        return true;
                    }
                    break;
                case EM_TaskPayType.GuildTask:
                    if (m_GuildTaskModel.V_bInit && m_GuildTaskModel.V_FinshAction)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }
        public int F_AddOrder()
        {
            // Returns one more than the highest V_iOrder across every store, ignoring -1. Orders
            // 3, -1 and 7 give 8, and with no ordered task it returns 0.
            int iMaxOrder = -1;
            foreach (var one in m_MainTaskModelList)
            {
                MainTaskModel tmpModel = one.Value;
                if (tmpModel.V_iOrder > iMaxOrder && tmpModel.V_iOrder != -1)
                {
                    iMaxOrder = tmpModel.V_iOrder;
                }
            }
            foreach (var one in m_BranchTaskModelList)
            {
                MainTaskModel tmpModel = one.Value;
                if (tmpModel.V_iOrder > iMaxOrder && tmpModel.V_iOrder != -1)
                {
                    iMaxOrder = tmpModel.V_iOrder;
                }
            }
            foreach (var one in m_TransTaskModelList)
            {
                MainTaskModel tmpModel = one.Value;
                if (tmpModel.V_iOrder > iMaxOrder && tmpModel.V_iOrder != -1)
                {
                    iMaxOrder = tmpModel.V_iOrder;
                }
            }
            foreach (var one in m_GuideTaskModelList)
            {
                MainTaskModel tmpModel = one.Value;
                if (tmpModel.V_iOrder > iMaxOrder && tmpModel.V_iOrder != -1)
                {
                    iMaxOrder = tmpModel.V_iOrder;
                }
            }
            if (m_DailyTaskModel.V_iOrder > iMaxOrder && m_DailyTaskModel.V_iOrder != -1)
            {
                iMaxOrder = m_DailyTaskModel.V_iOrder;
            }
            if (m_GuildTaskModel.V_iOrder > iMaxOrder && m_GuildTaskModel.V_iOrder != -1)
            {
                iMaxOrder = m_GuildTaskModel.V_iOrder;
            }
            return iMaxOrder + 1;
        }

        /// <summary>
        /// 等级排序
        /// </summary>
        public bool F_SortBranchColor()
        {
            // Puts each branch task in a band by taskLevel - playerLevel: above Up is 0, above Mid
            // up to Up is 1, above Down up to Mid is 2, else 3. With Down -5, Mid 0, Up 5 and
            // player level 30, levels 40, 33, 28 and 20 land in bands 0, 1, 2 and 3.
            bool bSort = false;
            if (m_BranchTaskModelList.Count > 0)
            {
                int iLevel = BattleMgr.GetInstance().V_UserModel.V_Level;
                foreach (var one in m_BranchTaskModelList)
                {
                    // Reading V_TaskLevelAreaUp here triggers the lazy config load, so the bands
                    // exist before the first comparison.
                    if (one.Value.V_TaskLevel - iLevel > V_TaskLevelAreaUp)
                    {
                        if (one.Value.V_LevelArea != 0)
                        {
                            bSort = true;
                            one.Value.V_LevelArea = 0;
                        }
                    }
                    else if (one.Value.V_TaskLevel - iLevel > V_TaskLevelAreaMid && one.Value.V_TaskLevel - iLevel <= V_TaskLevelAreaUp)
                    {
                        if (one.Value.V_LevelArea != 1)
                        {
                            bSort = true;
                            one.Value.V_LevelArea = 1;
                        }
                    }
                    else if (one.Value.V_TaskLevel - iLevel > V_TaskLevelAreaDown && one.Value.V_TaskLevel - iLevel <= V_TaskLevelAreaMid)
                    {
                        if (one.Value.V_LevelArea != 2)
                        {
                            bSort = true;
                            one.Value.V_LevelArea = 2;
                        }
                    }
                    else
                    {
                        if (one.Value.V_LevelArea != 3)
                        {
                            bSort = true;
                            one.Value.V_LevelArea = 3;
                        }
                    }
                }
            }

            // True if any task changed band, which F_RefreshLevel uses to decide on a refresh.
            return bSort;
        }
        /// <summary>
        /// Single-task version of F_SortBranchColor with the same band rules. F_AddBranchTask calls
        /// it before storing, and its result is not used there.
        /// </summary>
        public bool F_SortTaskColor(MainTaskModel mt)
        {
            bool bSort = false;
            int iLevel = BattleMgr.GetInstance().V_UserModel.V_Level;
            if (mt.V_TaskLevel - iLevel > V_TaskLevelAreaUp)
            {
                if (mt.V_LevelArea != 0)
                {
                    bSort = true;
                    mt.V_LevelArea = 0;
                }
            }
            else if (mt.V_TaskLevel - iLevel > V_TaskLevelAreaMid && mt.V_TaskLevel - iLevel <= V_TaskLevelAreaUp)
            {
                if (mt.V_LevelArea != 1)
                {
                    bSort = true;
                    mt.V_LevelArea = 1;
                }
            }
            else if (mt.V_TaskLevel - iLevel > V_TaskLevelAreaDown && mt.V_TaskLevel - iLevel <= V_TaskLevelAreaMid)
            {
                if (mt.V_LevelArea != 2)
                {
                    bSort = true;
                    mt.V_LevelArea = 2;
                }
            }
            else
            {
                if (mt.V_LevelArea != 3)
                {
                    bSort = true;
                    mt.V_LevelArea = 3;
                }
            }
            return bSort;
        }
        public void F_SortTask()
        {
            // Bubble-sorts each list by V_TaskLevel from high to low, swapping only on strict
            // less-than, so equal levels keep their order. Levels [10, 30, 20] become [30, 20,
            // 10].
            List<MainTaskModel> tmList = new List<MainTaskModel>();
            foreach (var one in m_MainTaskModelList)
            {
                tmList.Add(one.Value);
            }
            for (int i = 0; i < tmList.Count - 1; i++)
            {
                for (int j = 0; j < tmList.Count - 1 - i; j++)
                {
                    if (tmList[j].V_TaskLevel < tmList[j + 1].V_TaskLevel)
                    {
                        MU.Base.Task.MainTaskModel tmp = tmList[j];
                        tmList[j] = tmList[j + 1];
                        tmList[j + 1] = tmp;
                    }
                }
            }
            // The dictionary is rebuilt by clearing it and re-adding the entries in sorted order.
            // Index-based getters read their keys from the rebuilt dictionary.
            m_MainTaskModelList.Clear();
            for (int i = 0; i < tmList.Count; i++)
            {
                m_MainTaskModelList.Add(tmList[i].V_ModelId, tmList[i]);
            }

            tmList.Clear();
            foreach (var one in m_BranchTaskModelList)
            {
                tmList.Add(one.Value);
            }
            for (int i = 0; i < tmList.Count - 1; i++)
            {
                for (int j = 0; j < tmList.Count - 1 - i; j++)
                {
                    if (tmList[j].V_TaskLevel < tmList[j + 1].V_TaskLevel)
                    {
                        MU.Base.Task.MainTaskModel tmp = tmList[j];
                        tmList[j] = tmList[j + 1];
                        tmList[j + 1] = tmp;
                    }
                }
            }
            m_BranchTaskModelList.Clear();
            for (int i = 0; i < tmList.Count; i++)
            {
                m_BranchTaskModelList.Add(tmList[i].V_ModelId, tmList[i]);
            }

            // Trans tasks are sorted the same way. The guide dictionary is left as it is.
            tmList.Clear();
            foreach (var one in m_TransTaskModelList)
            {
                tmList.Add(one.Value);
            }
            for (int i = 0; i < tmList.Count - 1; i++)
            {
                for (int j = 0; j < tmList.Count - 1 - i; j++)
                {
                    if (tmList[j].V_TaskLevel < tmList[j + 1].V_TaskLevel)
                    {
                        MU.Base.Task.MainTaskModel tmp = tmList[j];
                        tmList[j] = tmList[j + 1];
                        tmList[j + 1] = tmp;
                    }
                }
            }
            m_TransTaskModelList.Clear();
            for (int i = 0; i < tmList.Count; i++)
            {
                m_TransTaskModelList.Add(tmList[i].V_ModelId, tmList[i]);
            }
        }

        public void F_StartGather(Int64 npcId, int taskModelId, CollectObj Obj, string strTitle)
        {
            // When the user has horse info and the view's F_CanRideHorse returns true, horse state
            // 0 is requested before the collect tips open.
            if (BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo() != null && BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_CanRideHorse())
            {
                BattleMgr.GetInstance().V_HorseNetLogic.F_RequChangeHorseState(0);
            }
            // The tips receive their arguments by position in the order npc id, task model id,
            // collect object, title, so this order must match the reader.
            object[] param = new object[] { npcId, taskModelId, Obj, strTitle };
            UIManager.GetInstance().F_ShowTips(EM_TipsType.TaskCollectTips, param);
        }
        public void F_StopGather(bool Success = false)
        {
            // Applies only when the target is a collect task in Deliver mode. If its collect
            // object has v_CanStop false, the method returns early and leaves both the tips and
            // the target untouched.
            if (TaskMgr.GetInstance().v_model.V_CurTask.V_bCollect && TaskMgr.GetInstance().v_model.V_CurTask.m_TaskLogicType == TaskLogicType.Deliver)
            {
                CollectModel model = TaskMgr.GetInstance().v_model.V_CurTask.m_MainTaskModel.F_GetNeedCollectGood();
                if (model != null)
                {
                    CollectObj tmp = model.F_GetCollectObj();
                    if (tmp != null && !tmp.v_CanStop)
                    {
                        return;
                    }
                }
                TaskMgr.GetInstance().v_model.V_CurTask.F_Clear();
            }
            // Reached for non-collect targets as well, so the tips close and the main view's guard
            // display is turned off either way.
            UIManager.GetInstance().F_CloseTips(EM_TipsType.TaskCollectTips);
            var tmpView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
            if (null != tmpView)
            {
                MainUIView tmpMainView = (MainUIView)tmpView;
                tmpMainView.F_ShowCalGuard(0L, false);
            }

        }

        public void F_GetNewTask(int iTaskId)
        {
            // The refresh and the AcceptNewTask event both carry the task id and are raised before
            // any shoe-guide request.
            Refresh(EM_TaskModel.ResGetNewTask, iTaskId);
            EventMgr.GetInstance().RaiseEvent(EM_EventType.AcceptNewTask.ToString(), iTaskId);
            {
                // Reading V_ShowShoeTaskList loads config entry 63 on first use, so the check has
                // data on the first call.
                if (V_ShowShoeTaskList.Contains(iTaskId))
                {
                    TaskMgr.GetInstance().v_net.F_ShoeGuide(true, iTaskId);
                }
            }
        }

        public void F_RunActiveDailyTask()
        {
            // Follows the same branches as F_GetDailyTaskState. State 0 runs guide task 70000, and
            // state 3 does nothing.
            if (!F_HasTask(70000))
            {
                if (m_DailyTaskModel.V_bOpen)
                {
                    // State 2: shows system message 121002 instead of running anything.
                    if (m_DailyTaskModel.V_bOver && !m_DailyTaskModel.V_OpenCD && !m_DailyTaskModel.V_HasExtraReward)
                    {
                        UIManager.GetInstance().F_ShowSystemMsgTips(121002);
                    }
                    else if (m_DailyTaskModel.V_OpenCD || m_DailyTaskModel.V_HasExtraReward)
                    {
                        // Cooldown or pending extra reward: opens WinTask and switches it to tab
                        // index 11 once the window reports it has opened.
                        UIManager.GetInstance().F_ShowWin(EM_WinType.WinTask, true, delegate (BaseWindow panel)
                        {
                            WinTaskView aView = panel as WinTaskView;
                            if (aView != null)
                            {
                                aView.F_ShowIndexTab(11);
                            }
                        });
                    }
                    else
                    {
                        // The activity window is closed before the run request so it does not stay
                        // over the task.
                        UIManager.GetInstance().F_CloseWin(EM_WinType.WinActivity);
                        TaskMgr.GetInstance().v_net.F_RunTask(EM_TaskPayType.DailyTask, m_DailyTaskModel.V_ModelId);
                    }
                }
            }
            else
            {
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinActivity);
                TaskMgr.GetInstance().v_net.F_RunTask(EM_TaskPayType.GuideTask, 70000);
            }
        }
        public void F_RunActiveGuildTask()
        {
            if (!F_HasTask(70001))
            {
                if (m_GuildTaskModel.V_bOpen)
                {
                    // Unlike the daily version, the guild task also needs V_bInit, a running open
                    // CD or a pending extra reward. Otherwise nothing happens.
                    if (m_GuildTaskModel.V_bInit || m_GuildTaskModel.V_OpenCD || m_GuildTaskModel.V_HasExtraReward)
                    {
                        if (m_GuildTaskModel.V_bOver && !m_GuildTaskModel.V_OpenCD && !m_GuildTaskModel.V_HasExtraReward)
                        {
                            UIManager.GetInstance().F_ShowSystemMsgTips(121002);
                        }
                        else if (m_GuildTaskModel.V_OpenCD || m_GuildTaskModel.V_HasExtraReward)
                        {
                            // Cooldown or pending reward opens the GuildTask window directly.
                            UIManager.GetInstance().F_ShowWin(EM_WinType.GuildTask);
                        }
                        else
                        {
                            UIManager.GetInstance().F_CloseWin(EM_WinType.WinActivity);
                            TaskMgr.GetInstance().v_net.F_RunTask(EM_TaskPayType.GuildTask, m_GuildTaskModel.V_ModelId);
                        }
                    }
                }
            }
            else
            {
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinActivity);
                TaskMgr.GetInstance().v_net.F_RunTask(EM_TaskPayType.GuideTask, 70001);
            }
        }
        public void F_RunHolidayExchangeTask(int pTaskId)
        {
            // Players with a VIP level above zero whose VIP has expired get the run request with
            // the extra flags (true, false, false, true). Everyone else uses the defaults.
            if (BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.VIPLevel) > 0)
            {
                if (BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_IsVipOverdue())
                {
                    TaskMgr.GetInstance().v_net.F_RunTask(EM_TaskPayType.FestivalExchangeTask, pTaskId, true, false, false, true);
                    return;
                }
            }
            TaskMgr.GetInstance().v_net.F_RunTask(EM_TaskPayType.FestivalExchangeTask, pTaskId);
        }



        public List<TaskNpc> F_GetTaskNpcList()
        {
            // Builds one map marker per active task with an NPC id above zero. Type 1 means not
            // accepted, 3 means finished or Dialogue, and 2 means any other accepted task. An NPC
            // with several tasks gets several entries.
            List<TaskNpc> tmpList = new List<TaskNpc>();
            List<int> tmpModelids = new List<int>(m_MainTaskModelList.Keys);
            for (int i = 0; i < tmpModelids.Count; i++)
            {
                if (m_MainTaskModelList[tmpModelids[i]].V_bCanAccept)
                {
                    int iNpcId = 0;
                    int iNpcTaskType = 0;
                    if (!m_MainTaskModelList[tmpModelids[i]].V_bAccept)
                    {
                        iNpcTaskType = 1;
                    }
                    else if (m_MainTaskModelList[tmpModelids[i]].V_FinshAction
                        || m_MainTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Dialogue)
                    {
                        iNpcTaskType = 3;
                    }
                    else
                    {
                        iNpcTaskType = 2;
                    }
                    iNpcId = m_MainTaskModelList[tmpModelids[i]].V_CurNpcId;

                    if (iNpcId > 0)
                    {
                        TaskNpc tmpTaskNpc = new TaskNpc();
                        tmpTaskNpc.v_iNpcTaskType = iNpcTaskType;
                        tmpTaskNpc.v_iNpcId = iNpcId;
                        // Position comes from the NPC config, so the marker follows the NPC's
                        // configured spot rather than anything in the task.
                        MU.Data.Config.CNpc tmpNpc = DBMgr.GetInstance().V_NpcConfigDB.F_GetNpc(iNpcId);
                        tmpTaskNpc.v_NpcPosX = tmpNpc.q_x;
                        tmpTaskNpc.v_NpcPosY = tmpNpc.q_y;
                        tmpList.Add(tmpTaskNpc);
                    }
                }
            }

            tmpModelids = new List<int>(m_BranchTaskModelList.Keys);
            for (int i = 0; i < tmpModelids.Count; i++)
            {
                if (m_BranchTaskModelList[tmpModelids[i]].V_bCanAccept)
                {
                    int iNpcId = 0;
                    int iNpcTaskType = 0;
                    if (!m_BranchTaskModelList[tmpModelids[i]].V_bAccept)
                    {
                        iNpcTaskType = 1;
                    }
                    else if (m_BranchTaskModelList[tmpModelids[i]].V_FinshAction
                        || m_BranchTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Dialogue)
                    {
                        iNpcTaskType = 3;
                    }
                    else
                    {
                        iNpcTaskType = 2;
                    }
                    iNpcId = m_BranchTaskModelList[tmpModelids[i]].V_CurNpcId;

                    if (iNpcId > 0)
                    {
                        TaskNpc tmpTaskNpc = new TaskNpc();
                        tmpTaskNpc.v_iNpcTaskType = iNpcTaskType;
                        tmpTaskNpc.v_iNpcId = iNpcId;
                        MU.Data.Config.CNpc tmpNpc = DBMgr.GetInstance().V_NpcConfigDB.F_GetNpc(iNpcId);
                        tmpTaskNpc.v_NpcPosX = tmpNpc.q_x;
                        tmpTaskNpc.v_NpcPosY = tmpNpc.q_y;
                        tmpList.Add(tmpTaskNpc);
                    }
                }
            }

            tmpModelids = new List<int>(m_TransTaskModelList.Keys);
            for (int i = 0; i < tmpModelids.Count; i++)
            {
                if (m_TransTaskModelList[tmpModelids[i]].V_bCanAccept)
                {
                    int iNpcId = 0;
                    int iNpcTaskType = 0;
                    if (!m_TransTaskModelList[tmpModelids[i]].V_bAccept)
                    {
                        iNpcTaskType = 1;
                    }
                    else if (m_TransTaskModelList[tmpModelids[i]].V_FinshAction
                        || m_TransTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Dialogue)
                    {
                        iNpcTaskType = 3;
                    }
                    else
                    {
                        iNpcTaskType = 2;
                    }
                    iNpcId = m_TransTaskModelList[tmpModelids[i]].V_CurNpcId;
                    if (iNpcId > 0)
                    {
                        TaskNpc tmpTaskNpc = new TaskNpc();
                        tmpTaskNpc.v_iNpcTaskType = iNpcTaskType;
                        tmpTaskNpc.v_iNpcId = iNpcId;
                        MU.Data.Config.CNpc tmpNpc = DBMgr.GetInstance().V_NpcConfigDB.F_GetNpc(iNpcId);
                        tmpTaskNpc.v_NpcPosX = tmpNpc.q_x;
                        tmpTaskNpc.v_NpcPosY = tmpNpc.q_y;
                        tmpList.Add(tmpTaskNpc);
                    }

                }
            }

            tmpModelids = new List<int>(m_GuideTaskModelList.Keys);
            for (int i = 0; i < tmpModelids.Count; i++)
            {
                if (m_GuideTaskModelList[tmpModelids[i]].V_bCanAccept)
                {
                    int iNpcId = 0;
                    int iNpcTaskType = 0;
                    if (!m_GuideTaskModelList[tmpModelids[i]].V_bAccept)
                    {
                        iNpcTaskType = 1;
                    }
                    else if (m_GuideTaskModelList[tmpModelids[i]].V_FinshAction
                        || m_GuideTaskModelList[tmpModelids[i]].V_TaskType == EM_TaskType.Dialogue)
                    {
                        iNpcTaskType = 3;
                    }
                    else
                    {
                        iNpcTaskType = 2;
                    }
                    iNpcId = m_GuideTaskModelList[tmpModelids[i]].V_CurNpcId;

                    if (iNpcId > 0)
                    {
                        TaskNpc tmpTaskNpc = new TaskNpc();
                        tmpTaskNpc.v_iNpcTaskType = iNpcTaskType;
                        tmpTaskNpc.v_iNpcId = iNpcId;
                        MU.Data.Config.CNpc tmpNpc = DBMgr.GetInstance().V_NpcConfigDB.F_GetNpc(iNpcId);
                        tmpTaskNpc.v_NpcPosX = tmpNpc.q_x;
                        tmpTaskNpc.v_NpcPosY = tmpNpc.q_y;
                        tmpList.Add(tmpTaskNpc);
                    }
                }
            }

            // The guild task adds a marker only while it is initialised, open, not over, off
            // cooldown and without a pending extra reward. The daily task is not added to this
            // list.
            if (m_GuildTaskModel.V_bInit && m_GuildTaskModel.V_bOpen && !m_GuildTaskModel.V_bOver 
                && m_GuildTaskModel.V_CD == 0
                && !m_GuildTaskModel.V_HasExtraReward)
            {
                int iNpcId = 0;
                int iNpcTaskType = 0;
                // The guild marker never uses type 1, because it is treated as always accepted.
                if (m_GuildTaskModel.V_FinshAction
                        || m_GuildTaskModel.V_TaskType == EM_DailyTaskType.Dialogue)
                {
                    iNpcTaskType = 3;
                }
                else
                {
                    iNpcTaskType = 2;
                }
                iNpcId = m_GuildTaskModel.V_NpcId;

                if (iNpcId > 0)
                {
                    TaskNpc tmpTaskNpc = new TaskNpc();
                    tmpTaskNpc.v_iNpcTaskType = iNpcTaskType;
                    tmpTaskNpc.v_iNpcId = iNpcId;
                    MU.Data.Config.CNpc tmpNpc = DBMgr.GetInstance().V_NpcConfigDB.F_GetNpc(iNpcId);
                    tmpTaskNpc.v_NpcPosX = tmpNpc.q_x;
                    tmpTaskNpc.v_NpcPosY = tmpNpc.q_y;
                    tmpList.Add(tmpTaskNpc);
                }
            }

            return tmpList;
        }

        public void F_UpdateTargetTask(int iTaskId)
        {
            // Does nothing unless the current target has this id. It then points the target at the
            // stored object of the target's own pay type.
            if (m_CurTask.V_TaskId == iTaskId)
            {
                switch (m_CurTask.m_TaskPayType)
                {
                    case EM_TaskPayType.MainTask:
                        MU.Base.Task.MainTaskModel mtm = F_GetMainModelById(iTaskId);
                        if (mtm != null)
                        {
                            m_CurTask.m_MainTaskModel = mtm;
                        }
                        break;
                    case EM_TaskPayType.BranchTask:
                        MU.Base.Task.MainTaskModel btm = F_GetBranchModelById(iTaskId);
                        // Branch and trans targets are updated only once the new model's finish
                        // action is done. Main targets take any stored model.
                        if (btm != null && btm.V_FinshAction)
                        {
                            m_CurTask.m_MainTaskModel = btm;
                        }
                        break;
                    case EM_TaskPayType.TransTask:
                        MU.Base.Task.MainTaskModel ttm = F_GetTransModelById(iTaskId);
                        if (ttm != null && ttm.V_FinshAction)
                        {
                            m_CurTask.m_MainTaskModel = ttm;
                        }
                        break;
                    case EM_TaskPayType.HideTask:
                        break;
                    // Daily and guild targets take the current slot object whenever it is
                    // initialised. Guide targets are not refreshed here.
                    case EM_TaskPayType.DailyTask:
                        if (m_DailyTaskModel.V_bInit)
                        {
                            m_CurTask.m_DailyTaskModel = m_DailyTaskModel;
                        }
                        break;
                    case EM_TaskPayType.GuildTask:
                        if (m_GuildTaskModel.V_bInit)
                        {
                            m_CurTask.m_GuildTaskModel = m_GuildTaskModel;
                        }
                        break;
                }
            }
        }
        public bool F_ResetTaskGuide(int iTaskId)
        {
            // Handles main, branch and trans ids. It clears the guide hit and recomputes v_bGuide,
            // so F_Add* will again recompute rather than carry over the guide. Returns false when
            // no such task is stored.
            EM_TaskPayType tmPay = F_GetTaskPayType(iTaskId);
            MU.Base.Task.MainTaskModel mtm = null;
            switch (tmPay)
            {
                case EM_TaskPayType.MainTask:
                    mtm = F_GetMainModelById(iTaskId);
                    break;
                case EM_TaskPayType.BranchTask:
                    mtm = F_GetBranchModelById(iTaskId);
                    break;
                case EM_TaskPayType.TransTask:
                    mtm = F_GetTransModelById(iTaskId);
                    break;
                case EM_TaskPayType.HideTask:
                    break;
            }
            if (mtm != null)
            {
                mtm.V_TaskGuideModel.v_bGuideHit = false;
                mtm.V_TaskGuideModel.v_bGuide = mtm.F_GetGuide();
                return true;
            }
            return false;
        }

        public MU.Base.Task.MainTaskModel F_GetRingTaskModel()
        {

            foreach (var tmpTask in m_BranchTaskModelList)
            {
                // Returns the first branch task whose q_openui, split on '_', starts with a number
                // that is a defined EM_WinType equal to 110. "110_3" matches. int.Parse throws if
                // the first piece is not numeric.
                if (!string.IsNullOrEmpty(tmpTask.Value.V_TaskConfig.q_openui))
                {
                    string[] tmpUis = tmpTask.Value.V_TaskConfig.q_openui.Split('_');
                    if (tmpUis.Length > 0)
                    {
                        //界面是否存在
                        if (Enum.IsDefined(typeof(EM_WinType), int.Parse(tmpUis[0])))
                        {
                            if (int.Parse(tmpUis[0]) == 110)
                            {
                                return tmpTask.Value;
                            }
                        }

                    }

                }
            }
            return null;
        }

        //  五仙之灵
        public MU.Base.Task.MainTaskModel F_GetFiveRingTaskModel()
        {
            // Searches trans tasks and then branch tasks for q_openui whose first '_' piece parses
            // to 999. TryParse skips non-numeric values. The branch loop always runs, so a branch
            // match replaces one found among trans tasks.
            MU.Base.Task.MainTaskModel returnValue = null;
            if (null != m_TransTaskModelList)
            {
                foreach (var tmpTask in m_TransTaskModelList)
                {
                    if (null != tmpTask.Value
                        && null != tmpTask.Value.V_TaskConfig
                        && !string.IsNullOrEmpty(tmpTask.Value.V_TaskConfig.q_openui))
                    {
                        string[] tmpUis = tmpTask.Value.V_TaskConfig.q_openui.Split('_');
                        int type = 0;
                        if (tmpUis.Length > 0)
                        {
                            if (int.TryParse(tmpUis[0], out type))
                            {
                                if (type == 999)
                                {
                                    returnValue = tmpTask.Value;
                                    break;
                                }
                            }

                        }

                    }
                }
            }
            if (null != m_BranchTaskModelList)
            {
                foreach (var tmpTask in m_BranchTaskModelList)
                {
                    if (null != tmpTask.Value
                        && null != tmpTask.Value.V_TaskConfig
                        && !string.IsNullOrEmpty(tmpTask.Value.V_TaskConfig.q_openui))
                    {
                        string[] tmpUis = tmpTask.Value.V_TaskConfig.q_openui.Split('_');
                        int type = 0;
                        if (tmpUis.Length > 0)
                        {
                            if (int.TryParse(tmpUis[0], out type))
                            {
                                if (type == 999)
                                {
                                    returnValue = tmpTask.Value;
                                    break;
                                }
                            }

                        }

                    }

                }
            }


            return returnValue;
        }
        public MU.Base.Task.MainTaskModel F_GetMainTypeTask(int iTaskId)
        {
            // Returns the stored model for main, branch or trans ids. Guide, daily, guild and
            // unmapped ids return null.
            EM_TaskPayType tmPay = F_GetTaskPayType(iTaskId);
            MU.Base.Task.MainTaskModel mtm = null;
            switch (tmPay)
            {
                case EM_TaskPayType.MainTask:
                    mtm = F_GetMainModelById(iTaskId);
                    break;
                case EM_TaskPayType.BranchTask:
                    mtm = F_GetBranchModelById(iTaskId);
                    break;
                case EM_TaskPayType.TransTask:
                    mtm = F_GetTransModelById(iTaskId);
                    break;
                case EM_TaskPayType.HideTask:
                    break;
            }
            return mtm;
        }
        public void F_AddTask(MainTaskModel mt)
        {
            // Only model 20054 matters. While it is unfinished, the bag marks every id in
            // V_ActiveItemList active and the flag is set. Once finished, both are switched off.
            if (mt.V_ModelId == 20054)
            {
                if (!mt.V_FinshAction)
                {
                    BagMgr.GetInstance().V_BagModel.F_ActiveEquip(true, V_ActiveItemList);
                    m_bHasItemTask = true;
                }
                else
                {
                    BagMgr.GetInstance().V_BagModel.F_ActiveEquip(false, V_ActiveItemList);
                    m_bHasItemTask = false;
                }
            }
        }
        public void F_DelTask(MainTaskModel mt)
        {
            // Removing task 20054 always deactivates the item list and clears the flag, whatever
            // the task's state.
            if (mt.V_ModelId == 20054)
            {
                BagMgr.GetInstance().V_BagModel.F_ActiveEquip(false, V_ActiveItemList);
                m_bHasItemTask = false;
            }
        }
        public bool F_ActiveItem(int iModelId)
        {
            // True only while task 20054 is held unfinished and the id appears in the config list
            // from V_ActiveItemList.
            if (m_bHasItemTask && V_ActiveItemList.Contains(iModelId))
            {
                return true;
            }
            return false;
        }
        public void F_UpdateGlobalValue()
        {
            // The pray info request is sent only while the pay count is still unknown and the Pray
            // function is open. This method never sets m_iPayNum itself.
            if (-1 == m_iPayNum)
            {
                if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.Pray))
                {
                    BattleMgr.GetInstance().V_PrayNetLogic.F_ReqPrayInfo();
                }
            }
            m_iDemonNum = 0;
            // The demon count comes from the record of dungeon 1001's group. A missing dungeon,
            // record or user model leaves it at 0.
            Data.Config.CDungeonBase cDemonBase = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(1001);
            if (null != cDemonBase)
            {
                //获取魔域
                RecordBean demonInfo = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(cDemonBase.q_group);
                if (demonInfo != null && BattleMgr.GetInstance().V_UserModel != null)
                {
                    if (demonInfo.count >= 0)
                    {
                        m_iDemonNum = demonInfo.count;
                    }
                    else
                    {
                        m_iDemonNum = 0;
                    }
                }
            }


            m_iDaliyTaskNum = 0;
            // The daily flag is 1 when guide task 70000 is present, or when the daily task is open
            // and either not over, in open CD, or holding an extra reward.
            if (!F_HasTask(70000))
            {
                if (m_DailyTaskModel.V_bOpen)
                {
                    if (!m_DailyTaskModel.V_bOver || m_DailyTaskModel.V_OpenCD || m_DailyTaskModel.V_HasExtraReward)
                    {
                        m_iDaliyTaskNum = 1;
                    }
                }
            }
            else
            {
                m_iDaliyTaskNum = 1;
            }


            m_iGuildTaskNum = 0;
            // The guild flag stays 0 unless the player belongs to a guild, meaning GuildMgr
            // reports an id above 0.
            if (GuildMgr.GetInstance().v_model.V_GuildId > 0)
            {
                if (!F_HasTask(70001))
                {
                    if (m_GuildTaskModel.V_bOpen)
                    {
                        if (!m_GuildTaskModel.V_bOver || m_GuildTaskModel.V_OpenCD || m_GuildTaskModel.V_HasExtraReward)
                        {
                            m_iGuildTaskNum = 1;
                        }
                    }
                }
                else
                {
                    m_iGuildTaskNum = 1;
                }
            }
        }
        /// <summary>
        /// 是否显示打造引导
        /// </summary>
        public void F_ShowShoeGuide(bool bShow, int iTaskId)
        {
            // Picks one task for the shoe guide. With iTaskId 0 it takes the highest V_iOrder
            // among eligible tasks. Otherwise it takes the eligible task with that id. Eligible
            // normal tasks need a positive id, accepted and acceptable state, F_ShowShoe and
            // V_bShowLead.
            if (bShow)
            {
                MU.Base.Task.MainTaskModel gModel = null;
                MU.Base.Task.DailyTaskModel dModel = null;
                int tmpShoeiModelid = -1;

                // Starting at -2 lets a task with order -1 still win. Ties keep the earlier
                // candidate, in the scan order guide, main, branch, trans, daily, guild. Guide
                // order 2, main 5 and daily 5 select the main task.
                int iMaxOrder = -2;
                List<int> GuideIds = new List<int>(m_GuideTaskModelList.Keys);
                for (int i = 0; i < GuideIds.Count; i++)
                {
                    MU.Base.Task.MainTaskModel tmpTask = m_GuideTaskModelList[GuideIds[i]];
                    if (tmpTask.V_ModelId > 0 && tmpTask.V_bCanAccept && tmpTask.V_bAccept && tmpTask.F_ShowShoe() && tmpTask.V_bShowLead)
                    {
                        if (iTaskId == 0)
                        {
                            if (tmpTask.V_iOrder > iMaxOrder)
                            {
                                iMaxOrder = tmpTask.V_iOrder;
                                tmpShoeiModelid = tmpTask.V_ModelId;
                                gModel = tmpTask;
                            }
                        }
                        else
                        {
                            if (tmpTask.V_ModelId == iTaskId)
                            {
                                gModel = tmpTask;
                                tmpShoeiModelid = iTaskId;
                            }
                        }
                    }
                }
                GuideIds = new List<int>(m_MainTaskModelList.Keys);
                for (int i = 0; i < GuideIds.Count; i++)
                {
                    MU.Base.Task.MainTaskModel tmpTask = m_MainTaskModelList[GuideIds[i]];
                    if (tmpTask.V_ModelId > 0 && tmpTask.V_bCanAccept && tmpTask.V_bAccept && tmpTask.F_ShowShoe() && tmpTask.V_bShowLead)
                    {
                        if (iTaskId == 0)
                        {
                            if (tmpTask.V_iOrder > iMaxOrder)
                            {
                                iMaxOrder = tmpTask.V_iOrder;
                                tmpShoeiModelid = tmpTask.V_ModelId;
                                gModel = tmpTask;
                            }
                        }
                        else
                        {
                            if (tmpTask.V_ModelId == iTaskId)
                            {
                                gModel = tmpTask;
                                tmpShoeiModelid = iTaskId;
                            }
                        }
                    }

                }
                GuideIds = new List<int>(m_BranchTaskModelList.Keys);
                for (int i = 0; i < GuideIds.Count; i++)
                {
                    MU.Base.Task.MainTaskModel tmpTask = m_BranchTaskModelList[GuideIds[i]];
                    if (tmpTask.V_ModelId > 0 && tmpTask.V_bCanAccept && tmpTask.V_bAccept && tmpTask.F_ShowShoe() && tmpTask.V_bShowLead)
                    {
                        if (iTaskId == 0)
                        {
                            if (tmpTask.V_iOrder > iMaxOrder)
                            {
                                iMaxOrder = tmpTask.V_iOrder;
                                tmpShoeiModelid = tmpTask.V_ModelId;
                                gModel = tmpTask;
                            }
                        }
                        else
                        {
                            if (tmpTask.V_ModelId == iTaskId)
                            {
                                gModel = tmpTask;
                                tmpShoeiModelid = iTaskId;
                            }
                        }
                    }

                }
                GuideIds = new List<int>(m_TransTaskModelList.Keys);
                for (int i = 0; i < GuideIds.Count; i++)
                {
                    MU.Base.Task.MainTaskModel tmpTask = m_TransTaskModelList[GuideIds[i]];
                    if (tmpTask.V_ModelId > 0 && tmpTask.V_bCanAccept && tmpTask.V_bAccept && tmpTask.F_ShowShoe() && tmpTask.V_bShowLead)
                    {
                        if (iTaskId == 0)
                        {
                            if (tmpTask.V_iOrder > iMaxOrder)
                            {
                                iMaxOrder = tmpTask.V_iOrder;
                                tmpShoeiModelid = tmpTask.V_ModelId;
                                gModel = tmpTask;
                            }
                        }
                        else
                        {
                            if (tmpTask.V_ModelId == iTaskId)
                            {
                                gModel = tmpTask;
                                tmpShoeiModelid = iTaskId;
                            }
                        }
                    }

                }
                // Daily and guild models qualify only when initialised, not over, not in open CD
                // and without a pending extra reward.
                if (m_DailyTaskModel.V_bInit)
                {
                    if (!m_DailyTaskModel.V_HasExtraReward && !m_DailyTaskModel.V_OpenCD && !m_DailyTaskModel.V_bOver)
                    {
                        if (iTaskId == 0)
                        {
                            if (m_DailyTaskModel.V_iOrder > iMaxOrder)
                            {
                                iMaxOrder = m_DailyTaskModel.V_iOrder;
                                tmpShoeiModelid = m_DailyTaskModel.V_ModelId;
                                dModel = m_DailyTaskModel;
                            }
                        }
                        else
                        {
                            if (m_DailyTaskModel.V_ModelId == iTaskId)
                            {
                                dModel = m_DailyTaskModel;
                                tmpShoeiModelid = iTaskId;
                            }
                        }
                    }
                }
                if (m_GuildTaskModel.V_bInit)
                {
                    if (!m_GuildTaskModel.V_HasExtraReward && !m_GuildTaskModel.V_OpenCD && !m_GuildTaskModel.V_bOver)
                    {
                        if (iTaskId == 0)
                        {
                            if (m_GuildTaskModel.V_iOrder > iMaxOrder)
                            {
                                iMaxOrder = m_GuildTaskModel.V_iOrder;
                                tmpShoeiModelid = m_GuildTaskModel.V_ModelId;
                                dModel = m_GuildTaskModel;
                            }
                        }
                        else
                        {
                            if (m_GuildTaskModel.V_ModelId == iTaskId)
                            {
                                dModel = m_GuildTaskModel;
                                tmpShoeiModelid = iTaskId;
                            }
                        }
                    }
                }
                m_iShowShoeGuideTaskId = tmpShoeiModelid;
                if (m_iShowShoeGuideTaskId > 0)
                {
                    // gModel can stay set after a daily or guild model wins on order, so the id
                    // comparison picks the actual winner. The winner's order becomes F_AddOrder,
                    // which puts it above all others: 5 becomes 6 in the example above.
                    if (gModel != null && gModel.V_ModelId == m_iShowShoeGuideTaskId)
                    {
                        gModel.V_iOrder = F_AddOrder();
                    }
                    else if (dModel != null)
                    {
                        dModel.V_iOrder = F_AddOrder();
                    }
                    // When nothing qualifies the id becomes -1 and no refresh is raised.
                    Refresh(EM_TaskModel.ShowShoeGuide);
                }
            }
            else
            {
                // Hiding happens only if a guide is shown. The id is 0 while HideShoeGuide is
                // raised and becomes -1 afterwards.
                if (m_iShowShoeGuideTaskId > 0)
                {
                    m_iShowShoeGuideTaskId = 0;
                    Refresh(EM_TaskModel.HideShoeGuide);
                    m_iShowShoeGuideTaskId = -1;
                }
            }
        }

        public void F_RandomReward(bool bGuild, int iNum)
        {
            // Stores the extra money value on the guild or daily model and raises the matching
            // random-reward key.
            if (bGuild)
            {
                m_GuildTaskModel.V_ExtraMoneyReward = iNum;
                Refresh(EM_TaskModel.RandomGuildReward);
            }
            else
            {
                m_DailyTaskModel.V_ExtraMoneyReward = iNum;
                Refresh(EM_TaskModel.RandomDailyReward);
            }
        }

        public bool F_DungeonAtOnce(int iTaskId)
        {
            // True only for an accepted, acceptable, unfinished Copy-type main, branch or trans
            // task whose dungeon finish model reports v_bAtOnce.
            MU.Base.Task.MainTaskModel tmpTask = F_GetMainTypeTask(iTaskId);
            if (tmpTask != null && !tmpTask.V_FinshAction && tmpTask.V_TaskType == EM_TaskType.Copy && tmpTask.V_bAccept && tmpTask.V_bCanAccept)
            {
                MU.Base.Task.DungeonFinishModel model = tmpTask.F_DungeonFinishModel();
                if (model.v_bAtOnce)
                {
                    return true;
                }
            }
            return false;
        }

        public void F_ShowWin(EM_WinType wType, bool bMap)
        {
            // Inside any dungeon the window is only parked in V_NextWinId.
            if (DungeonMgr.GetInstance().V_Model.V_CurDungeonType != EM_DungeonType.None)
            {

                V_NextWinId = wType;

            }
            else
            {
                if (bMap)
                {


                    // With bMap, the window opens now only when the best monster coordinate is on
                    // the current map. Otherwise it is parked. A null coordinate leaves the
                    // request dropped.
                    CMonsterCoord monstercoord = UtilFight.F_GetPerfectCoord();
                    if (monstercoord != null)
                    {
                        if (monstercoord.q_map == SceneMgr.GetInstance().V_CurrentMapId)
                        {
                            TaskMgr.GetInstance().v_net.F_DelayOpenWin(wType);
                        }
                        else
                        {
                            V_NextWinId = wType;
                        }
                    }
                }
                else
                {

                    // Without bMap the delayed open is requested immediately.
                    TaskMgr.GetInstance().v_net.F_DelayOpenWin(wType);
                }
            }
        }

        public void F_GoToAutoFight()
        {
            // In a dungeon or during a plot, only the flag is set. Combat starts directly only
            // when neither applies.
            if (DungeonMgr.GetInstance().V_Model.V_CurDungeonType != EM_DungeonType.None)
            {
                m_bAutoFight = true;
            }
            else if (PlotManager.GetInstance().V_InPlot)
            {
                //剧情任务完成不能自动战斗
                m_bAutoFight = true;
            }
            else
            {
                UtilFight.F_GoToAutoFight();
            }
        }
        public void F_Release()
        {
            // Clears all task state, then releases the remind object, which F_Clear alone keeps.
            F_Clear();
            m_TaskRemind.F_Release();
        }

        public void F_Clear()
        {
            // Empties the four dictionaries and clears the daily, guild and target objects in
            // place rather than replacing them.
            m_TransTaskModelList.Clear();
            m_MainTaskModelList.Clear();
            m_BranchTaskModelList.Clear();
            m_GuideTaskModelList.Clear();
            m_DailyTaskModel.F_Clear();
            m_GuildTaskModel.F_Clear();
            m_CurTask.F_Clear();
            m_AcceptTaskList.Clear();

            // Cached config values, auto-run flags, the shoe-guide id and m_bHasItemTask are not
            // reset here. Only the new and next task ids go back to -1.
            m_NewTaskId = -1;
            m_NextTaskId = -1;
            UIManager.GetInstance().F_CloseTips(EM_TipsType.TaskCollectTips);
        }

        public void F_RefreshEvent(Enum attribute, params object[] e)
        {
            // Public entry that lets other code raise any Refresh key on this model with its
            // arguments.
            Refresh(attribute, e);
        }

    }
}
