/*
 * Groups the tasks for one promotion step of the current user's job by chapter and answers
 * position questions about them. The constructor derives a job value from the battle user's real
 * job and the promotion number, fetches that job's tasks from the task config database, and
 * buckets them into V_TaskDict keyed by q_chapter_changejob. The query methods then read only that
 * dictionary, so they reflect whatever the database returned at construction time.
 */
using System.Collections.Generic;
using MU.Data.Config;
using UnityEngine;

namespace MU.Scence.Battle
{
    public class PromotionConfig
    {
        /// <summary>
        /// Maps a chapter number to its tasks in the order the database returned them; every list
        /// created here holds at least one task.
        /// </summary>
        public Dictionary<int, List<CTaskMain>> V_TaskDict = new Dictionary<int, List<CTaskMain>>();

        int m_Promotion;

        public PromotionConfig(int promotion)
        {
            m_Promotion = promotion;

            if (V_TaskDict.Count == 0)
            {
                // The derived job value is cast to the job enum so it can select that job's
                // promotion tasks.
                Define.EM_JobType userJob = (Define.EM_JobType)F_GetJobByPromotion();
                List<CTaskMain> configs = Manager.DBMgr.GetInstance().V_TaskConfigDB.F_GetTranTaskByJob(userJob, m_Promotion);
                for (int i = 0; i < configs.Count; i++)
                {
                    // Tasks sharing a chapter value are appended to the same list, so tasks A and
                    // B in chapter 1 and C in chapter 2 give {1:[A,B], 2:[C]}.
                    int chapter = configs[i].q_chapter_changejob;
                    if (V_TaskDict.ContainsKey(chapter))
                    {
                        V_TaskDict[chapter].Add(configs[i]);
                    }
                    else
                    {
                        V_TaskDict.Add(chapter, new List<CTaskMain>() { configs[i] });
                    }
                }
            }
        }

        public List<CTaskMain> F_GetChapterTasks(int iChapter)
        {
            if (V_TaskDict.ContainsKey(iChapter))
            {
                return V_TaskDict[iChapter];
            }
            // Callers get null, not an empty list, for a chapter with no tasks.
            return null;
        }

        public bool IsLastChapterTask(CTaskMain pTask)
        {
            if (V_TaskDict.ContainsKey(pTask.q_chapter_changejob))
            {
                // When the task id is absent, FindIndex gives -1, so the check below compares 0
                // with a non-empty count and yields false.
                int index = V_TaskDict[pTask.q_chapter_changejob].FindIndex(task => task.q_taskid == pTask.q_taskid);
                return index + 1 == V_TaskDict[pTask.q_chapter_changejob].Count;
            }
            return false;
        }

        /// <summary>
        /// 是否是最后1个进阶任务;
        /// </summary>
        /// <param name="pTaskId"></param>
        /// <returns></returns>
        public bool IsLastPromotionJobTask(int pTaskId)
        {
            if (V_TaskDict.Count > 0)
            {
                int chapter = 0;
                // Walks all keys and keeps the last one the enumeration yields, treating it as the
                // final chapter.
                foreach (int key in V_TaskDict.Keys)
                {
                    chapter = key;
                }

                if (V_TaskDict.ContainsKey(chapter))
                {
                    List<CTaskMain> list = V_TaskDict[chapter];
                    // No empty check is needed here because every stored list was created with one
                    // task.
                    return (list[list.Count - 1].q_taskid == pTaskId);
                }
            }
            return false;
        }

        /// <summary>
        /// 是否是第1个进阶任务;
        /// </summary>
        /// <param name="pTaskId"></param>
        /// <returns></returns>
        public bool IsFirstPromotionJobTask(int pTaskId)
        {
            if (V_TaskDict.Count > 0)
            {
                int chapter = 0;
                // Takes the first key the enumeration yields as the opening chapter.
                foreach (int key in V_TaskDict.Keys)
                {
                    chapter = key;
                    break;
                }

                if (V_TaskDict.ContainsKey(chapter))
                {
                    List<CTaskMain> list = V_TaskDict[chapter];
                    if (list.Count > 0 && list[0].q_taskid == pTaskId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 是否属于该进阶的任务;
        /// </summary>
        /// <param name="pTaskId"></param>
        /// <returns></returns>
        public bool IsPromotionJobTask(int pTaskId)
        {
            bool bFind = false;
            Dictionary<int, List<CTaskMain>>.Enumerator enu = V_TaskDict.GetEnumerator();
            // Stops scanning chapters as soon as a match is found.
            while (!bFind && enu.MoveNext())
            {
                List<CTaskMain> list = enu.Current.Value;
                for (int i = 0; list != null && i < list.Count; i++)
                {
                    if (list[i].q_taskid == pTaskId)
                    {
                        bFind = true;
                        break;
                    }
                }
            }
            // Releases the enumerator, since it was obtained by hand instead of through foreach.
            enu.Dispose();
            return bFind;
        }

        private int F_GetJobByPromotion()
        {
            int curJob = (int)Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetRealJob();
            // Keeps the hundreds part of the real job and adds the promotion offset; for real job
            // 312 and promotion 2 this gives 300 + 2 - 1 = 301.
            return (curJob / 100 * 100 + m_Promotion - 1);
        }
    }
}
