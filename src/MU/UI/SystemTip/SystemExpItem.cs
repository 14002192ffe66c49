/*
 * Floating text item controlled by its owner. F_Init sets the text and clears m_bDestroy. The
 * owner then calls Start to hook the position tween's finish, and later polls m_bDestroy to know
 * when to destroy the item.
 */
using UnityEngine;

namespace MU.UI.SystemTip
{
    public class SystemExpItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_Text;
        [SerializeField]
        private TweenPosition m_TweenPos;
        [SerializeField]
        private TweenAlpha m_TweenAlpha;
        [HideInInspector]
        public bool m_bDestroy;

        public void F_Init(string content)
        {
            m_Text.text = content;
            m_bDestroy = false;
        }

        /// <summary>
        /// Returns 0 when no label is assigned.
        /// </summary>
        public int GetLabelWidth()
        {
            if (null == m_Text)
            {
                return 0;
            }

            return m_Text.width;
        }

        /// <summary>
        /// This setter and the other tween setters do nothing when the matching tween is not
        /// assigned.
        /// </summary>
        public void SeDurationTime(float fTime)
        {
            if (m_TweenPos != null)
            {
                m_TweenPos.duration = fTime;
            }
        }

        public void SetAlphaTime(float fTime)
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
        /// <summary>
        /// Public so owners can call it right after F_Init. With no position tween assigned the
        /// flag is never set, and owners never destroy the item.
        /// </summary>
        public void Start()
        {
            if (m_TweenPos != null)
            {
                m_TweenPos.SetOnFinished(() => { m_bDestroy = true; });
            }
        }
    }
}
