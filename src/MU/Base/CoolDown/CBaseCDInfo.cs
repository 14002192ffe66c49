/*
 * Tracks one cooldown on Unity's real-time clock, which ignores time scale. F_SetCoolDownInfo
 * records the start and computes the end time. F_GetLastCDTime returns the seconds still left,
 * clamped to zero once the end has passed.
 */
using MU.Define;
using UnityEngine;

namespace MU.Base.CoolDown
{
    public class CBaseCDInfo
    {
        protected float m_StartTime;
        protected float m_EndTime;
        protected float m_LeftCDTime;
        public float V_NeedCoolDownTime;

        public float F_GetLastCDTime()
        {
            m_LeftCDTime = m_EndTime - Time.realtimeSinceStartup;
            if(m_LeftCDTime<=0)
            {
                m_LeftCDTime = 0;
            }
            return m_LeftCDTime;
        }

        public void F_SetCoolDownInfo(float pNeedCDTime)
        {
            V_NeedCoolDownTime = pNeedCDTime;
            m_StartTime= Time.realtimeSinceStartup;
            m_EndTime = m_StartTime + V_NeedCoolDownTime;
        }

        public void F_CountCDTime()
        {
            F_GetLastCDTime();
        }
    }
}
