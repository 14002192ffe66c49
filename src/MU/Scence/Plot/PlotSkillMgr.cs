using System.Collections.Generic;
using MU.CoolDown;
using MU.Data.Config;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;

namespace MU.Scence.Plot
{
    /// <summary>
    /// Skills inside a plot fight, worked out on the client (the server knows nothing of plot
    /// monsters): range check, cool-down, attack action and damage through PlotObjMgr.
    /// </summary>
    public class PlotSkillMgr
    {
        private static PlotSkillMgr m_Instance;

        public static PlotSkillMgr GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new PlotSkillMgr();
            }
            return m_Instance;
        }

        /// <summary>
        /// Grid range of a skill (q_range_limit, at least one cell).
        /// </summary>
        public static float F_GetSkillRange(CSkillModel pSkill)
        {
            if (pSkill == null || pSkill.q_range_limit <= 0)
            {
                return 1f;
            }
            return pSkill.q_range_limit;
        }

        /// <summary>
        /// Damage of one hit: attack minus defence (at least 1), plus the skill's own attack, raised by
        /// q_attack_addition ten-thousandths.
        /// </summary>
        public static long F_GetDamage(EntityFight pAttacker, EntityFight pTarget, CSkillModel pSkill)
        {
            long attack = pAttacker != null ? pAttacker.F_GetProperty(EM_Property.ATTACK) : 0;
            long defense = pTarget != null ? pTarget.F_GetProperty(EM_Property.DEFENSE) : 0;
            long damage = attack - defense;
            if (damage < 1)
            {
                damage = 1;
            }
            if (pSkill != null)
            {
                damage += pSkill.q_skill_attack;
                damage = damage * (10000 + pSkill.q_attack_addition) / 10000;
            }
            return damage < 1 ? 1 : damage;
        }

        /// <summary>
        /// The hero uses pSkill on pTarget (null: on the monsters around). A target out of range makes
        /// the hero walk up first with the skill kept for arrival; a skill in cool-down is refused.
        /// True when the skill was used.
        /// </summary>
        public bool F_UserUseSkill(CSkillModel pSkill, PlotPlayerView pUser, EntityFightView pTarget, bool pIsClick)
        {
            if (pSkill == null || pUser == null || pUser.F_IsDead())
            {
                return false;
            }
            if (CoolDownMgr.GetInstance().F_IsUseSkillInCD(pSkill))
            {
                // As on the map, the touch leaves nothing queued.
                pUser.F_BreakAutoUseSkill();
                return false;
            }
            float range = F_GetSkillRange(pSkill);
            if (pTarget != null && !pTarget.F_IsDead())
            {
                float dis = UnityEngine.Vector2.Distance(pTarget.V_EntityPos.V_Grid, pUser.V_EntityPos.V_Grid);
                if (dis > range)
                {
                    pUser.V_WantNextUseSkill = pSkill;
                    pUser.V_RunToUseSkill = true;
                    // On arrival the queued skill is used (a later touch on the way replaces it), as the map's SkillMgr does: on the
                    // next tick, after the motor's stop, so that a target gone out of range is walked to again with its arrival.
                    pUser.F_Move(pTarget.V_EntityPos.V_World, (int)range, delegate
                    {
                        Core.Timer.TimerHeap.AddTimer(0, 0, delegate
                        {
                            if (pUser != null && pUser.V_RunToUseSkill && pUser.V_WantNextUseSkill != null)
                            {
                                F_UserUseSkill(pUser.V_WantNextUseSkill, pUser, pTarget, pIsClick);
                            }
                        });
                    });
                    return false;
                }
            }

            // The use ends the hero's auto use, so a later touch uses its skill (PlotNormalSkillUI only queues one while it lasts).
            pUser.F_BreakAutoUseSkill();
            pUser.F_ChangeToAttack(pSkill.q_attack_id, pSkill);
            CoolDownMgr.GetInstance().F_UseSkillToCoolDown(pSkill);

            List<EntityFightView> targets = new List<EntityFightView>();
            if (pTarget != null && !pTarget.F_IsDead())
            {
                targets.Add(pTarget);
            }
            // Area skills, and skills with no target, hit every standing plot monster in reach.
            if (pTarget == null || pSkill.q_area_shape > 0)
            {
                float area = System.Math.Max(range, pSkill.q_circular_radius);
                AllViewMgr all = BattleMgr.GetInstance().V_AllViewMgr;
                List<long> ids = new List<long>(PlotObjMgr.GetInstance().V_DeadMonsterId);
                for (int i = 0; i < ids.Count && all != null && all.V_PlotMonsterListView != null; i++)
                {
                    PlotMonsterView view;
                    if (all.V_PlotMonsterListView.V_DicMonsterView.TryGetValue(ids[i], out view) && view != null && !targets.Contains(view)
                        && UnityEngine.Vector2.Distance(view.V_EntityPos.V_Grid, pUser.V_EntityPos.V_Grid) <= area)
                    {
                        targets.Add(view);
                    }
                }
            }
            EntityFight attacker = pUser.F_GetEntityFightModel();
            for (int i = 0; i < targets.Count; i++)
            {
                PlotObjMgr.GetInstance().F_Hurt(targets[i], F_GetDamage(attacker, targets[i].F_GetEntityFightModel(), pSkill));
            }
            return true;
        }

        /// <summary>
        /// A plot monster hits pTarget (the hero) with pSkill (null: a plain hit).
        /// </summary>
        public void F_MonsterUseSkill(PlotMonsterView pMonster, CSkillModel pSkill, EntityFightView pTarget)
        {
            if (pMonster == null || pTarget == null || pMonster.F_IsDead())
            {
                return;
            }
            pMonster.F_ChangeToAttack(pSkill != null ? pSkill.q_attack_id : string.Empty, pSkill);
            PlotObjMgr.GetInstance().F_Hurt(pTarget, F_GetDamage(pMonster.F_GetEntityFightModel(), pTarget.F_GetEntityFightModel(), pSkill));
        }
    }
}
