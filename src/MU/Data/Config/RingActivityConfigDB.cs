/*
 * Loads the CRingFindHost table into a dictionary keyed by int on init, clears it on unload, and
 * answers queries by scanning every entry for a matching job and stage.
 */
using System.Collections.Generic;
using MU.Base.DB;
using UnityEngine;
using MU.Common;

namespace MU.Data.Config
{
    /// <summary>
    /// 指环系列活动配置表
    /// </summary>
    public class RingActivityConfigDB : ConfigBase
    {
        /// <summary>
        /// Null until F_InitConfigInfo runs, so F_GetRingActivity must not be called before init,
        /// because enumerating Keys of a null dictionary throws.
        /// </summary>
        private Dictionary<int, CRingFindHost> RingActivityDic;

        /// <summary>
        /// 准备CRingFindHost表的初始化信息
        /// </summary> 
        public RingActivityConfigDB()
        {
            
        }

        /// <summary>
        /// 初始化CRingFindHost数据
        /// </summary>
        public override void F_InitConfigInfo()
        {
            RingActivityDic = ReadTable<int, CRingFindHost>(CRingFindHost.TableName);
        }

        /// <summary>
        /// 释放CRingFindHost数据
        /// </summary>
        public override void F_UnLoadNoUseConfigInfo()
        {
            if (RingActivityDic != null)
            {
                // Clearing keeps the dictionary instance, so after unload F_GetRingActivity
                // returns an empty list instead of throwing.
                RingActivityDic.Clear();
            }
        }

        /// <summary>
        /// 获取活动数据
        /// </summary>
        /// <param name="pJob"></param>
        /// <param name="pStage"></param>
        /// <returns></returns>
        public List<CRingFindHost> F_GetRingActivity(int pJob, int pStage)
        {
            List<CRingFindHost> kActivityList = new List<CRingFindHost>();
            foreach (int pKey in RingActivityDic.Keys)
            {
                // An entry is kept only when both its q_job_limit fits pJob according to
                // UtilJob.IsFitJob and its q_stage equals pStage exactly.
                if(UtilJob.IsFitJob(RingActivityDic[pKey].q_job_limit, pJob) && RingActivityDic[pKey].q_stage == pStage)
                {
                    kActivityList.Add(RingActivityDic[pKey]);
                }
            }
            // A new list is built on every call and is empty when nothing matches.
            return kActivityList;
        }
    }
}
