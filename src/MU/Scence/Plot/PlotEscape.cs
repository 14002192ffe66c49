/*
 * Moves a plot monster to a random walkable spot near it when F_ExecuteAi is called, then waits
 * for OnReachGrid to report arrival. m_IsMoveScape blocks a second escape until the reached grid
 * is within 1 unit of the chosen target. F_Init must run first to supply the source entity and the
 * motor.
 */
using UnityEngine;
using MU.Scence.Battle.EntityView;
using Pathfinding;
using MU.Entity;
using MU.Entity.Motor;

namespace MU.Scence.Plot
{
    /// <summary>
    /// 逃脱 动作
    /// </summary>
    public class PlotEscape : BaseMonoBehaviour
    {
        private EntityFightView m_Cur;
        private EntityFightView m_Target;
        /// <summary>
        /// 移动到目标点
        /// </summary>
        private Vector2 m_TargetGrid = Vector2.zero;
        private PlotMonsterMotor m_plotMotor;
        private bool m_IsMoveScape;
        int moveSpeed = 300;
        public void F_Init(EntityFightView pSource, EntityFightView pTarget, PlotAttack pBelmeza, PlotMove pMove, PlotMonsterMotor pMotor, Monster pInfo)
        {
            m_Cur = pSource;
            m_Target = pTarget;
            m_plotMotor = pMotor;
        }

        public bool F_IsConditions()
        {
            return false;
        }

        public void F_ExecuteAi()
        {
            ToEscape();
        }

        void Update()
        {

        }

        void ToEscape()
        {
            // Only one escape move is issued at a time.
            if (m_IsMoveScape == true)
                return;
            m_IsMoveScape = true;
            // The motor speed is moveSpeed divided by EntityPos.V_METER_PIXEL_LEN.
            m_plotMotor.V_Speed = moveSpeed / (float)EntityPos.V_METER_PIXEL_LEN;
            Vector3 newPosition = m_Cur.V_EntityPos.V_World;

            // The int overload of Random.Range excludes its maximum, so the sampling square's
            // half-width is 3 or 4.
            float range = UnityEngine.Random.Range(3, 5);
            int Count = 8;
            float x, z;
            // Eight random offsets are tried, and the last one whose nearest A* grid node is
            // walkable wins. If none is walkable, the move target stays the current position.
            do {
                x = UnityEngine.Random.Range(-range, range);
                z = UnityEngine.Random.Range(-range, range);
                Vector3 pos = m_Cur.V_EntityPos.V_World + new Vector3(x, 0, z);
                GridNode gridnode = AstarPath.active.GetNearest(pos).node as GridNode;
                if (gridnode != null && gridnode.Walkable) {
                    newPosition = pos;
                }
            } while (--Count > 0);
            m_Cur.F_ChangeToMove(string.Empty);
            m_Cur.F_Move(newPosition, 0);
            m_TargetGrid = EntityPos.F_World2Grid(newPosition);
        }

        public void OnReachGrid(Vector2 pV2)
        {
            if (m_IsMoveScape == false)
            {
                return;
            }
            if (m_Target != null)
            {
                // Arrival counts only within 1 grid unit of the target and only while a target
                // entity is set; the escape flag then clears.
                float fDis = Vector2.Distance(pV2, m_TargetGrid);
                if (fDis < 1.0f)
                {

                    m_IsMoveScape = false;
                    m_TargetGrid = Vector2.zero;
                }
            }
        }
    }
}
