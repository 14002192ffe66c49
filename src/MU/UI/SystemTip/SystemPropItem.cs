/*
 * Shows one prop tip line. F_Init puts the text in the label and clears m_bDestroy, and the
 * setters adjust the position and fade tweens when they are assigned. Start makes the end of the
 * position tween set m_bDestroy, so the owner can poll the flag and remove the line.
 */
using UnityEngine;

namespace MU.UI.SystemTip
{
    public class SystemPropItem : BaseMonoBehaviour
    {
        [SerializeField]
        UILabelExt m_Text;
        [SerializeField]
        TweenPosition m_TweenPos;
        [SerializeField]
        TweenAlpha m_TweenAlpha;

        /// <summary>
        /// Set only by the position tween's finish callback. F_Init clears it, so a reused item is
        /// not removed straight away.
        /// </summary>
        [HideInInspector]
        public bool m_bDestroy = false;

        public void F_Init(string content)
        {
            m_Text.text = content;
            m_bDestroy = false;
        }

        public string GetLabelString()
        {
            return m_Text.text;
        }

        public int GetLabelWidth()
        {
            if (null == m_Text)
            {
                return 0;
            }

            return m_Text.width;
        }

        public void SeDurationTime(float fTime)
        {
            if (null != m_TweenPos)
            {
                m_TweenPos.duration = fTime;
            }
        }

        public void SetAlphaTime(float fTime)
        {
            if (null != m_TweenAlpha)
            {
                m_TweenAlpha.duration = fTime;
            }
        }

        public void F_SetTweenPosition(Vector3 from, Vector3 to)
        {
            if (null != m_TweenPos)
            {
                m_TweenPos.from = from;
                m_TweenPos.to = to;
            }
        }

        public void F_SetTweenAlpha(float from, float to)
        {
            if (null != m_TweenAlpha)
            {
                m_TweenAlpha.from = from;
                m_TweenAlpha.to = to;
            }
        }

        /// <summary>
        /// Public so the owner can call it right after F_Init. NGUI's SetOnFinished replaces any
        /// earlier handler, so Unity's own Start call does not add a second one.
        /// </summary>
        public void Start()
        {
            if (m_TweenPos != null)
            {
                m_TweenPos.SetOnFinished(delegate()
                {
                    m_bDestroy = true;
                });
            }
        }
    }
}
