/*
 * Queues ring ids as rings are gained and later announces one of them in a ring-skill window.
 * AddRing only enqueues. ShowRingSkillDelay waits until the queue is non-empty and the first plot
 * is not due, then dequeues the oldest id, resolves its skill through GetLearnSkillId, opens the
 * window, plays a sound and clears the queue.
 */
using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.UI.functionOpen;
using UnityEngine;

namespace MU.Scence.Battle
{
    public class RingSkillOpenModel
    {
        private Queue<int> GainRingList = new Queue<int>();

        public RingSkillOpenModel()
        {

        }

        public void AddRing(int ringId)
        {
            GainRingList.Enqueue(ringId);
        }

        /// <summary>
        /// Splits q_skill on ',' and each entry on '_'. The first entry whose front part matches
        /// the player's base job gives the skill, so "a_101,b_202" with b matching yields 202.
        /// Returns 0 for an unknown ring.
        /// </summary>
        public int GetLearnSkillId(int ringId)
        {
            int ret = 0;
            CRing ring = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(ringId);
            if (ring != null)
            {
                if (!string.IsNullOrEmpty(ring.q_skill))
                {
                    int jobId = UtilJob.F_GetBaseJobId(BattleMgr.GetInstance().V_UserModel.V_Job);
                    string[] idsArr = ring.q_skill.Split(',');
                    for (int j = 0; j < idsArr.Length; j++)
                    {
                        string[] strs = idsArr[j].Split('_');
                        if (strs.Length > 1 && UtilJob.F_JudgeCurJobProfession(strs[0],jobId))
                        {
                            ret = int.Parse(strs[1]);
                            break;
                        }
                    }
                }
                // Also reached when a matched id parses as 0. If q_common_value cannot be parsed,
                // TryParse leaves ret at 0.
                if (ret == 0)
                {
                    int.TryParse(ring.q_common_value, out ret);
                }
            }
            return ret;
        }

        public void ShowRingSkillDelay()
        {
            if (GainRingList.Count > 0 && !BattleMgr.GetInstance().V_ShouldPlayFirstPlot)
            {
                int ringId = GainRingList.Dequeue();
                int skillId = GetLearnSkillId(ringId);
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinRingSkillOpen, false, (view) =>
                {
                    WinRingSkillOpen wpy = view as WinRingSkillOpen;
                    wpy.F_Refresh(ringId, skillId);
                });
                EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), EM_EventSoundType.FunctionOrRingOpen);
                // Any other queued rings are discarded, so a call shows only the oldest one.
                GainRingList.Clear();
            }
        }
    }
}
