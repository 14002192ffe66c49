using UnityEngine;

namespace MU.EffectMake
{
    /// <summary>
    /// 一个特技效果的父类
    /// </summary>
    public class BaseEffect : MonoBehaviour
    {
        /// <summary>
        /// 当前特技的速度缩放
        /// </summary>
        protected float m_fSpeedZoom = 1;
        /// <summary>
        /// 设置播放速度
        /// </summary>
        public virtual void F_SetSpeedZoom(float fZoom)
        {
            // Speed is clamped to a small positive value because subclasses divide by it; for
            // example 0 becomes 0.0001, which pushes delays out to 10000 times their length.
            m_fSpeedZoom = fZoom;
            if (m_fSpeedZoom <= 0)
            {
                m_fSpeedZoom = 0.0001f;
            }
        }
        /// <summary>
        /// 执行一个特技功能
        /// </summary>
        public virtual void F_StartFun(EffectControl pInfo)
        {
        }
        /// <summary>
        /// 播放
        /// </summary>
        public virtual void F_Play()
        {

        }

        /// <summary>
        /// 显示时间更新
        /// </summary>
        /// <param name="fTime"></param>
        public virtual void F_Update(float fTime)
        {

        }
    }
}
