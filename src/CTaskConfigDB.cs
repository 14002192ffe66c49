/*
 * Loads task config tables and indexes them for lookup by id, by level and by promotion key. Main
 * tasks are walked row by row so each is stored by q_taskid and, when q_param is set, also grouped
 * under that number for F_GetTranTaskByJob. Extra rewards are likewise stored twice, by q_id and
 * by q_level. Daily and daily-monster tables are taken whole from CfgManager.
 * F_UnLoadNoUseConfigInfo empties every map, after which the getters return null or empty results
 * until F_InitConfigInfo runs again.
 */
using System.Collections.Generic;
using System;
using MU.Define;
public class CTaskConfigDB : MU.Base.DB.ConfigBase
{
    private Dictionary<int, MU.Data.Config.CTaskMain> m_TaskMainList = new Dictionary<int, MU.Data.Config.CTaskMain>();
    private Dictionary<int, MU.Data.Config.CTaskDaily> m_TaskDailyList = new Dictionary<int, MU.Data.Config.CTaskDaily>();
    private Dictionary<int, MU.Data.Config.CTaskDailyMonster> m_TaskDailyMonsterList = new Dictionary<int, MU.Data.Config.CTaskDailyMonster>();
    private Dictionary<int, MU.Data.Config.CTaskExtraRewards> m_TaskExtraRewardsList = new Dictionary<int, MU.Data.Config.CTaskExtraRewards>();
    private Dictionary<int, MU.Data.Config.CTaskExtraRewards> m_TaskExtraRewardsLevelList = new Dictionary<int, MU.Data.Config.CTaskExtraRewards>();

    /// <summary>
    /// 职业Job的信息，key为TranTask下的q_param字段
    /// </summary>
    private Dictionary<int, List<MU.Data.Config.CTaskMain>> m_JobTaskList = new Dictionary<int, List<MU.Data.Config.CTaskMain>>();

    public CTaskConfigDB()
    {

    }

    public override void F_InitConfigInfo()
    {
        this.InitMainTaskInfo();
        this.InitGetTaskDailyInfo();
        this.InitTaskDailyMonsterInfo();
        InitTaskExtraRewardsInfo();
    }

    public override void F_UnLoadNoUseConfigInfo()
    {
        this.m_TaskMainList.Clear();
        this.m_TaskDailyList.Clear();
        this.m_TaskDailyMonsterList.Clear();
        m_TaskExtraRewardsList.Clear();
        this.m_TaskExtraRewardsLevelList.Clear();
        this.m_JobTaskList.Clear();
    }

    public void InitMainTaskInfo()
    {
        MU.Data.Config.CTaskMain info = null;
        CfgManager.GetInstance().Foreach<MU.Data.Config.CTaskMain>(MU.Data.Config.CTaskMain.TableName, (obj) =>
        {
            info = (MU.Data.Config.CTaskMain)obj;
            // Rows with q_taskid 0 are skipped entirely, so they appear in neither the id map nor
            // the job map.
            if (info.q_taskid != 0)
            {
                // Dictionary.Add throws on a repeated q_taskid, so task ids in the table have to
                // be unique.
                this.m_TaskMainList.Add(info.q_taskid, info);
                if (!string.IsNullOrEmpty(info.q_param))
                {
                    // q_param must hold an integer string or int.Parse throws; for example "2"
                    // files the task under key 2 in m_JobTaskList, next to every other task with
                    // that q_param.
                    int key = int.Parse(info.q_param);
                    if (this.m_JobTaskList.ContainsKey(key))
                    {
                        this.m_JobTaskList[key].Add(info);
                    }
                    else
                    {
                        this.m_JobTaskList[key] = new List<MU.Data.Config.CTaskMain>();
                        this.m_JobTaskList[key].Add(info);
                    }
                }
            }
            return false;
        });
    }

    public void InitGetTaskDailyInfo()
    {
        this.m_TaskDailyList = CfgManager.GetInstance().getAllCfgItems<int, MU.Data.Config.CTaskDaily>(MU.Data.Config.CTaskDaily.TableName);
    }

    public void InitTaskDailyMonsterInfo()
    {
        this.m_TaskDailyMonsterList = CfgManager.GetInstance().getAllCfgItems<int, MU.Data.Config.CTaskDailyMonster>(MU.Data.Config.CTaskDailyMonster.TableName);
    }

    public void InitTaskExtraRewardsInfo()
    {
        MU.Data.Config.CTaskExtraRewards output = null;
        CfgManager.GetInstance().Foreach<MU.Data.Config.CTaskExtraRewards>(MU.Data.Config.CTaskExtraRewards.TableName, (obj) =>
        {
            output = (MU.Data.Config.CTaskExtraRewards)obj;
            // Rows with q_id 0 are ignored. The id map uses Add, so a repeated q_id throws, while
            // the level map uses the indexer, so a later row with the same q_level replaces the
            // earlier one.
            if (output.q_id != 0)
            {
                this.m_TaskExtraRewardsList.Add(output.q_id, output);
                this.m_TaskExtraRewardsLevelList[output.q_level] = output;
            }
            return false;
        });
    }

    public MU.Data.Config.CTaskMain F_GetMainTaskInfoById(int id)
    {
        if (this.m_TaskMainList.ContainsKey(id))
        {
            return this.m_TaskMainList[id];
        }
        return null;
    }

    public MU.Data.Config.CTaskDaily F_GetTaskDailyInfoById(int id)
    {
        if (this.m_TaskDailyList.ContainsKey(id))
        {
            return this.m_TaskDailyList[id];
        }
        return null;
    }

    public MU.Data.Config.CTaskDailyMonster F_GetTaskDailyMonsterInfoById(int id)
    {
        if (this.m_TaskDailyMonsterList.ContainsKey(id))
        {
            return this.m_TaskDailyMonsterList[id];
        }
        return null;
    }

    public MU.Data.Config.CTaskExtraRewards F_GetTaskExtraRewardsInfoById(int id)
    {
        if (m_TaskExtraRewardsList.ContainsKey(id))
        {
            return m_TaskExtraRewardsList[id];
        }
        return null;
    }

    /// <summary>
    /// Returns the last-loaded reward row carrying that level, or null when no row has it.
    /// </summary>
    public MU.Data.Config.CTaskExtraRewards F_GetTaskExtraRewardsInfoByLevel(int level)
    {
        if (m_TaskExtraRewardsLevelList.ContainsKey(level))
        {
            return m_TaskExtraRewardsLevelList[level];
        }
        return null;
    }

    public List<MU.Data.Config.CTaskMain> F_GetTranTaskByJob(EM_JobType job, int promotion)
    {
        List<MU.Data.Config.CTaskMain> List = new List<MU.Data.Config.CTaskMain>();
        // promotion is looked up as the q_param key built in InitMainTaskInfo; an unknown key
        // yields an empty list, never null.
        if (this.m_JobTaskList.ContainsKey(promotion))
        {
            // The job's numeric value becomes text, and matching is a substring search: job 3
            // matches whenever q_job contains the text "3" anywhere.
            string jobStr = "" + ((int)job);
            List<MU.Data.Config.CTaskMain> taskMain = this.m_JobTaskList[promotion];
            for (int i = 0; i < taskMain.Count; i++)
            {
                if (taskMain[i].q_job.IndexOf(jobStr) >= 0)
                {
                    List.Add(taskMain[i]);
                }
            }
        }
        return List;
    }
}
