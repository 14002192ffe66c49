/*
 * Holds a skill's id, model, level, cooldown and type from a SkillInfo and lazily loads three
 * configs keyed by model id and level. UpdateAllAttrs clears all three caches together. Because
 * the fields are public, writing V_ModelID or V_Level directly leaves the caches pointing at the
 * old configs until UpdateAllAttrs runs. The icon path is resolved from the skill-model config's
 * round icon.
 */
using UnityEngine;
using MU.Data.Config;
using MU.Data.Net;
using MU.Manager;
using MU.Base.Ring;
using MU.Tool;
using MU.Define;

namespace MU.Property
{
    public class CSkillItem : IProperty
    {
        CSkillModel m_SkillModelCfg;
        CSkillSource m_SkillSourceCfg;
        CInnateSkill m_InnateSkillCfg;
        public int V_ModelID;
        public int V_Level;
        public int V_CurCD;
        public byte V_Type;

        string m_IconPath = string.Empty;

        public CSkillItem()
        {

        }

        public CSkillItem(SkillInfo pInfo)
        {
            UpdateAllAttrs(pInfo);
        }

        /// <summary>
        /// This cache is cleared by UpdateAllAttrs, so a level change is picked up on the next
        /// read.
        /// </summary>
        public CSkillModel V_SkillModelCfg
        {
            get 
            {
                if (m_SkillModelCfg == null)
                {
                    // If the lookup returns null, the next read retries it because the cache stays
                    // empty.
                    m_SkillModelCfg = DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(V_ModelID, V_Level);
                }
                return m_SkillModelCfg; 
            }
        }

        public CInnateSkill V_InnateSkillCfg
        {
            get
            {
                // This refreshes after UpdateAllAttrs clears the cache. The key format
                // is the same "<modelId>_<level>".
                if (m_InnateSkillCfg == null)
                {
                    m_InnateSkillCfg = DBMgr.GetInstance().V_SkillConfigDB.F_GetInnateSkillById("" + V_ModelID + "_" + V_Level);
                }
                return m_InnateSkillCfg;
            }
        }

        public CSkillSource V_SkillSourceCfg
        {
            get
            {
                if (m_SkillSourceCfg == null)
                {
                    // Looked up by the same model id and level pair as the skill-model config.
                    m_SkillSourceCfg = DBMgr.GetInstance().V_SkillConfigDB.F_GetCanStudySkill(V_ModelID, V_Level);
                }
                return m_SkillSourceCfg;
            }
        }

        public void UpdateAllAttrs(SkillInfo pInfo)
        {
            V_ID = pInfo.skillId;
            V_ModelID = pInfo.skillModelId;
            V_Level = pInfo.skillLevel;
            V_CurCD = pInfo.skillCDTime;
            V_Type = pInfo.type;
            // All three caches are cleared together so none of them can outlive a model or level
            // change.
            m_SkillModelCfg = null;
            m_SkillSourceCfg = null;
            m_InnateSkillCfg = null;
        }

        public string F_GetIconPath()
        {
            // Reading V_SkillModelCfg here triggers the lazy lookup if it has not happened yet.
            string str = V_SkillModelCfg.q_icon_round;
            m_IconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, str);
            return m_IconPath;
        }
    }
}
