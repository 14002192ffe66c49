/*
 * Loads the reward rows and sorts them by q_score ascending. F_GetAngmarExpInfo returns the first
 * row scoring above a given score. F_GetAngmarStage returns the position of the row with the same
 * score as a given reward, which is that row's index in sorted order.
 */
using System;
using System.Collections.Generic;
using MU.Base.DB;

namespace MU.Data.Config
{
    public class CAngmarExpDB : ConfigBase
    {
        private List<CAngemaReward> m_rewardList = new List<CAngemaReward>();
        public CAngmarExpDB() { }

        public override void F_InitConfigInfo()
        {
            m_rewardList.Clear(); 
            CAngemaReward info = null;
            CfgManager.GetInstance().Foreach<CAngemaReward>(CAngemaReward.TableName,(obj)=>
            {
                info = (CAngemaReward)obj;
                m_rewardList.Add(info);
                return false;
            });

            // The ascending order is what makes the first-greater search below return the nearest
            // higher score; null rows compare equal.
            m_rewardList.Sort((CAngemaReward r1, CAngemaReward r2) =>
            {
                if (r1 != null && r2 != null)
                {
                    return r1.q_score.CompareTo(r2.q_score);
                }
                return 0;
            });

        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            if(m_rewardList != null)
                m_rewardList.Clear();
        }

        public int F_GetExpCount()
        {
            if (m_rewardList != null)
                return m_rewardList.Count;
            return 0;
        }

        public CAngemaReward F_GetAngmarExpInfo(int pScore)
        {
            if (m_rewardList != null)
            {
                // With scores 100, 200 and 300, pScore 150 returns the 200 row, while pScore 300
                // or more returns null.
                for (int i = 0; i < m_rewardList.Count; i++)
                {
                    if (m_rewardList[i].q_score > pScore)
                    {
                        return m_rewardList[i];
                    }
                }
            }
            return null;
        }

        public int F_GetAngmarStage(CAngemaReward pReward)
        {
            if(m_rewardList != null && pReward != null)
            {
                for (int i = 0; i < m_rewardList.Count; i++) {
                    if (m_rewardList[i].q_score == pReward.q_score)
                    {
                        return i;
                    }
                }
            }
            // A null reward or a score not found in the list gives the list count; with three rows
            // that is 3.
            return m_rewardList.Count;
        }
    }
}
