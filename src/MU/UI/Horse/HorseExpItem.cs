/*
 * A floating text item that shows one string while NGUI tweens move and fade it. When the position
 * tween finishes, it sets m_bDestroy so that an owner polling the flag can destroy the object.
 * Only the position tween's end is watched, so a longer alpha tween is cut short once the owner
 * reacts.
 */
using UnityEngine;

namespace MU.UI.Horse
{
    public class HorseExpItem : BaseMonoBehaviour
    {
        // 飘字组件
        [SerializeField]
        private UILabel m_Text;
        [SerializeField]
        private TweenPosition m_TweenPos;
        [SerializeField]
        private TweenAlpha m_TweenAlpha;
        [HideInInspector]
        public bool m_bDestroy;

        // 显示飘字内容
        public void F_Init(string content)
        {
            this.m_Text.text = content;
            this.m_bDestroy = false;
        }
        public int GetLabelWidth()
        {
            if (null == this.m_Text)
            {
                return 0;
            }

            return this.m_Text.width;
        }
        /// <summary>
        /// Sets only the position tween's duration, which also decides when m_bDestroy is raised. A
        /// null tween is ignored.
        /// </summary>
        public void SeDurationTime(float fTime)
        {
            if (this.m_TweenPos != null)
            {
                this.m_TweenPos.duration = fTime;
            }
        }
        /// <summary>
        /// Changing the alpha duration does not change when the item is flagged for destruction.
        /// </summary>
        public void SetAlphaTime(float fTime)
        {
            if (this.m_TweenAlpha != null)
            {
                this.m_TweenAlpha.duration = fTime;
            }
        }
        public void F_SetTweenPosition(Vector3 from, Vector3 to)
        {
            if (this.m_TweenPos != null)
            {
                this.m_TweenPos.from = from;
                this.m_TweenPos.to = to;
            }
        }
        public void F_SetTweenAlpha(float from, float to)
        {
            if (this.m_TweenAlpha != null)
            {
                this.m_TweenAlpha.from = from;
                this.m_TweenAlpha.to = to;
            }
        }
        /// <summary>
        /// It is public so a spawner can register the finish callback right after F_Init rather
        /// than waiting for Unity to call it.
        /// </summary>
        public void Start()
        {
            if (this.m_TweenPos != null)
            {
                this.m_TweenPos.SetOnFinished(delegate
                {
                    this.m_bDestroy = true;
                });
            }
        }
    }
}
