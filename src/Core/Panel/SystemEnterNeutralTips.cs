/*
 * Fades a neutral-mode notice in and out on a fixed schedule. Awake sets the panel alpha to zero.
 * F_InitTipsInfo ignores its arguments and schedules StartShow at 1s, StartIdle at 3s and
 * DestroyThis at 5s, each by method name. Both fade steps reuse one TweenAlpha through
 * F_SetTweenAlphaProperty, and each runs for two seconds.
 */
using MU.Define;
using UnityEngine;

namespace Core.Panel
{

    /// <summary>
    /// 进入中立模式的提示
    /// </summary>
    public class SystemEnterNeutralTips : BaseTips
    {
        [SerializeField]
        private UIPanel m_UIPanel;
        private TweenAlpha m_Tween;

        protected override void Awake()
        {
            base.Awake();
            m_UIPanel.alpha = 0f;
        }

        public override void F_InitTipsInfo(object[] pPar)
        {
            Invoke("StartShow", 1);
            Invoke("StartIdle", 3);
            Invoke("DestroyThis", 5);
        }

        #region Tween属性设置
        void StartShow()
        {
            if (this != null)
            {
                F_SetTweenAlphaProperty(0, 1, 2);
            }
            
        }

        void StartIdle()
        {
            if (this != null)
            {
                F_SetTweenAlphaProperty(1, 0, 2);
            }
            
        }

        void DestroyThis()
        {
            if (this != null)
            {
                Destroy(gameObject);
            }
            
        }

        /// <summary>
        /// Adds the TweenAlpha on first use and reuses it afterwards. ResetToBeginning before
        /// PlayForward restarts the tween from the new from value, so the fade-out at 3s starts
        /// again at 1.
        /// </summary>
        void F_SetTweenAlphaProperty(float from, float to, float durationTime)
        {
            if (m_Tween == null)
            {
                m_Tween = this.gameObject.AddComponent<TweenAlpha>();
            }
            m_Tween.from = from;
            m_Tween.to = to;
            m_Tween.duration = durationTime;
            m_Tween.ResetToBeginning();
            m_Tween.PlayForward();
        }
        #endregion
        protected override void OnCloseToDo()
        {

        }

        public override EM_NewTipsShowType F_GetShowTipsType()
        {
            return EM_NewTipsShowType.Replace;
        }

        public override EM_TipsType F_GetTipsType()
        {
            return EM_TipsType.SystemEnterNeutralTips;
        }


    }
}
