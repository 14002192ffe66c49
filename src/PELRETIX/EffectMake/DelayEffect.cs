/*
 * Shows its object only inside a time window scaled by the effect speed, using the elapsed time
 * that EffectControl passes to F_Update.
 */
using UnityEngine;

namespace MU.EffectMake
{
    /// <summary>
    /// “延迟”表象行为组件, 有显示时间内就显示，没有就直接隐藏
    /// </summary>
    public class DelayEffect : BaseEffect
    {
        //延迟时间
        [SerializeField]
        float v_ShowTime = 0;
        //持续时间
        [SerializeField]
        float v_ShowTimeLen = 5;

        /// <summary>
        /// 更新
        /// </summary>
        public override void F_Update(float fTime)
        {
            // Example: with delay 1, length 5 and speed 2, the object shows from 0.5 s to 3 s. The
            // base clamp keeps the divisor above zero.
            float tiem = v_ShowTime/m_fSpeedZoom;
            float len = (v_ShowTime + v_ShowTimeLen) / m_fSpeedZoom;
            if (fTime >= tiem && fTime <= len)
            {
                if (!gameObject.activeSelf)
                {
                    gameObject.SetActive(true);
                }
            }
            else
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
            }
        }
    }
}
