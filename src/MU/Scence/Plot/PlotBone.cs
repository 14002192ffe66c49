/*
 * Runs a plot monster's one-time birth skill. F_Init loads the skill at level 1 from the monster's
 * config, and F_IsConditions stays true only until F_ExecuteAi fires it while the view is alive.
 * F_ExecuteAi casts on the plot hero when the hero is in range, and otherwise passes the skill to
 * the view's F_ChangeToAttack.
 */
using MU.Data.Config;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle.EntityView;

namespace MU.Scence.Plot
{
    /// <summary>
    /// Plot monster AI: birth. A monster with a birth skill (q_birth_skill) uses it once, right after
    /// it appears, before any other decision.
    /// </summary>
    public class PlotBone : BaseMonoBehaviour
    {
        private PlotMonsterView m_View;
        private CSkillModel m_BirthSkill;
        private bool m_Done;

        public void F_Init(PlotMonsterView pView, Monster pInfo)
        {
            m_View = pView;
            // Starting as done means a monster with no birth skill, or with no skill row for it,
            // never passes F_IsConditions.
            m_Done = true;
            if (pInfo != null && pInfo.V_MonsterConfig != null && pInfo.V_MonsterConfig.q_birth_skill > 0)
            {
                m_BirthSkill = DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(pInfo.V_MonsterConfig.q_birth_skill, 1);
                m_Done = m_BirthSkill == null;
            }
        }

        public bool F_IsConditions()
        {
            return !m_Done && m_View != null && !m_View.F_IsDead();
        }

        public void F_ExecuteAi()
        {
            // Set before acting, so later F_IsConditions calls return false whichever branch runs.
            m_Done = true;
            EntityFightView target = PlotObjMgr.GetInstance().V_PlotView;
            if (target != null && UnityEngine.Vector2.Distance(target.V_EntityPos.V_Grid, m_View.V_EntityPos.V_Grid) <= PlotSkillMgr.F_GetSkillRange(m_BirthSkill))
            {
                PlotSkillMgr.GetInstance().F_MonsterUseSkill(m_View, m_BirthSkill, target);
            }
            else
            {
                // Reached when there is no plot hero or the hero is out of the skill's range.
                m_View.F_ChangeToAttack(m_BirthSkill.q_attack_id, m_BirthSkill);
            }
        }
    }
}
