/*
 * Tracks which soul grids (fourth promotion) and dragon chips (fifth promotion) the player has
 * lit, works out whether another can be lit, and sums their attributes from the soul awakening
 * config rows. F_RefreshSoulGrid is the entry point: it rebuilds both lit lists from the full id
 * set, fires events for a single newly lit id, and then recomputes the fourth- and fifth-promotion
 * tip states. Promotion task questions go through GetAllTask, which keeps one PromotionConfig per
 * promotion number, and through the fifth-promotion main task fetched from TaskMgr. In most
 * methods the bIsFourTrans flag picks the grid list and soul table when true, and the chip list
 * and fifth-trans table when false. F_Release empties the lit lists and the parsed-attribute
 * cache.
 */
using MU.Base.Task;
using System;
using System.Collections.Generic;
using Core.MVC;
using MU.Define;
using MU.Manager;
using MU.Data.Config;
using MU.Common;
using MU.Bag;
using MU.Task;

namespace MU.Scence.Battle
{
    /// <summary>
    /// 4阶以及5阶转职的model
    /// </summary>
    public class PromotionJobModel : Core.MVC.Model
    {
        /// <summary>
        /// Fixed chip count of 6; nothing in this class reads it.
        /// </summary>
        public int V_OneStageDragonChipCnt { get { return 6; } }

        /// <summary>
        /// 当前执行的拥有潜龙之翅任务
        /// </summary>
        public int V_FifthTransStage
        {
            // The stage is the chapter field of the current fifth-promotion main task. With no
            // such task, a job level of 5 or more gives 3, and anything else gives 0. Callers
            // treat a stage below 1 as having no chips.
            get
            {
                MainTaskModel mainTask = TaskMgr.GetInstance().v_model.F_GetFirstTransModelByIndex(FifthPromotion);
                if (mainTask != null)
                {
                    return mainTask.V_TaskConfig.q_chapter_changejob;
                }
                else if(UtilJob.F_GetJobLevel(BattleMgr.GetInstance().V_UserModel.V_Job) >= 5)
                {
                    return 3;
                }

                return 0;
            }
        }


        /// <summary>
        /// 每个不同的转职阶段对应一个不同职业
        /// </summary>
        private Dictionary<int, PromotionConfig> m_taskDict = new Dictionary<int, PromotionConfig>();

        /// <summary>
        /// Lit ids that the soul awakening DB classes as soul grids. F_RefreshSoulGrid replaces the
        /// whole list rather than editing it.
        /// </summary>
        private List<int> V_SoulGridIdList = new List<int>();

        /// <summary>
        /// Lit ids that the DB classes as dragon chips. Like the grid list, it is replaced as a
        /// whole on each refresh.
        /// </summary>
        private List<int> m_DragonChipIdList = new List<int>();

        /// <summary>
        /// Cache from chip id to its parsed [attack, defence, hp] values. GetOneChipAttributes
        /// fills it so each chip's attribute string is split only once.
        /// </summary>
        private Dictionary<int, List<int>> m_CachFifthTransParseResult = new Dictionary<int, List<int>>();

        /// <summary>
        /// Promotion number used both to look up the fifth-promotion main task in TaskMgr and to
        /// key GetAllTask.
        /// </summary>
        private int FifthPromotion = 5;

        /// <summary>
        /// 该职业下的转职任务
        /// </summary>
        /// <param name="promtion">职业类型</param>
        /// <returns></returns>
        public PromotionConfig GetAllTask(int promtion)
        {
            // A PromotionConfig is built lazily on the first request for a promotion and then
            // reused, so repeated calls return the same instance.
            if (!m_taskDict.ContainsKey(promtion))
            {
                PromotionConfig config = new PromotionConfig(promtion);
                m_taskDict.Add(promtion, config);
            }
            return m_taskDict[promtion];
        }

        /// <summary>
        /// Asks the config of the user's next promotion (see F_GetUserNextPromotion) whether the
        /// task is that promotion's last one. It logs and returns false if no config is found.
        /// </summary>
        public bool F_IsPromLastTask(int ptaskId)
        {
            int next = F_GetUserNextPromotion();
            PromotionConfig config = GetAllTask(next);
            if (config == null)
            {
                Debuger.LogError("角色下一职业任务为空：" + next);
                return false;
            }

            return config.IsLastPromotionJobTask(ptaskId);
        }

