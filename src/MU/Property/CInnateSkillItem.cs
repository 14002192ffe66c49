/*
 * Holds a skill's model id, level, cooldown and type as copied from a SkillInfo. The innate-skill
 * config is looked up lazily by a "<model>_<level>" key.
 */
using UnityEngine;
using MU.Data.Config;
using MU.Data.Net;
using MU.Manager;

namespace MU.Property
{
    public class CInnateSkillItem : IProperty
    {
        CInnateSkill m_InnateSkillCfg;
        public int V_ModelID;
        public int V_Level;
        public int V_CurCD;
        public byte V_Type;

        /// <summary>
        /// Remembers the level used for the last lookup; -1 forces a lookup on the first read.
        /// </summary>
        int m_preLv = -1; 

        public CInnateSkillItem()
        {

        }

        public CInnateSkillItem(SkillInfo pInfo)
        {
            UpdateAllAttrs(pInfo);
        }

        public CInnateSkill V_InnateSkillCfg
        {
            get 
            {
                // The config is fetched again only when the level has changed since the last
                // lookup; a model id change alone does not trigger a new lookup.
                if (m_InnateSkillCfg == null || m_preLv != V_Level)
                {
                    m_preLv = V_Level;
                    m_InnateSkillCfg = DBMgr.GetInstance().V_SkillConfigDB.F_GetInnateSkillById("" + V_ModelID+"_"+ V_Level);
                }
                return m_InnateSkillCfg; 
            }
        }

        public void UpdateAllAttrs(SkillInfo pInfo)
        {
            V_ID = pInfo.skillId;
            V_ModelID = pInfo.skillModelId;
            V_Level = pInfo.skillLevel;
            V_CurCD = pInfo.skillCDTime;
            V_Type = pInfo.type;
        }
    }
}
