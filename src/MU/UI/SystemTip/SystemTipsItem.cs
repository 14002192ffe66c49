/*
 * Holds a tip record and drives one tip line. The background sprite is sized to the label, and the
 * line has a position tween plus any number of fade tweens. Start makes the end of the position
 * tween set m_bDestroy, so whoever holds the line can poll it and remove it.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;

namespace MU.UI.SystemTip
{
    /// <summary>
    /// Plain data holder for a tip: text, a show-once flag and a long time value, all public fields
    /// with defaults.
    /// </summary>
    public class BaseTipsInfo
	{
		public string v_Content = string.Empty;
		public bool v_bShowOne = false;
		public long V_Datetime = 0;

		public BaseTipsInfo()
		{

		}
	}

    public class SystemTipsItem : BaseMonoBehaviour
    {
        [SerializeField]
        UILabel m_Text;
		[SerializeField]
		UISprite m_Back;
        [SerializeField]
        TweenPosition m_TweenPos;
        /// <summary>
        /// The setters give every tween in this array the same duration and the same from and to
        /// values. An empty or null array makes those setters do nothing.
        /// </summary>
        [SerializeField]
        TweenAlpha[] m_TweenAlphaList;

        [HideInInspector]
        public bool m_bDestroy = false;
        private string m_Content = string.Empty;
        /// <summary>
        /// Read-only copy of the text last passed to F_Init.
        /// </summary>
        public string V_Content { get { return m_Content; } }

        public void F_Init(string content)
        {
            m_Content = content;
            m_Text.text = content;

			if (null != m_Back)
			{
				// The width is read after the text is set, so the background is 50 units wider
				// than the resized label. For example, a 120-wide label gives a 170-wide back.
				m_Back.width = m_Text.width + 50;
			}

            m_bDestroy = false;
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
            if (null != m_TweenAlphaList && m_TweenAlphaList.Length > 0)
            {
                for (int i = 0; i < m_TweenAlphaList.Length; i++)
                {
                    m_TweenAlphaList[i].duration = fTime;
                }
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
            if (null != m_TweenAlphaList && m_TweenAlphaList.Length > 0)
            {
                for (int i = 0; i < m_TweenAlphaList.Length; i++)
                {
                    m_TweenAlphaList[i].from = from;
                    m_TweenAlphaList[i].to = to;
                }
            }
        }

        public void Start()
        {
            if (m_TweenPos != null)
            {
                // Only the position tween marks the line for removal; the fade tweens do not.
                m_TweenPos.SetOnFinished(delegate()
                {
                    m_bDestroy = true;
                });
            }
        }
    }
}