        /// <summary>
        /// Same lookup as F_IsPromLastTask, but checks whether the task is the first task of the
        /// next promotion.
        /// </summary>
        public bool F_IsNextJobFirstTask(int ptaskId)
        {
            int next = F_GetUserNextPromotion();
            PromotionConfig config = GetAllTask(next);
            if (config == null)
            {
                Debuger.LogError("角色下一职业任务为空：" + next);
                return false;
            }

            return config.IsFirstPromotionJobTask(ptaskId);
        }

        /// <summary>
        /// Same lookup, and returns false without logging when no config is found.
        /// </summary>
        public bool F_IsPromotionJobTask(int pTaskId)
        {
            int next = F_GetUserNextPromotion();
            PromotionConfig config = GetAllTask(next);
            if (config == null)
            {
                return false;
            }

            return config.IsPromotionJobTask(pTaskId);
        }

        /// <summary>
        /// Checks whether the given task config is the last task of its chapter within the next
        /// promotion's task set.
        /// </summary>
        public bool F_IsLastChapterTask(CTaskMain pTask)
        {
            int next = F_GetUserNextPromotion();
            PromotionConfig config = GetAllTask(next);
            if (config == null)
            {
                Debuger.LogError("角色下一职业任务为空：" + next);
                return false;
            }

            return config.IsLastChapterTask(pTask);
        }

        /// <summary>
        /// 得到所需转职职业类型
        /// </summary>
        /// <returns></returns>
        public int F_GetUserNextPromotion()
        {
            MU.Define.EM_JobType type = BattleMgr.GetInstance().V_UserModel.F_GetRealJob();
            // The next promotion is the real job value modulo 100, plus one. For example, a value
            // of 203 gives 3 + 1 = 4.
            int next = (int)type % 100 + 1;
            return next;
        }

        /// <summary>
        /// 刷新已点亮的魂格和龙之翅
        /// </summary>
        /// <param name="ids"></param>
        public void F_RefreshSoulGrid(List<int> ids)
        {
            // Each incoming id is sorted into the grid list or the chip list by the DB. Ids that
            // are neither are dropped.
            List<int> newGridIds = new List<int>();
            List<int> newChipIds = new List<int>();
            for (int i = 0; i < ids.Count; i++)
            {
                if (DBMgr.GetInstance().V_SoulAwakeningDB.F_IsSoulGrid(ids[i]))
                {
                    newGridIds.Add(ids[i]);
                }
                else if (DBMgr.GetInstance().V_SoulAwakeningDB.F_IsDragonChip(ids[i]))
                {
                    newChipIds.Add(ids[i]);
                }
            }

            int newSoulGridId = 0;
            int newChipId = 0;
            //点亮了一个魂格
            if (V_SoulGridIdList.Count == newGridIds.Count - 1)
            {
                // A new grid is detected only when the new list is exactly one longer than the old
                // one. For example, old [11,12] and new [11,12,13] gives 13. If the new list is
                // the same size or grew by two or more, newSoulGridId stays 0 and no light-up
                // event fires.
                for (int i = 0; i < newGridIds.Count; i++)
                {
                    if (!V_SoulGridIdList.Contains(newGridIds[i]))
                    {
                        newSoulGridId = newGridIds[i];
                        break;
                    }
                }
            }

            // Same one-step comparison for chips, with 0 meaning no single new chip was found.
            if (m_DragonChipIdList.Count == newChipIds.Count - 1)
            {
                for (int i = 0; i < newChipIds.Count; i++)
                {
                    if (!m_DragonChipIdList.Contains(newChipIds[i]))
                    {
                        newChipId = newChipIds[i];
                        break;
                    }
                }
            }

            // The stored lists are replaced before any event fires, so handlers and the tip checks
            // below see the new state.
            V_SoulGridIdList = newGridIds;
            m_DragonChipIdList = newChipIds;
            if(newSoulGridId != 0)
            {
                // The light-up events fire only when exactly one new id was found.
                Refresh(EM_PromotionEventType.LightUpSoulGrids, newSoulGridId);
            }

            if (newChipId != 0)
            {
                Refresh(EM_PromotionEventType.LightUpDragonChip, newChipId);
            }

            // The open events fire on every refresh, whether or not anything was newly lit.
            Refresh(EM_PromotionEventType.OpenSoulGrids);
            Refresh(EM_PromotionEventType.OpenDragonChips);

            // Both tip recalculations read the lists assigned above, so they must run after the
            // assignment.
            F_CheckAndRefeshSoulAwakeningTips();

            F_RefreshFifthTransDot();
        }

