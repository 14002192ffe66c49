/*
 * Plays a name-card intro. F_Init points the position tween from the start marker to the end
 * marker and logs an error for an empty name. Setting V_bVisible shows or hides the object,
 * replays the animator state and restarts the tween from the start marker.
 */
using Core;
using UnityEngine;

namespace MU.Effect
{
    public class PlotEditorName : MonoBehaviour
    {
        [SerializeField]
        Animator m_NameAni;
        [SerializeField]
        TweenPosition m_TweenPos;
        [SerializeField]
        GameObject m_Aword;
        [SerializeField]
        GameObject m_StartPos;
        [SerializeField]
        GameObject m_EndPos;
        [SerializeField]
        UITexture m_SpriteName;
        bool m_bVisible;

        public bool V_bVisible
        {
            set
            {
                // The animation and tween restart on every set, including a set to false.
                m_bVisible = value;
                gameObject.SetActive(m_bVisible);
                m_NameAni.Play("tx_boss_appearance");
                m_Aword.transform.localPosition = m_StartPos.transform.localPosition;
                m_TweenPos.ResetToBeginning();
                m_TweenPos.PlayForward();
            }
            get
            {
                return m_bVisible;
            }
        }

        /// <summary>
        /// Call this before setting V_bVisible so the replayed tween uses these endpoints.
        /// </summary>
        public void F_Init(string IoconName)
        {
            m_TweenPos.from = m_StartPos.transform.localPosition;
            m_TweenPos.to = m_EndPos.transform.localPosition;

            if (string.IsNullOrEmpty(IoconName))
            {
                Debuger.LogError("剧情动画,怪物名字为空");
            }
        }
    }
}
