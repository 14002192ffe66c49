/*
 * Drives one major-tip label. F_Init sets the text and clears m_bDestroy, and the setters adjust
 * the position and alpha tweens when those are assigned. Start hooks the finish of the position
 * tween so that m_bDestroy turns true, and the owning list then collects the item.
 */
using Core.Panel;
using UnityEngine;

namespace MU.UI.SystemTip
{
    public class SystemMajorItem : BaseMonoBehaviour
    {
        [SerializeField]
        UILabel m_Text;
        [SerializeField]
        TweenPosition m_TweenPos;
        [SerializeField]
        private TweenAlpha m_TweenAlpha;

        /// <summary>
        /// The owner polls this each frame; it becomes true once the position tween has finished.
        /// </summary>
        [HideInInspector]
        public bool m_bDestroy = false;

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="content"></param>
        public void F_Init(string content)
        {
            m_Text.text = content;
            m_bDestroy = false;
        }

        /// <summary>
        /// 获取Label的宽度
        /// </summary>
        public int GetLabelWidth()
        {
            // Returns 0 when no label is assigned.
            if (null == m_Text)
            {
                return 0;
            }

            return m_Text.width;
        }

        public void SeDurationTime(float fTime)
        {
            if (m_TweenPos != null)
            {
                m_TweenPos.duration = fTime;
            }
        }

        public void SetAlphaTime (float fTime)
        {
            if (m_TweenAlpha != null)
            {
                m_TweenAlpha.duration = fTime;
            }
            
        }

        public void F_SetTweenPosition(Vector3 from, Vector3 to)
        {
            if (m_TweenPos != null)
            {
                m_TweenPos.from = from;
                m_TweenPos.to = to;
            }
        }

        public void F_SetTweenAlpha(float from, float to)
        {
            if (m_TweenAlpha != null)
            {
                m_TweenAlpha.from = from;
                m_TweenAlpha.to = to;
            }
        }

        public void Start()
        {
            // Without a position tween, nothing ever sets m_bDestroy.
            if (m_TweenPos != null)
            {
                m_TweenPos.SetOnFinished(delegate() { m_bDestroy = true; });
            }
        }
    }
}
