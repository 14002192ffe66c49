using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle.EntityView;
using UnityEngine;

namespace MU.Scence.Plot
{
    /// <summary>
    /// Plot monster AI: attack. The monster hits the hero with its default skill (q_default_skill)
    /// when the hero stands within the skill's range, once per attack interval (q_attack_speed ms).
    /// </summary>
    public class PlotAttack : BaseMonoBehaviour
    {
        private EntityFightView m_Cur;
        private EntityFightView m_Target;
        private CSkillModel m_Skill;
        private float m_NextAttackTime;
        private float m_Interval = 1f;

        /// <summary>
        /// Attack range in grid cells.
        /// </summary>
        public float V_MaxDis
        {
            get { return PlotSkillMgr.F_GetSkillRange(m_Skill); }
        }

        public void F_Init(EntityFightView pSource, EntityFightView pTarget)
        {
            m_Cur = pSource;
            m_Target = pTarget;
            PlotMonsterView view = pSource as PlotMonsterView;
            PlotMonster model = view != null ? view.F_GetPlotMonsterModel() : null;
            if (model != null && model.V_MonsterConfig != null)
            {
                CMonster cfg = model.V_MonsterConfig;
                if (cfg.q_attack_speed > 0)
                {
                    m_Interval = cfg.q_attack_speed / 1000f;
                }
                // The default skill is the first id of the list ("id" or "id;id" / "id_level").
                if (!string.IsNullOrEmpty(cfg.q_default_skill))
                {
                    string[] ids = cfg.q_default_skill.Split(';', ',', '_');
                    int skillId;
                    if (int.TryParse(ids[0], out skillId))
                    {
                        m_Skill = DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(skillId, 1);
                    }
                }
            }
        }

        public bool F_IsConditions()
        {
            if (m_Cur == null || m_Target == null || m_Target.F_IsDead() || Time.time < m_NextAttackTime)
            {
                return false;
            }
            return Vector2.Distance(m_Cur.V_EntityPos.V_Grid, m_Target.V_EntityPos.V_Grid) <= V_MaxDis;
        }

        public void F_ExecuteAi()
        {
            m_NextAttackTime = Time.time + m_Interval;
            PlotSkillMgr.GetInstance().F_MonsterUseSkill(m_Cur as PlotMonsterView, m_Skill, m_Target);
        }
    }
}
