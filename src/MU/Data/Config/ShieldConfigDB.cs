/*
 * Serves shield config from three tables, each read on first access through a lazy property.
 * F_UnLoadNoUseConfigInfo drops each table, so the next access reads it again. Advanced and skill
 * rows use string keys of the form "id_star" and "skillId_level", built with the same format in
 * the getters. The maximum step, level and per-step star values are cached once computed.
 */
using System.Collections.Generic;
using MU.Base.DB;
using MU.Manager;

namespace MU.Data.Config {
    public class ShieldConfigDB : ConfigBase {
        #region Private Member
        private Dictionary<int, CShield> shieldCfgs;
        private Dictionary<string, CShieldAdvanced> shieldAdvancedCfgs;
        private Dictionary<string, CShieldSkill> shieldSkillCfgs;
        /// <summary>
        /// -1 marks these maxima as not yet computed. Unlike m_MaxStars, F_UnLoadNoUseConfigInfo
        /// does not reset them.
        /// </summary>
        private int m_MaxStep = -1;
        private int m_MaxLv = -1;
        private Dictionary<int, int> m_MaxStars;
        #endregion

        #region MonoBehaviour
        private Dictionary<int, CShield> m_ShieldCfgs {
            get {
                if (shieldCfgs == null) {
                    shieldCfgs = ReadTable<int, CShield>(CShield.TableName);
                }
                return shieldCfgs;
            }
        }

        private Dictionary<string, CShieldAdvanced> m_ShieldAdvancedCfgs {
            get {
                if (shieldAdvancedCfgs == null) {
                    shieldAdvancedCfgs = ReadTable<string, CShieldAdvanced>(CShieldAdvanced.TableName);
                }
                return shieldAdvancedCfgs;
            }
        }

        private Dictionary<string, CShieldSkill> m_ShieldSkillCfgs {
            get {
                if (shieldSkillCfgs == null) {
                    shieldSkillCfgs = ReadTable<string, CShieldSkill>(CShieldSkill.TableName);
                }
                return shieldSkillCfgs;
            }
        }

        public ShieldConfigDB() { }

        public override void F_InitConfigInfo() { }

        public override void F_UnLoadNoUseConfigInfo() {
            if (shieldCfgs != null) {
                shieldCfgs.Clear();
                shieldCfgs = null;
            }
            if (shieldSkillCfgs != null) {
                shieldSkillCfgs.Clear();
                shieldSkillCfgs = null;
            }
            if (shieldAdvancedCfgs != null) {
                shieldAdvancedCfgs.Clear();
                shieldAdvancedCfgs = null;
            }
            if (m_MaxStars != null) {
                m_MaxStars.Clear();
            }
        }
        #endregion

        #region Common
        public CShield F_GetShieldCfg(int id) {
            if (m_ShieldCfgs.ContainsKey(id)) {
                return m_ShieldCfgs[id];
            }
            return null;
        }

        public CShieldAdvanced F_GetShieldAdvancedCfg(int id, int star) {
            // For example, id 3 and star 5 look up the key "3_5".
            string key = string.Format("{0}_{1}", id, star);
            if (m_ShieldAdvancedCfgs.ContainsKey(key)) {
                return m_ShieldAdvancedCfgs[key];
            }
            return null;
        }

        public int F_GetMaxStep() {
            // Scans all advanced rows for the highest q_stairs. With no rows the value stays -1,
            // -1 is returned, and the scan repeats on the next call.
            if (m_MaxStep < 0) {
                foreach (CShieldAdvanced advanced in m_ShieldAdvancedCfgs.Values) {
                    if (advanced.q_stairs > m_MaxStep) {
                        m_MaxStep = advanced.q_stairs;
                    }
                }
            }
            return m_MaxStep;
        }
        public int F_GetMaxLv() {
            if (m_MaxLv < 0) {
                // The maximum level is the largest CShield key, found by sorting the keys
                // ascending. An empty table returns 0 and nothing is cached.
                List<int> lvs = new List<int>(m_ShieldCfgs.Keys);
                int count = lvs.Count;
                if (count < 1) {
                    return 0;
                } else {
                    if (lvs.Count > 1) {
                        lvs.Sort();
                    }
                    m_MaxLv = lvs[count - 1];
                }
            }
            return m_MaxLv;
        }
        public Dictionary<int, CShieldSkill> F_GetAllShieldSkill() {
            // Keeps one row per skill id: the one with the lowest q_skill_level. For example, rows
            // for skill 7 at levels 3 and 1 leave the level 1 row.
            Dictionary<int, CShieldSkill> dict = new Dictionary<int, CShieldSkill>();
            foreach (CShieldSkill skillInfo in m_ShieldSkillCfgs.Values) {
                if (!dict.ContainsKey(skillInfo.q_skill_id) || dict[skillInfo.q_skill_id].q_skill_level > skillInfo.q_skill_level) {
                    dict[skillInfo.q_skill_id] = skillInfo;
                }
            }
            return dict;
        }

        public CShieldSkill F_GetShieldSkillCfg(int skillId, int lv) {
            string key = string.Format("{0}_{1}", skillId, lv);
            if (m_ShieldSkillCfgs.ContainsKey(key)) {
                return m_ShieldSkillCfgs[key];
            }
            return null;
        }

        public int F_GetMaxStar(int step) {
            // Caches the highest q_star for each step, storing 0 for a step with no rows.
            // F_UnLoadNoUseConfigInfo empties this cache, so each step is computed again
            // afterwards.
            if (m_MaxStars == null) {
                m_MaxStars = new Dictionary<int, int>();
            }
            if (m_MaxStars.ContainsKey(step)) {
                return m_MaxStars[step];
            }
            int star = 0;
            foreach (CShieldAdvanced advanced in m_ShieldAdvancedCfgs.Values) {
                if (advanced.q_stairs == step && advanced.q_star > star) {
                    star = advanced.q_star;
                }
            }
            m_MaxStars[step] = star;
            return star;
        }
        #endregion
    }
}
