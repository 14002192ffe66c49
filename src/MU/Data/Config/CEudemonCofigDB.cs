/*
 * Loads the CMagicbook skill, skill-effect and quality tables at initialization and answers
 * quality, level, skill and bubble queries from them. Derived data is built lazily on first
 * request and cached in fields: minimum-star qualities, per-step quality ID lists, per-step
 * maximum stars, the highest step and level, and the bubble table. F_GetUnLockSkill chains
 * F_GetStepQualitys and F_GetQualityInfo, then parses each quality's skill string. Unloading
 * clears the tables and resets every cache except m_MaxStepLv, so the other lazy builders run
 * again on their next call.
 */
using System.Collections.Generic;
using MU.Base.DB;

namespace MU.Data.Config
{
    public class CEudemonCofigDB : ConfigBase
    {
        private Dictionary<int, CMagicbookBubble> m_EudemonBubbles = new Dictionary<int, CMagicbookBubble>();

        private Dictionary<string, CMagicbookSkill> m_EudemonSkills = new Dictionary<string, CMagicbookSkill>();
        private Dictionary<int, CMagicbookSkilleffect> m_EudemonSkillEffs = new Dictionary<int, CMagicbookSkilleffect>();
        private Dictionary<int, CMagicbookQuality> m_Qualitys = new Dictionary<int, CMagicbookQuality>();

        private List<CMagicbookQuality> m_MinQualitys = new List<CMagicbookQuality>();      // 初始品质的战灵
        private int m_MaxStepLv;    // 最大进阶等级

        /// <summary>
        /// Cache for F_GetMaxStarByStepLv, mapping a step level to the highest q_star seen at that
        /// step.
        /// </summary>
        private Dictionary<int, int> m_MaxLvDict = new Dictionary<int, int>();

        /// <summary>
        /// Cache for F_GetStepQualitys, mapping a step level to the distinct quality IDs at that
        /// step, built in one pass over the quality table.
        /// </summary>
        private Dictionary<int, List<int>> m_StepQualitys = new Dictionary<int, List<int>>();
        /// <summary>
        /// -1 marks the highest level as not yet computed; F_GetMaxEudemonMaxLv rescans while the
        /// value stays below zero.
        /// </summary>
        private int m_MaxLv = -1;

        public int START_STAR_IDX { get { return 1; } } 

        public override void F_InitConfigInfo()
        {
            m_EudemonSkills = ReadTable<string, CMagicbookSkill>(CMagicbookSkill.TableName);
            m_EudemonSkillEffs = ReadTable<int, CMagicbookSkilleffect>(CMagicbookSkilleffect.TableName);
            m_Qualitys = ReadTable<int, CMagicbookQuality>(CMagicbookQuality.TableName);
        }

        void InitEudemonSkillInfo() { }

        public override void F_UnLoadNoUseConfigInfo()
        {
            m_EudemonBubbles.Clear();
            m_MaxLv = -1;
            m_EudemonSkills.Clear();
            m_EudemonSkillEffs.Clear();
            m_Qualitys.Clear();
            m_MinQualitys.Clear();
            m_MaxLvDict.Clear();
            m_StepQualitys.Clear();
        }

        /// <summary>
        /// 根据进阶等级和星级查战灵品质
        /// </summary>
        /// <param name="quality"></param>
        /// <param name="star"></param>
        /// <returns></returns>
        public CMagicbookQuality F_GetEudemonQualityInfo(int quality, int star)
        {
            // Scans every quality row in turn, and the first row matching both step and star wins,
            // in dictionary enumeration order.
            foreach (CMagicbookQuality qe in m_Qualitys.Values)
            {
                if (qe.q_steplv == quality && qe.q_star == star)
                {
                    return qe;
                }
            }

            // 做个保底
            quality = 1;
            star = 1;
            // When nothing matches, the search repeats for step 1, star 1 and returns null only if
            // that row is missing too. Asking for step 9, star 4 with no such row returns the step
            // 1, star 1 row.
            foreach (CMagicbookQuality qe in m_Qualitys.Values)
            {
                if (qe.q_steplv == quality && qe.q_star == star)
                {
                    return qe;
                }
            }
            return null;
        }

        /// <summary>
        /// 战灵品质
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CMagicbookQuality F_GetQualityInfo(int id)
        {
            if (m_Qualitys.ContainsKey(id))
            {
                return m_Qualitys[id];
            }

            return null;
        }

