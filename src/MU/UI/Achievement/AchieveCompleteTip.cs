/*
 * Floating text shown when an achievement is completed. F_Init writes only the completion time,
 * converted from milliseconds by the shared util. The setters let a caller configure the position
 * tween's path and duration and give every alpha tween the same range and duration. Start hooks
 * the end of the position tween to raise the public m_bDestroy flag.
 */
using UnityEngine;
using MU.Scence.Battle;
using MU.Define;
using MU.Manager;

namespace MU.UI.Achievement
{
    /// <summary>
    /// 成就完成时飘字提示
    /// </summary>
    public class AchieveCompleteTip : BaseMonoBehaviour
    {
        [SerializeField]
        private TweenPosition m_TweenPos;//位置动画
        [SerializeField]
        private TweenAlpha[] m_TweenAlphaList; 
        [SerializeField]
        private UILabel m_txt_curPoint;
        [SerializeField]
        private UILabel m_txt_completeTime;
        [SerializeField]
        private UILabel m_txt_title;
        [SerializeField]
        private UILabel m_txt_content;
        /// <summary>
        /// Set true only when the position tween finishes. This class never reads or clears it and
        /// does not destroy itself.
        /// </summary>
        [HideInInspector]
        public bool m_bDestroy = false;

        public void F_Init(CAchieveData pBaseAchieve)
        {
            m_txt_completeTime.text = MU.Common.Util.F_MilliSecondTimeToString(pBaseAchieve.V_CompleteTime);
        }

        /// <summary>
        /// 设置位置动画移动持续时间
        /// </summary>
        public void SeDurationTime(float fTime)
        {
            // Without an assigned position tween, the duration and from/to setters do nothing.
            if (m_TweenPos != null)
                m_TweenPos.duration = fTime;
        }

        /// <summary>
        /// 设置位置动画from,to值
        /// </summary>
        public void F_SetTweenPosition(Vector3 from, Vector3 to)
        {
            if (m_TweenPos != null)
            {
                m_TweenPos.from = from;
                m_TweenPos.to = to;
            }
        }

        /// <summary>
        /// 设置透明渐变的from,to值
        /// </summary>
        public void F_SetTweenAlpha(float from, float to)
        {
            // Every alpha tween gets the same range. A null or empty array is left alone.
            if (m_TweenAlphaList != null && m_TweenAlphaList.Length > 0)
            {
                for (int i = 0; i < m_TweenAlphaList.Length; ++i)
                {
                    m_TweenAlphaList[i].from = from;
                    m_TweenAlphaList[i].to = to;
                }
            }
        }

        public void SetAlphaTime(float fTime)
        {
            if (m_TweenAlphaList != null && m_TweenAlphaList.Length > 0)
            {
                for (int i = 0; i < m_TweenAlphaList.Length; ++i)
                {
                    m_TweenAlphaList[i].duration = fTime;
                }
            }
        }




        public void Start()
        {

            if (m_TweenPos != null)
            {
                // SetOnFinished replaces any finish callback already on the position tween.
                m_TweenPos.SetOnFinished(() =>
                {
                    m_bDestroy = true;
                });
            }
        }
    }
}
