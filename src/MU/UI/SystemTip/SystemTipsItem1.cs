/*
 * A fade-only tip line. F_Init sets the text and widens the background to fit, the setters adjust
 * the single alpha tween, and Start makes the end of that fade set m_bDestroy for a holder to
 * poll.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;

namespace MU.UI.SystemTip
{
    public class SystemTipsItem1 : BaseMonoBehaviour
    {
        [SerializeField]
        UILabel m_Text;
		[SerializeField]
		UISprite m_Back;
        [SerializeField]
        TweenAlpha m_TweenAlpha;

        [HideInInspector]
        public bool m_bDestroy = false;
        private string m_Content = string.Empty;
        public string V_Content { get { return m_Content; } }

        public void F_Init(string content)
        {
            m_Content = content;
            m_Text.text = content;

			if (null != m_Back)
			{
				// 50 units wider than the label after the new text is set; for example, 80 gives
				// 130.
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

        public void SetAlphaTime(float fTime)
        {
            if (null != m_TweenAlpha)
            {
                m_TweenAlpha.duration = fTime;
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

        public void Start()
        {
            if (null != m_TweenAlpha)
            {
                // With no position tween, the end of the fade alone marks the line for removal.
                m_TweenAlpha.SetOnFinished(delegate()
                {
                    m_bDestroy = true;
                });
            }
        }
    }
}
