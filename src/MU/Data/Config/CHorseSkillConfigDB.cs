/*
 * Indexes horse skill config rows, read once through CfgManager, into three lookups: by row id, by
 * skill group (q_skill_id), and by the text form of q_need_level. The skill-group lookup collects
 * the row ids of each group's levels. F_InitConfigInfo fills the lookups and
 * F_UnLoadNoUseConfigInfo empties them, so between an unload and the next init, queries return
 * null, zero or empty results. F_GetHorseSkillList pairs these rows with CHouseConfigDB, reached
 * through DBMgr, to find the first-level skill each horse level of a layer grants.
 */
using System.Collections.Generic;
using MU.Manager;

namespace MU.Data.Config
{
    public class CHorseSkillConfigDB : MU.Base.DB.ConfigBase
    {
        /// <summary>
        /// Maps a row id to its row; the loader's Add throws ArgumentException on a repeated q_id.
        /// </summary>
        private Dictionary<int, CHorseSkill> m_HorseSkillDic = new Dictionary<int, CHorseSkill>();
        /// <summary>
        /// Maps a skill group id to the ids of its rows in table order; the list length is the
        /// group's level count returned by GetSkillMaxNum.
        /// </summary>
        private Dictionary<int, List<int>> m_HorseSkillGroup= new Dictionary<int, List<int>>();
        /// <summary>
        /// Keyed by q_need_level as text; F_GetFreeSkillKeys reads each key as two '_'-separated
        /// integers, layer first and horse level second.
        /// </summary>
        private Dictionary<string, List<int>> m_HorseSkillOpenDic = new Dictionary<string, List<int>>();

        public CHorseSkillConfigDB()
        {
            
        }


        public override void F_InitConfigInfo()
        {
            InitHorseSkillInfo();
        }
        /// <summary>
        /// The getters hand out these same dictionary instances, so callers still holding them also
        /// see them emptied.
        /// </summary>
        public override void F_UnLoadNoUseConfigInfo()
        {
            m_HorseSkillDic.Clear();
            m_HorseSkillGroup.Clear();
            m_HorseSkillOpenDic.Clear();
        }
        /// <summary>
        /// A second call without an unload in between makes Dictionary.Add throw on the first
        /// repeated id.
        /// </summary>
        private void InitHorseSkillInfo()
        {
            CHorseSkill info = null;
            CfgManager.GetInstance().Foreach<CHorseSkill>(CHorseSkill.TableName, (obj) =>
            {
                info = (CHorseSkill)obj;
                m_HorseSkillDic.Add(info.q_id, info);
                if (m_HorseSkillGroup.ContainsKey(info.q_skill_id))
                {
                    m_HorseSkillGroup[info.q_skill_id].Add(info.q_id);
                }
                else
                {
                    List<int> idList = new List<int>();
                    idList.Add(info.q_id);
                    m_HorseSkillGroup.Add(info.q_skill_id, idList);
                }
                if (m_HorseSkillOpenDic.ContainsKey(info.q_need_level.ToString()))
                {
                    m_HorseSkillOpenDic[info.q_need_level.ToString()].Add(info.q_id);
                }
                else
                {
                    List<int> openIdList = new List<int>();
                    openIdList.Add(info.q_id);
                    m_HorseSkillOpenDic.Add(info.q_need_level.ToString(), openIdList);
                }
                return false;
            }); 
        }

        /// <summary>
        /// 获取指定阶级和等级下已开放的技能Id
        /// </summary>
        public List<int> F_GetFreeSkillKeys(int pLayer, int pLev)
        {
            // Every open key is checked: with keys "2_5" and "2_9", pLayer 2 and pLev 7 collect
            // only the ids under "2_5". A key without '_' or with non-numeric parts makes the
            // indexing or int.Parse throw.
            List<int> freeKeyId = new List<int> ();
            Dictionary<string, List<int>>.Enumerator enumerator = m_HorseSkillOpenDic.GetEnumerator();
            while (enumerator.MoveNext())
            {
                string[] lxKeys = enumerator.Current.Key.Split('_');
                int layer = int.Parse(lxKeys[0]);
                int opHorseLev = int.Parse(lxKeys[1]);
                if (layer == pLayer &&opHorseLev<=pLev )
                {
                    freeKeyId.AddRange(enumerator.Current.Value);
                }
            }
            enumerator.Dispose();
            return freeKeyId;
        }

        /// <summary>
        /// Returns the live dictionary, so changes made by the caller alter this config store.
        /// </summary>
        public Dictionary<int, CHorseSkill> F_GetAllHorseSkill()
        {
            return m_HorseSkillDic;
        }

        /// <summary>
        /// 根据坐骑的当前阶级，获取这个质量坐骑可以修炼的技能
        /// </summary>
        public List<CHorseSkill> F_GetHorseSkillList(int pLayer)
        {
            // Stays null when no level yields a skill, so callers receive null rather than an
            // empty list.
            List<CHorseSkill> skillList=null;
            int maxLev = DBMgr.GetInstance().V_HouseConfigDB.F_GetHouseMaxLev(pLayer);
            for (int i = 1; i <= maxLev; i++)
            {
                // GetHouseConfig falls back to the layer 1 level 1 row when a level is absent, so
                // gaps inside 1..maxLev still contribute that row's skill.
                CHorse horseConfig = DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(pLayer, i);
                if (!string.IsNullOrEmpty(horseConfig.q_skill))
                {
                    // q_skill holds a skill group id, and int.Parse throws on non-numeric text.
                    // Only level 1 of that group is looked up.
                    int skill = int.Parse(horseConfig.q_skill);
                    CHorseSkill skillConfig = F_GetHorseSkillByGroupIdAndLevel(skill, 1);
                    if (skillConfig != null)
                    {
                        if (skillList == null)
                        {
                            skillList = new List<CHorseSkill>();
                        }
                        skillList.Add(skillConfig);
                    }

                }
            }
            return skillList;
        }

        public Dictionary<int,List<int>>F_GetSkillGroupDic()
        {
            return m_HorseSkillGroup;
        }
       public CHorseSkill F_GetHorseSkillByKeyId(int id)
        {
            if (m_HorseSkillDic.ContainsKey(id))
                return m_HorseSkillDic[id];
            return null;
        }

        /// <summary>
        /// Scans every row linearly and returns the first match on both group id and level in
        /// enumeration order, or null when none match.
        /// </summary>
        public CHorseSkill F_GetHorseSkillByGroupIdAndLevel(int id, int level)
        {
            CHorseSkill skillConfig = null;
            Dictionary<int, CHorseSkill>.Enumerator enumerator = m_HorseSkillDic.GetEnumerator();
            
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value.q_skill_id == id)
                {
                    if (enumerator.Current.Value.q_level == level)
                    {
                        skillConfig = enumerator.Current.Value;
                        break;
                    }
                }
            }
            enumerator.Dispose();
            return skillConfig;
        }

        /// <summary>
        /// Returns the number of rows, that is levels, recorded for the group, or 0 for an unknown
        /// group.
        /// </summary>
        public int GetSkillMaxNum(int groupId)
        {
            if (m_HorseSkillGroup.ContainsKey(groupId))
            {
                return m_HorseSkillGroup[groupId].Count;
            }

            return 0;

        }

        /// <summary>
        /// Counts distinct skill groups, not rows.
        /// </summary>
        public int GetSkillTotalNum()
        {
            return m_HorseSkillGroup.Count;
        }
    }
}
