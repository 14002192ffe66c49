/*
 * Drives either a legacy Animation or an Animator on the same object as one effect part: F_Init
 * picks the component, F_SetSpeedZoom applies the speed and F_Play starts it. With an Animation,
 * only the default clip is touched when m_AniName is empty, otherwise only the named clip. With an
 * Animator, m_AniName selects a state to play.
 */
using UnityEngine;

namespace MU.EffectMake
{
    /// <summary>
    /// 动画特效，动画名可以自定义，如何没有填写则播放物体身上的动画片段。
    /// </summary>
    public class AniEffect : BaseEffect
    {
        //动画组件
        [SerializeField]
        private Animator m_Ani;
        [SerializeField]
        private Animation m_Anim;
        [SerializeField]
        private string m_AniName = string.Empty;

        private void Start()
        {
            F_Init();
        }

        public Animator V_Ani { get { return m_Ani; } }
        public Animation V_Anim { get { return m_Anim; } }

        public void F_Init()
        {
            // A legacy Animation wins; the Animator is looked up only when no Animation exists and
            // is cleared otherwise, so at most one of the two is driven.
            m_Anim = gameObject.GetComponent<Animation>();
            if (m_Anim == null)
            {
                m_Ani = gameObject.GetComponent<Animator>();
            }
            else
            {
                m_Ani = null;
            }
            // Reapplies the stored speed to whichever component was just found.
            F_SetSpeedZoom(m_fSpeedZoom);
        }

        /// <summary>
        /// 设置动画组件
        /// </summary>
        public void F_SetAnimation(Animation Ani)
        {
            m_Anim = Ani;
            m_Ani = null;
            F_SetSpeedZoom(m_fSpeedZoom);
        }

        /// <summary>
        /// 设置要播放的动画名称
        /// </summary>
        public void F_SetAniName(string strName)
        {
            m_AniName = strName;
        }

        /// <summary>
        /// 设置动画速度
        /// </summary>
        public override void F_SetSpeedZoom(float fZoom)
        {
            // Unlike the base version, this stores zero or negative values as given. EffectControl
            // passes 0 on Awake, which freezes the clip or Animator until a real speed arrives.
            m_fSpeedZoom = fZoom;
            if (m_Anim != null)
            {
                // Nothing is set when the Animation has no default clip, even if m_AniName names
                // another clip on it.
                if (m_Anim.clip != null)
                {
                    if (string.IsNullOrEmpty(m_AniName))
                    {
                        if (m_Anim.GetClip(m_Anim.clip.name) != null)
                        {
                            m_Anim[m_Anim.clip.name].speed = m_fSpeedZoom;
                        }
                    }
                    else
                    {
                        if (m_Anim.GetClip(m_AniName) != null)
                        {
                            m_Anim[m_AniName].speed = m_fSpeedZoom;
                        }
                    }
                }
            }
            else if (m_Ani != null)
            {
                m_Ani.speed = m_fSpeedZoom;
            }
        }

        /// <summary>
        /// 播放动画
        /// </summary>
        public override void F_Play()
        {
            // Re-running F_Init on each play while no Animation exists also refreshes the Animator
            // reference and reapplies speed.
            if (m_Anim == null)
            {
                F_Init();
            }

            if (m_Anim != null)
            {
                if (m_Anim.clip != null)
                {
                    if (string.IsNullOrEmpty(m_AniName))
                    {
                        if (m_Anim.GetClip(m_Anim.clip.name) != null)
                        {
                            m_Anim.Play(m_Anim.clip.name);
                        }
                    }
                    else
                    {
                        if (m_Anim.GetClip(m_AniName) != null)
                        {
                            m_Anim.Play(m_AniName);
                        }
                    }
                }
            }
            else if (m_Ani != null)
            {
                if (!string.IsNullOrEmpty(m_AniName))
                {
                    m_Ani.Play(m_AniName);
                }
                // Updating by zero time evaluates the Animator at once, so the first pose shows
                // this frame.
                m_Ani.Update(0);
            }

        }
    }
}