        /// <summary>
        /// 等级信息
        /// </summary>
        /// <param name="lv">战灵等级</param>
        public CMagicbookLevel F_GetEudemonLvConfigInfo(int lv)
        {
            // Read from CfgManager on every call rather than cached in this class.
            return CfgManager.GetInstance().getCfgItemByKey<CMagicbookLevel>(CMagicbookLevel.TableName, lv);
        }

        /// <summary>
        /// 显示技能
        /// </summary>
        public List<int> F_GetAllShowSkills()
        {
            List<int> ret = new List<int>();
            foreach (CMagicbookSkill skill in m_EudemonSkills.Values)
            {
                // Both q_is_precious and q_show must equal 1, and a skill_id is listed once even
                // when several rows share it.
                if (skill.q_is_precious == 1 && skill.q_show == 1 && !ret.Contains(skill.skill_id))
                {
                    ret.Add(skill.skill_id);
                }
            }

            return ret;
        }

        /// <summary>
        /// 技能信息
        /// </summary>
        /// <param name="modelId"></param>
        /// <param name="lv"></param>
        /// <returns></returns>
        public CMagicbookSkill F_GetEudemonSkillInfo(int modelId, int lv)
        {
            // Skill rows are keyed "model_level", so model 5 at level 3 looks up "5_3".
            string key = string.Format("{0}_{1}", modelId, lv);
            if (m_EudemonSkills.ContainsKey(key))
            {
                return m_EudemonSkills[key];
            }

            return null;
        }

        /// <summary>
        /// 技能效果
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CMagicbookSkilleffect F_GetEudemonSkillEffectInfo(int id)
        {
            if (m_EudemonSkillEffs.ContainsKey(id))
            {
                return m_EudemonSkillEffs[id];
            }

            return null;
        }

        /// <summary>
        /// 获取 基础品质配置
        /// </summary>
        /// <returns></returns>
        public List<CMagicbookQuality> F_GetMinEudemonQualitys()
        {
            // Built on the first call from rows with q_star 0 and reused afterwards. The caller
            // receives the cached list itself, so changes made to it persist. If no row has star
            // 0, the scan repeats on each call.
            if (m_MinQualitys.Count == 0)
            {
                foreach (CMagicbookQuality qua in m_Qualitys.Values)
                {
                    if (qua.q_star == 0)
                    {
                        m_MinQualitys.Add(qua);
                    }
                }
            }

            return m_MinQualitys;
        }

        /// <summary>
        /// 获取指定进阶等级的品质列表
        /// </summary>
        /// <param name="step"></param>
        /// <returns></returns>
        public List<int> F_GetStepQualitys(int step)
        {
            // The whole map is built in one pass on the first call while the cache is empty,
            // grouping each quality ID under its q_steplv; later calls only look up. If the
            // quality table is empty at that moment, the build is tried again on the next call.
            if (m_StepQualitys.Count < 1)
            {
                foreach (CMagicbookQuality qua in m_Qualitys.Values)
                {
                    if (!m_StepQualitys.ContainsKey(qua.q_steplv))
                    {
                        m_StepQualitys[qua.q_steplv] = new List<int>();
                    }
                    if (!m_StepQualitys[qua.q_steplv].Contains(qua.q_id))
                    {
                        m_StepQualitys[qua.q_steplv].Add(qua.q_id);
                    }
                }
            }

            if (m_StepQualitys.ContainsKey(step))
            {
                return m_StepQualitys[step];
            }

            // Null for a step with no quality rows; F_GetUnLockSkill checks for this.
            return null;
        }

        public int F_GetMaxStarByStepLv(int stepLv)
        {
            // A computed result is cached even when it is 0, so a step with no rows is not
            // rescanned until unloading clears the cache.
            if (m_MaxLvDict.ContainsKey(stepLv))
            {
                return m_MaxLvDict[stepLv];
            }
            
            int maxLv = 0;
            foreach (CMagicbookQuality qua in m_Qualitys.Values)
            {
                if (qua.q_steplv == stepLv && qua.q_star > maxLv)
                {
                    maxLv = qua.q_star;
                }
            }

            m_MaxLvDict[stepLv] = maxLv;

            return maxLv;
        }