        /// <summary>
        /// 魂格是否已经点亮
        /// </summary>
        /// <param name="gridid"></param>
        /// <returns></returns>
        public bool F_CheckSoulGridLightUp(int gridid, bool bIsFourTrans = true)
        {
            // A true flag checks the grid list; a false flag checks the chip list.
            if (bIsFourTrans)
            {
                return V_SoulGridIdList.Contains(gridid);
            }
            else
            {
                return m_DragonChipIdList.Contains(gridid);
            }
        }

        /// <summary>
        /// 当前已经点亮的魂格数量
        /// </summary>
        /// <returns></returns>
        public int F_GetCurLightUpSoulGridCount(bool bIsFourTrans = true)
        {
            if (bIsFourTrans)
            {
                // The count of lit grids (true flag) or lit chips (false flag).
                return V_SoulGridIdList.Count;
            }
            else
            {
                return m_DragonChipIdList.Count;
            }
            
        }

        /// <summary>
        /// 取得所有已经点亮魂格总属性
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public int F_GetAllLightUpSoulAttr(int type, bool bIsFourTrans = true)
        {
            int attr = 0;
            // Each lit id's config row is read, and its q_attribute string is parsed as
            // comma-separated "type_value" pairs.
            List<int> lightUpSoulGrids = bIsFourTrans ? V_SoulGridIdList : m_DragonChipIdList;
            for (int i = 0; i < lightUpSoulGrids.Count; i++)
            {
                CSoulAwakening config = DBMgr.GetInstance().V_SoulAwakeningDB.F_GetSoulGridInfoById(lightUpSoulGrids[i]);
                string[] attributes = config.q_attribute.Split(new[] { ',' });
                for (int j = 0; j < attributes.Length; j++)
                {
                    // The prefix includes the underscore, so type 1 matches "1_30" but not
                    // "11_30". Given "3_100,5_20" and type 3, this adds 100.
                    if (attributes[j].StartsWith(type + "_"))
                    {
                        attr += Convert.ToInt32(attributes[j].Split(new[] { '_' })[1]);
                    }
                }
            }
            return attr;
        }

        /// <summary>
        /// 当前的任务是否为亮一个龙之翅膀的任务
        /// </summary>
        /// <returns></returns>
        private bool IsCurTaskLightDragonChipTask()
        {
            // True only when a fifth-promotion main task exists and its task type is
            // SOUL_AWAKENING (see F_IsCurStageLastTask).
            MainTaskModel mainTask = TaskMgr.GetInstance().v_model.F_GetFirstTransModelByIndex(FifthPromotion);
            if (mainTask != null)
            {
                return F_IsCurStageLastTask(mainTask.V_TaskConfig.q_task_type);
            }

            return false;
        }

