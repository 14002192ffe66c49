/*
 * Holds the achievement rows as the dictionary CfgManager returns, keyed by id; lookups return
 * null for an unknown id.
 */
using MU.Base.DB;
using System.Collections.Generic;

namespace MU.Data.Config
{
    public class CAchievementConfigDB:ConfigBase
    {
        /// <summary>
        /// Null until F_InitConfigInfo runs, so unload, lookup or the getter used before init throw
        /// or return null.
        /// </summary>
        private Dictionary<int, CAchieve> m_AchieveInfo;
        public CAchievementConfigDB()
        {

        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            m_AchieveInfo.Clear();
        }

        public override void F_InitConfigInfo()
        {
            m_AchieveInfo = CfgManager.GetInstance().getAllCfgItems<int, CAchieve>(CAchieve.TableName);
        }

        public CAchieve F_GetAchieveInfo(int pAchieveId)
        {
           
            if (m_AchieveInfo.ContainsKey(pAchieveId))
            {
                return m_AchieveInfo[pAchieveId];
            }
            return null;
        }

        public Dictionary<int, CAchieve> F_GetAllAchieveInfos()
        {
            return m_AchieveInfo;
        }

    }
}
