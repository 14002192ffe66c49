/*
 * Slides the object along its local back direction at a speed chosen so it covers the horizontal
 * distance to an end point in 0.5 seconds, then removes this component.
 */
using UnityEngine;

namespace MU.UI.entityEff
{
    public class DeadFlyEff : BaseMonoBehaviour
    {
        private float m_FlySpeed;

        private float m_FlyTime = 0.5f;

        public DeadFlyEff()
        {
        }

        /// <summary>
        /// 初始化飞行数据
        /// </summary>
        public void F_InitFlyInfo(Vector3 pEndPos)
        {
            // Both points are flattened to y = 0, so the distance is horizontal only.
            Vector3 CurPos = Vector3.zero;
            CurPos.x = gameObject.transform.position.x;
            CurPos.y = 0;
            CurPos.z = gameObject.transform.position.z;
            pEndPos.y = 0;
           
            float dis = Vector3.Distance(CurPos, pEndPos);
            // For example, a distance of 3 over 0.5 gives a speed of 6 units per second.
            m_FlySpeed = dis / m_FlyTime;//飞行速度=距离/时间

            // Only this component is destroyed after the fly time, which stops the motion; the
            // GameObject stays.
            Destroy(this, m_FlyTime);
        }

        void Update()
        {
            // Translate uses local space here, and speed stays 0 until F_InitFlyInfo is called.
            gameObject.transform.Translate(Vector3.back * m_FlySpeed * Time.deltaTime);
        }


    }//Class_over
}
