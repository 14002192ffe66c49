/*
 * Keeps per-step ring activity entries built from configuration for the current player's job, and
 * caches each step's list the first time it is requested. Lookups scan a step's list for a reward
 * ring id or for any entry that can be claimed. Recording a claim stores the step and reward ids,
 * then notifies the model's listeners and raises a global event. F_Init must run before any
 * lookup, because the cache is created only there.
 */
using System;
using System.Collections.Generic;
using MU.Define;
using MU.Manager;
using UnityEngine;
using MU.Data.Config;

namespace MU.Scence.Battle.Model
{
    public class RingActivityModel : Core.MVC.Model
    {
        private Dictionary<int,List<RingActivityItemData>> RingActivityDict; //key 阶段 数据
        public int V_CurStep = 0; //当前阶段
        private List<int> V_RewardIds;
        public int V_CurGuideRingActivityId = 0;
        /// <summary>
        /// Clears the contents but keeps the cache object, so lookups still work after release
        /// without calling F_Init again.
        /// </summary>
        public void F_Release()
        {
            V_CurStep = 0;
            V_RewardIds?.Clear();
            RingActivityDict?.Clear();
        }
        
        public  void F_Init()
        {
            RingActivityDict = new Dictionary<int, List<RingActivityItemData>>();
        }

        /// <summary>
        /// The cache is keyed by step only. A step whose cached list is empty is rebuilt from
        /// configuration on every call, so a step with no configured entries queries the config
        /// each time.
        /// </summary>
        public List<RingActivityItemData> F_GetRingActivityData(int step)
        {
            int jobId = BattleMgr.GetInstance().V_UserModel.V_Job;
            if (!RingActivityDict.ContainsKey(step) || RingActivityDict[step].Count == 0)
            {
                List<RingActivityItemData> data = new List<RingActivityItemData>();
                List<CRingFindHost> config = DBMgr.GetInstance().V_RingActivityConfigDB.F_GetRingActivity(jobId, step);
                for (int i = 0; i < config.Count; i++)
                {
                    data.Add(new RingActivityItemData(config[i]));
                }
                RingActivityDict[step] = data;
            }
            return RingActivityDict[step];
        }

        /// <summary>
        /// 通过step 找到可以获得的环id
        /// </summary>
        /// <param name="step"></param>
        /// <returns></returns>
        public int F_GetGainRingId(int step)
        {
            // Returns the first nonzero q_reward_ring in list order, or 0 when no entry sets one
            // or the step has no entries.
            List<RingActivityItemData> data = F_GetRingActivityData(step);
            for (int i = 0; i < data.Count; i++)
            {
                if (data[i].V_CRingFindHost.q_reward_ring != 0)
                {
                    return data[i].V_CRingFindHost.q_reward_ring;
                }
            }
            return 0;
        }
        
        public void F_SetGainRewardRing(int step,List<int> rewardid)
        {
            V_CurStep = step;
            // The caller's list is kept by reference, so later changes to it affect what
            // F_IsRingActivityGain reports.
            V_RewardIds = rewardid;
            Refresh(EM_RingActivityEventType.GainReward);
            EventMgr.GetInstance().RaiseEvent(EM_EventType.RingActivityGainReward.ToString());
        }

        /// <summary>
        /// 环是否是通过活动领取的
        /// </summary>
        /// <param name="ringfindhostid"></param>
        /// <returns></returns>
        public bool F_IsRingActivityGain(int ringfindhostid)
        {
            // Until a reward has been recorded, no id counts as gained.
            if (V_RewardIds == null)
            {
                return false;
            }
            return V_RewardIds.Contains(ringfindhostid);
        }

        public bool F_ISCanGain(int step)
        {
            List<RingActivityItemData> data = F_GetRingActivityData(step);
            for (int i = 0; i < data.Count; i++)
            {
                if (data[i].V_RewardState == EM_RingActivityState.CanGain)
                {
                    return true;
                }
            }
            return false;
        }
        
    }
}
