/*
 * Chase-and-attack step for a plot monster. F_ExecuteAi attacks through the PlotAttack when the
 * target is within its maximum distance; otherwise it picks a point near the target and moves
 * there. Each chase starts a 5 second cooldown that Update counts down and F_IsConditions checks.
 * OnReachGrid re-checks the distance at every reached grid cell, either chasing again or stopping
 * to attack. F_Init must supply the entity, the target and the PlotAttack.
 */
using UnityEngine;
using MU.Scence.Battle.EntityView;
using MU.Entity;

namespace MU.Scence.Plot
{
    /// <summary>
    /// 剧情AI 移动
    /// </summary>
    public class PlotMove : BaseMonoBehaviour
    {
        private EntityFightView m_Cur;
        private EntityFightView m_Target;
        private PlotAttack m_PlotAttack;
        private float m_maxDis;
        private bool m_IsMoveTrace;
        /// <summary>
        /// Chase cooldown in seconds; -1 means none is running.
        /// </summary>
        private float m_traceTime = -1;

        public void F_Init(EntityFightView pSource, EntityFightView pTarget, PlotAttack pBelmeza)
        {
            m_Cur = pSource;
            m_Target = pTarget;
            m_PlotAttack = pBelmeza;
        }

        public bool F_IsConditions()
        {
            if (m_traceTime > 0)
            {
                return false;
            }
            else
                return m_Cur.F_CanMove();
        }

        public void F_ExecuteAi()
        {
            ToMove();
        }

        void Update()
        {
            // Counts down only while non-negative, so after a chase it stops just below zero.
            if (m_traceTime >= 0)
            {
                m_traceTime -= Time.deltaTime;
            }
        }

        void ToMove()
        {
            PlotMonsterView view = m_Cur as PlotMonsterView;
            if (view != null)
            {
                PlotMonster model = m_Cur.F_GetEntityModel() as PlotMonster;
                if (model != null)
                {
                    // Monsters whose config has q_evasive_style 3 neither move nor attack through
                    // this method.
                    if (model.V_MonsterConfig.q_evasive_style == 3)
                    {
                        return;
                    }
                
                }
            }
            if (null != m_PlotAttack)
            {
                Vector2 currentPosition = m_Cur.V_EntityPos.V_Grid;
                float disTance = Vector2.Distance(currentPosition, m_Target.V_EntityPos.V_Grid);//距离比较
                // The attack range is read from PlotAttack on first use, while it is still 0.
                if (m_maxDis == 0)
                {
                    m_maxDis = m_PlotAttack.V_MaxDis;
                }
                if (disTance > m_maxDis)//移动
                {
                    m_IsMoveTrace = true;
                    traceTarget();
                }
                else//攻击
                {
                    m_IsMoveTrace = false;
                    if (m_PlotAttack.F_IsConditions())
                    {
                        m_PlotAttack.F_ExecuteAi();
                    }
                }
            }
        }

        void traceTarget()//追踪并攻击目标
        {
            m_traceTime = 5;
            // Truncates the range to an integer, e.g. 3.7 becomes 3, and that value is used by
            // later comparisons.
            m_maxDis = (int)m_PlotAttack.V_MaxDis;

            Vector3 direction = -m_Target.V_EntityPos.V_World + m_Cur.V_EntityPos.V_World;

            // direction points from the target to this entity, so angle2, within 90 degrees on
            // either side, picks a point on the half circle around the target that faces the
            // mover. The radius is half the range, so a range of 4 gives radius 2.
            float angle = Mathf.Atan2(direction.z, direction.x);//源物体到目标物体的角度 x轴正方向-pi 到 pi
            float angle2 = Random.Range(angle - Mathf.PI / 2, angle + Mathf.PI / 2);//前后90度

            Vector3 tar = m_Target.V_EntityPos.V_World + new Vector3(m_maxDis * 0.5f * Mathf.Cos(angle2), 0, m_maxDis * 0.5f * Mathf.Sin(angle2));
           m_Cur.F_Move(tar,0);
        }


        public void OnReachGrid(Vector2 pV2)
        {
            if (m_IsMoveTrace == false)
            {
                return;
            }
            if (m_Target != null)
            {
                // Distances are compared in grid units. A target still out of range starts another
                // chase leg; in range, movement stops and the attack runs if PlotAttack allows it.
                float fDis = Vector2.Distance(pV2, m_Target.V_EntityPos.V_Grid);
                if (m_maxDis == 0)
                {
                    m_maxDis = m_PlotAttack.V_MaxDis;
                }
                if (fDis > m_maxDis)
                {
                    traceTarget();
                }
                else
                {
                    m_IsMoveTrace = false;
                    if (m_PlotAttack.F_IsConditions())
                    {
                        m_Cur.F_StopMove();
                        m_PlotAttack.F_ExecuteAi();
                    }
                }
            }
        }

        /// <summary>
        /// true 没有寻路或是已寻路到指定位置
        /// </summary>
        /// <returns></returns>
        public bool F_IsTraceMove()
        {
            // While chasing, reports true once the entity has stopped moving.
            if (m_IsMoveTrace == true)
            {
                return !m_Cur.F_IsMoving();
            }
            return true;
        }
    }
}