        /// <summary>
        /// 是否可以点亮魂格
        /// </summary>
        /// <returns></returns>
        public bool F_CheckLightUpNextSoulGrid(bool bIsFourTrans = true)
        {
            //如果当前阶段已经点亮所有的龙之翅，则直接返回false
            if(!bIsFourTrans)
            {
                // For chips, lighting is refused when every chip of the current stage is already
                // lit, or when the current task is not the chip-lighting task.
                if (F_IsCurStageLightUpAllChips() || !IsCurTaskLightDragonChipTask())
                {
                    return false;
                }
                
            }

            // Walks the grid table or the fifth-trans table and skips keys that are already in the
            // matching lit list.
            Dictionary<int, CSoulAwakening> dataDic = bIsFourTrans ? DBMgr.GetInstance().V_SoulAwakeningDB.F_GetSoulDataDic() : DBMgr.GetInstance().V_SoulAwakeningDB.F_GetFifthTransDataDic();
            List<int> lightingIdList = bIsFourTrans ? V_SoulGridIdList : m_DragonChipIdList;
            foreach (var key in dataDic.Keys)
            {
                if (lightingIdList.Contains(key))
                {
                    continue;
                }

                // The lighting cost is "itemId_count". For example, "1001_5" needs 5 of item 1001
                // in the bag. An entry can also qualify when its q_exp is positive and the
                // player's EXP is at least q_exp.
                string[] lightCost = dataDic[key].q_lightening_cost.Split(new[] { '_' });
                int itemid = Convert.ToInt32(lightCost[0]);
                int itemcount = BagMgr.GetInstance().V_BagModel.F_GetItemCount(itemid);
                int cost = Convert.ToInt32(lightCost[1]);
                if (dataDic[key].q_exp > 0 && BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.EXP) >= dataDic[key].q_exp || itemcount >= cost)
                {
                    return true;
                }
                else if(!bIsFourTrans)
                {
                    return false;
                }
                
            }
            return false;
        }

        /// <summary>
        /// 是否开启魂觉醒
        /// </summary>
        /// <returns></returns>
        public bool F_CheckSoulAwakening(bool bIsFourTrans = true)
        {
            if (bIsFourTrans)
            {
                // Soul awakening opens once every soul grid is lit and the player's level is at
                // least the SoulAwakeningLevel global config value.
                if (V_SoulGridIdList.Count == DBMgr.GetInstance().V_SoulAwakeningDB.F_GetSoulGridCount() && BattleMgr.GetInstance().V_UserModel.V_Level >= DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig((int)EM_GlobalId.SoulAwakeningLevel).q_int_value)
                {
                    return true;
                }
            }
            else
            {
                // For chips, the lit count must equal the size of the whole fifth-trans table,
                // with the same level threshold.
                if (m_DragonChipIdList.Count == DBMgr.GetInstance().V_SoulAwakeningDB.F_GetFifthTransDataDic().Count && BattleMgr.GetInstance().V_UserModel.V_Level >= DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig((int)EM_GlobalId.SoulAwakeningLevel).q_int_value)
                {
                    return true;
                }
            }
            return false;
        }

