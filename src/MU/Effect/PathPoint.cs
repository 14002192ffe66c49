/*
 * Holds one waypoint's timing for PlotBezier. With v_bMoveBySpeed set, the segment time comes from
 * v_fSpeed; otherwise the speed comes from v_fTimeLen. PlotBezier.F_Init fills in the velocity
 * vectors and the start offset.
 */
using UnityEngine;

namespace MU.Effect
{
    public class PathPoint : UnityEngine.MonoBehaviour
    {
        public bool v_bMoveBySpeed = true; //用速度来控制速度时间

        public bool v_bSpeedByRot = false;
        public float v_fSpeed = 1.0f;  //移动速度

        public float v_fTimeLen;

        private float m_StartTime;
        private Vector3 m_MoveDir = Vector3.zero;
        private Vector3 m_RotDir = Vector3.zero;

        public Vector3 V_MoveDir
        {
            get { return m_MoveDir; }
            set { m_MoveDir = value; }
        }

        public Vector3 V_RotDir
        {
            get { return m_RotDir; }
            set { m_RotDir = value; }

        }

        public float V_StartTime
        {
            get { return m_StartTime; }
            set { m_StartTime = value; }
        }


    }
}