        /// <summary>
        /// 某阶级可以解锁的技能
        /// </summary>
        /// <param name="stepLv"></param>
        /// <returns></returns>
        public List<CMagicbookSkill> F_GetUnLockSkillByStepLv(int stepLv)
        {
            List<CMagicbookSkill> ret = new List<CMagicbookSkill>();
            CMagicbookSkill skill = null;

            return ret;
        }

        /// <summary>
        /// 某阶级可以解锁的技能
        /// </summary>
        /// <param name="step"></param>
        /// <param name="job"></param>
        /// <returns></returns>
        public List<int> F_GetUnLockSkill(int step, int job)
        {
            List<int> ret = new List<int>();

            // Collects, without duplicates, every skill ID that the step's qualities grant to the
            // given job.
            List<int> quaIds = F_GetStepQualitys(step);
            if (quaIds != null && quaIds.Count > 0)
            {
                for (int i = 0; i < quaIds.Count; i++)
                {
                    CMagicbookQuality qua = F_GetQualityInfo(quaIds[i]);
                    if (qua != null && !string.IsNullOrEmpty(qua.q_skill))
                    {
                        // q_skill holds ';'-separated entries of the form job_id1|id2, and job 0
                        // applies to every job. For "0_101|102;2_201", job 2 gets 101, 102 and
                        // 201, while job 1 gets 101 and 102. An entry without '_' is skipped, and
                        // a non-numeric job or ID makes int.Parse throw.
                        string[] skills = qua.q_skill.Split(';');
                        string sk = string.Empty;
                        for (int j = 0; j < skills.Length; j++)
                        {
                            string[] skInfo = skills[j].Split('_');
                            if (skInfo.Length > 1)
                            {
                                int jobId= int.Parse(skInfo[0]);
                                if (job == jobId || jobId == 0)
                                {
                                    sk = skInfo[1];
                                    if (!string.IsNullOrEmpty(sk))
                                    {
                                        string[] sks = sk.Split('|');
                                        for (int k = 0; k < sks.Length; k++)
                                        {
                                            int skillId = int.Parse(sks[k]);
                                            if (!ret.Contains(skillId))
                                            {
                                                ret.Add(skillId);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 获取最大进阶等级
        /// </summary>
        /// <returns></returns>
        public int F_GetMaxStepLv()
        {
            // The scan runs only while the cached value is not positive and keeps the largest
            // q_steplv seen. Unloading does not reset this field, so a value found once is kept
            // for later calls.
            if (m_MaxStepLv <= 0)
            {
                CMagicbookQuality info = null;
                CfgManager.GetInstance().Foreach<CMagicbookQuality>(CMagicbookQuality.TableName, (obj) =>
                {
                    info = obj as CMagicbookQuality;
                    if (info.q_steplv > m_MaxStepLv)
                    {
                        m_MaxStepLv = info.q_steplv;
                    }
                    return false;
                });
            }
            return m_MaxStepLv;
        }

        public int F_GetMaxEudemonMaxLv()
        {
            // 取不到 就是有错
            if (m_MaxLv < 0)
            {
                // Records the highest level value in the level table. If no row has a level above
                // -1, the result stays -1 and the scan runs again on the next call.
                CMagicbookLevel info = null;
                CfgManager.GetInstance().Foreach<CMagicbookLevel>(CMagicbookLevel.TableName, (obj) =>
                {
                    info = obj as CMagicbookLevel;
                    if (info.level > m_MaxLv)
                    {
                        m_MaxLv = info.level;
                    }
                    return false;
                });
            }

            return m_MaxLv;
        }

        #region 对话气泡

        public Dictionary<int, CMagicbookBubble> F_GetAllEudemonBubbles()
        {
            // Filled from CfgManager on the first call while empty and keyed by q_id, so a later
            // row with the same q_id replaces an earlier one.
            if (m_EudemonBubbles.Count == 0)
            {
                CMagicbookBubble info = null;
                CfgManager.GetInstance().Foreach<CMagicbookBubble>(CMagicbookBubble.TableName, (obj) =>
                {
                    info = obj as CMagicbookBubble;
                    m_EudemonBubbles[info.q_id] = info;
                    return false;
                });
            }

            return m_EudemonBubbles;
        }

        public CMagicbookBubble F_GetEudemonBubbleInfo(int id)
        {
            // Reads only the cache, so it returns null until F_GetAllEudemonBubbles has filled it,
            // and again after unloading.
            if (m_EudemonBubbles.ContainsKey(id))
            {
                return m_EudemonBubbles[id];
            }

            return null;
        }
        #endregion
    }
}