        public void F_CheckAndRefeshSoulAwakeningTips()
        {
            // Tips are computed only while the PromotionJobFour function is open and the job level
            // is one below FORTH_TRANS. Otherwise the tip is cleared.
            if(FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.PromotionJobFour) && UtilJob.F_GetJobLevel(BattleMgr.GetInstance().V_UserModel.V_Job) == (int)(EM_JobTransType.FORTH_TRANS) - 1)
            {
                bool canAwakenSoul = F_CheckSoulAwakening();
                bool canLightUpGrid = F_CheckLightUpNextSoulGrid();
                if (canAwakenSoul || canLightUpGrid)
                {
                    // The operate tip is pushed only when its state changes. The global value is
                    // always written, as the string form of the bool.
                    if(!FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(EM_FunctionType.PromotionJobFour))
                        FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.PromotionJobFour, true);
                    DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.SoulAwakening, true.ToString());
                }
                else
                {
                    if (FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(EM_FunctionType.PromotionJobFour))
                        FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.PromotionJobFour, false);
                    DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.SoulAwakening, false.ToString());
                }
            }
            else
            {
                if (FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(EM_FunctionType.PromotionJobFour))
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.PromotionJobFour, false);
                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.SoulAwakening, false.ToString());
            }
        }

        /// <summary>
        /// 得到下一个要点亮的魂格
        /// </summary>
        /// <returns></returns>
        public int F_GetNextSoulGrid(bool bIsFourTrans = true)
        {
            // Picks the unlit entry with the smallest q_lattice_order. For example, unlit entries
            // with orders 3, 1 and 2 give the lattice id of order 1. It returns 0 when every entry
            // is lit.
            CSoulAwakening next = null;
            Dictionary<int, CSoulAwakening> dataDic = bIsFourTrans ? DBMgr.GetInstance().V_SoulAwakeningDB.F_GetSoulDataDic() : DBMgr.GetInstance().V_SoulAwakeningDB.F_GetFifthTransDataDic();
            List<int> lightUpIds = bIsFourTrans ? V_SoulGridIdList : m_DragonChipIdList;
            foreach (var key in dataDic.Keys)
            {
                // The lit check here uses each row's q_lattice_id, while
                // F_CheckLightUpNextSoulGrid uses the dictionary key.
                if (lightUpIds.Contains(dataDic[key].q_lattice_id))
                {
                    continue;
                }
                if (next == null || dataDic[key].q_lattice_order < next.q_lattice_order)
                {
                    next = dataDic[key];
                }
            }

            if (next != null)
            {
                return next.q_lattice_id;
            }

            return 0;
        }

        public bool F_IsShowPromotionMainuiBtn()
        {
            // The fifth promotion is checked before the fourth. The button hides once the job
            // level reaches that promotion's transfer level. With neither function open, the
            // button shows only if a transfer task exists.
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.PromotionJobFive))
            {
                if (UtilJob.F_GetJobLevel(BattleMgr.GetInstance().V_UserModel.V_Job) == (int)(EM_JobTransType.FIFTH_TRANS))
                {
                    return false;
                }

                return true;
            }
            else if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.PromotionJobFour))
            {
                if (UtilJob.F_GetJobLevel(BattleMgr.GetInstance().V_UserModel.V_Job) == (int)(EM_JobTransType.FORTH_TRANS))
                {
                    return false;
                }

                return true;
            }
            else
            {
                if (!TaskMgr.GetInstance().v_model.F_IsHasTransTask())
                {
                    return false;
                }
                return true;
            }
            
        }

        public bool F_HasChipLightUp()
        {
            // True once any dragon chip is lit.
            return m_DragonChipIdList.Count > 0;
        }

        public bool F_IsStageNoLightChip(int stage)
        {
            // A stage below 1 counts as having no lit chips. Otherwise the result is true only if
            // none of that stage's chip ids are in the lit list.
            if (stage < 1)
            {
                return true;
            }

            var stageChipIds = DBMgr.GetInstance().V_SoulAwakeningDB.F_GetFifthTransStageChipsId(stage);
            for (int i = 0; i < stageChipIds.Count; i++)
            {
                if (m_DragonChipIdList.Contains(stageChipIds[i]))
                    return false;
            }
            return true;
        }

        public int F_GetStageLightChipCnt(int stage)
        {
            // Counts how many of the given stage's chips are lit, returning 0 for stages below 1.
            if (stage < 1)
                return 0;
            int cnt = 0;
            var stageChipIds = DBMgr.GetInstance().V_SoulAwakeningDB.F_GetFifthTransStageChipsId(stage);
            for (int i = 0; i < stageChipIds.Count; i++)
            {
                if (m_DragonChipIdList.Contains(stageChipIds[i]))
                    cnt += 1;
            }

            return cnt;
        }

        public bool F_IsCurStageLightUpAllChips()
        {
            int stage = V_FifthTransStage;
            // A stage below 1 counts as fully lit. This makes F_CheckLightUpNextSoulGrid(false)
            // return false when there is no stage.
            if (stage < 1)
            {
                return true;
            }

            var stageChipIds = DBMgr.GetInstance().V_SoulAwakeningDB.F_GetFifthTransStageChipsId(stage);
            for (int i = 0; i < stageChipIds.Count; i++)
            {
                if (!m_DragonChipIdList.Contains(stageChipIds[i]))
                    return false;
            }
            return true;
        }

        public bool F_IsTaskOpenFifthTransUI(int iModelId)
        {
            // True only when PromotionJobFive is open, the current fifth-promotion task has the
            // given model id, and its type is SOUL_AWAKENING.
            if(FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.PromotionJobFive))
            {
                MainTaskModel mainTask = TaskMgr.GetInstance().v_model.F_GetFirstTransModelByIndex(FifthPromotion);
                if (mainTask != null && mainTask.V_ModelId == iModelId && F_IsCurStageLastTask(mainTask.V_TaskConfig.q_task_type))
                {
                    return true;
                }
            }
            return false;
        }

        public bool F_IsReadyEnterNextStage()
        {
            MainTaskModel modelTask = TaskMgr.GetInstance().v_model.F_GetFirstTransModelByIndex(FifthPromotion);
            // Ready when the current fifth-promotion task is the last of its chapter and its
            // finish action is set.
            if (modelTask != null && F_IsLastChapterTask(modelTask.V_TaskConfig) && modelTask.V_FinshAction)
            {
                // If that task is also the promotion's last task, the player's LEVEL must reach
                // Q_FIFTH_TRANS_LEVEL, which falls back to 500 when the config row is absent.
                if(F_IsPromLastTask(modelTask.V_ModelId))
                {
                    var config = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig((int)EM_GlobalId.Q_FIFTH_TRANS_LEVEL);
                    int limitLev = config != null ? config.q_int_value : 500;
                    if(BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.LEVEL) < limitLev)
                    {
                        return false;
                    }
                }
                
                return true;
            }

            return false;
        }

        public void F_RefreshFifthTransDot()
        {
            // Mirrors the fourth-promotion tip logic. It runs only while PromotionJobFive is open
            // and the job level equals FORTH_TRANS. The dot lights when the next stage is ready or
            // a chip can be lit.
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.PromotionJobFive)
                && UtilJob.F_GetJobLevel(BattleMgr.GetInstance().V_UserModel.V_Job) == (int)(EM_JobTransType.FORTH_TRANS))
            {
                bool isReadyForNextStage = F_IsReadyEnterNextStage();
                bool canLightUpGrid = F_CheckLightUpNextSoulGrid(false);
                if (isReadyForNextStage || canLightUpGrid)
                {
                    if (!FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(EM_FunctionType.PromotionJobFive))
                        FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.PromotionJobFive, true);
                    DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.DragonAwakening, true.ToString());
                }
                else
                {
                    if (FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(EM_FunctionType.PromotionJobFive))
                        FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.PromotionJobFive, false);
                    DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.DragonAwakening, false.ToString());
                }
            }
            else
            {
                if (FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(EM_FunctionType.PromotionJobFive))
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.PromotionJobFive, false);
                DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.DragonAwakening, false.ToString());
            }
        }

        public bool F_IsCurStageLastTask(int iTaskType)
        {
            // A stage's last task is recognised only by its task type.
            return iTaskType == (int)MU.Define.EM_TaskType.SOUL_AWAKENING;
        }

        public bool F_HideTaskFinishEffect(int iTaskId)
        {
            // The finish effect is hidden only for fifth-promotion tasks, and only while the
            // promotion window exists and is active in the hierarchy.
            PromotionConfig config = GetAllTask(FifthPromotion);
            if(config == null)
            {
                return false;
            }
            if(!config.IsPromotionJobTask(iTaskId))
            {
                return false;
            }

            Core.Panel.BaseWindow win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinPromotionJob);
            if(win != null && win.gameObject.activeInHierarchy)
            {
                return true;
            }

            return false;
        }

        public bool F_IsBeforeCurTask(CTaskMain pTaskCfg)
        {
            bool result = false;
            MainTaskModel modelTask = TaskMgr.GetInstance().v_model.F_GetFirstTransModelByIndex(FifthPromotion);
            // With no current fifth-promotion task, or a null config, the result is false.
            if (modelTask != null && pTaskCfg != null)
            {
                // Chapters are compared first. A task in an earlier chapter than the current task
                // is "before" it, and one in a later chapter is not.
                if (modelTask.V_TaskConfig.q_chapter_changejob < pTaskCfg.q_chapter_changejob)
                {
                    return false;
                }

                if (modelTask.V_TaskConfig.q_chapter_changejob > pTaskCfg.q_chapter_changejob)
                {
                    return true;
                }

                int curTaskId = modelTask.V_TaskConfig.q_taskid;
                int pTaskId = pTaskCfg.q_taskid;

                // Within the same chapter, the task list is walked in order, and whichever of the
                // current task and the given task appears first decides. For example, with list
                // [a,b,c], current c and given a, a is met first, so the result is true. If
                // neither is found, the result stays false.
                if(curTaskId == pTaskId)
                {
                    return false;
                }

                PromotionConfig promotionConfig = GetAllTask(FifthPromotion);
                List<CTaskMain> chapterList = promotionConfig.F_GetChapterTasks(pTaskCfg.q_chapter_changejob);
                if (chapterList != null)
                {
                    for (int i = 0; i < chapterList.Count; i++)
                    {
                        if(chapterList[i].q_taskid == curTaskId)
                        {
                            break;
                        }
                        else if(chapterList[i].q_taskid == pTaskId)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        private void GetOneChipAttributes(int iChipId, out int iAttack, out int iDefence, out int iHp)
        {
            // All three outputs start at 0. An id not in the fifth-trans table returns zeros and
            // is not cached.
            iHp = iDefence = iAttack = 0;
            var dataDic = DBMgr.GetInstance().V_SoulAwakeningDB.F_GetFifthTransDataDic();
            CSoulAwakening config = null;
            if (dataDic.TryGetValue(iChipId, out config))
            {
                if (m_CachFifthTransParseResult.ContainsKey(iChipId))
                {
                    var lst = m_CachFifthTransParseResult[iChipId];
                    iAttack = lst[0];
                    iDefence = lst[1];
                    iHp = lst[2];
                }
                else
                {
                    // Only pairs with exactly two parts are parsed. HP, DEF and BELMEZA types fill
                    // hp, defence and attack; other types are ignored, and a repeated type
                    // overwrites the earlier value.
                    string[] attributes = config.q_attribute.Split(new[] { ',' });
                    for (int i = 0; i < attributes.Length; i++)
                    {
                        string[] attributeRecord = attributes[i].Split(new[] { '_' });
                        if (attributeRecord.Length == 2)
                        {
                            int attrType = int.Parse(attributeRecord[0]);
                            int attrValue = int.Parse(attributeRecord[1]);
                            switch ((EM_Property)attrType)
                            {
                                case EM_Property.HP:
                                    iHp = attrValue;
                                    break;
                                case EM_Property.DEF:
                                    iDefence = attrValue;
                                    break;
                                case EM_Property.BELMEZA:
                                    iAttack = attrValue;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    // The values are stored in the order [attack, defence, hp], which is the order
                    // the cached branch above reads them.
                    List<int> attrList = new List<int>();
                    int a = iAttack;
                    int d = iDefence;
                    int h = iHp;
                    attrList.Add(a);
                    attrList.Add(d);
                    attrList.Add(h);
                    m_CachFifthTransParseResult.Add(iChipId, attrList);
                }
            }
        }

        public void F_GetActiveChipAttributes(out int iAttack, out int iDefence, out int iHp)
        {
            // Totals the cached or parsed values of every lit chip.
            iAttack = iDefence = iHp = 0;
            foreach (var lightUpChipId in m_DragonChipIdList)
            {
                int a = 0, d = 0, h = 0;
                GetOneChipAttributes(lightUpChipId, out a, out d, out h);
                iAttack += a;
                iDefence += d;
                iHp += h;
            }
        }

        public void F_GetNextStageChipAttributes(out int iAttack, out int iDefence, out int iHp)
        {
            // Sums the attributes of all chips in the current stage, whether they are lit or not.
            int curStage = V_FifthTransStage;
            var ids = DBMgr.GetInstance().V_SoulAwakeningDB.F_GetFifthTransStageChipsId(curStage);
            iAttack = iDefence = iHp = 0;
            for (int i = 0; i < ids.Count; i++)
            {
                int tempAttack = 0, tempDefence = 0, tempHp = 0;
                int chipId = ids[i];
                GetOneChipAttributes(chipId, out tempAttack, out tempDefence, out tempHp);
                iAttack += tempAttack;
                iDefence += tempDefence;
                iHp += tempHp;
            }
        }

        public void F_Release()
        {
            // Empties both lit lists and each cached attribute list, then the cache itself. The
            // promotion config cache is left as it is.
            V_SoulGridIdList.Clear();
            m_DragonChipIdList.Clear();
            var enumerator = m_CachFifthTransParseResult.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var report = enumerator.Current;
                report.Value.Clear();
            }
            enumerator.Dispose();
            m_CachFifthTransParseResult.Clear();
        }
    }
}
