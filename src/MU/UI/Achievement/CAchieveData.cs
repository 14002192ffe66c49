/*
 * Client copy of one achievement's server record; the integer complete and reward flags become
 * true only when exactly 1.
 */
using UnityEngine;
using MU.Data.Net;
using MU.Data.Config;
using MU.Manager;

namespace MU.UI.Achievement
{
    public class CAchieveData
    {
        public int V_AchieveId;
        public int V_Num;
        public bool V_Complete;
        public long V_CompleteTime;
        public bool V_HasGet;
        public string V_Content;

        public CAchieveData(AchievementInfo info)
        {
            F_UpdateAllAttr(info);
        }

        public void F_UpdateAllAttr(AchievementInfo info)
        {
            // A null info leaves every field as it was, which is the defaults for a new instance.
            if(null == info)
            {
                return;
            }

            V_AchieveId = info.achievenmentId;
            V_Num = info.num;
            V_Complete = info.complete == 1;
            V_CompleteTime = info.time;
            V_HasGet = info.reward == 1;
            V_Content = info.content;
        }
    }
}
