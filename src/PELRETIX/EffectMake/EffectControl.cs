/*
 * Groups the BaseEffect parts of one effect and drives them together. F_Init walks the hierarchy,
 * adding AniEffect and ParticleEffect components where needed and listing every part. F_Play
 * starts all parts and stamps the start time, and Update feeds each part the seconds elapsed since
 * then. F_SetSpeed pushes one speed factor to every part. Unity calls Awake, OnEnable, then Start,
 * so the first activation plays three times, and each re-enable restarts playback and the timer.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MU.EffectMake
{
    /// <summary>
    /// 一个特效 1个控制器
    /// </summary>
    public class EffectControl : MonoBehaviour
    {
        /// <summary>
        /// 被谁释放的
        /// </summary>
        public long V_BeLongId = 0;
        /// <summary>
        /// 特效镜像根节点
        /// </summary>
        public GameObject V_EffRoot = null;

        /// <summary>
        /// 一个特技列表
        /// </summary>
        public List<BaseEffect> v_EffectList = new List<BaseEffect>();

        /// <summary>
        /// 开始时间
        /// </summary>
        float m_fTime=0;
        /// <summary>
        /// 播放速度
        /// </summary>
        public float m_fSpeed = 1;

        void Awake()
        {
            // Plays first, then sets every part's speed to 0, so parts hold still until OnEnable
            // or Start applies m_fSpeed.
            F_Play();
            if (v_EffectList != null)
            {
                for (int i = 0; i < v_EffectList.Count; i++)
                {
                    if (v_EffectList[i] != null)
                    {
                        //防止变形系统影响显示
                        v_EffectList[i].F_SetSpeedZoom(0);
                    }              
                }
            }
        }

        void Start()
        {
            F_Play();
            F_SetSpeed(m_fSpeed);
        }

        void OnEnable()
        {
            // This replay is what restarts the effect and its timer whenever the object is shown
            // again.
            F_Play();
            F_SetSpeed(m_fSpeed);
        }

        /// <summary>
        /// 播放一个特技
        /// </summary>
        public void F_Play()
        {
            if (v_EffectList != null)
            {
                for (int i = 0; i < v_EffectList.Count; i++)
                {
                    if (v_EffectList[i] != null)
                    {
                        v_EffectList[i].F_Play();
                    }
                }
            }
            //播放的时候，记录时间
            m_fTime = Time.time;
        }

        /// <summary>
        /// 设置速度
        /// </summary>
        public void F_SetSpeed(float fSpeed)
        {
            m_fSpeed = fSpeed;
            if (v_EffectList != null)
            {
                for (int i = 0; i < v_EffectList.Count; i++)
                {
                    if (v_EffectList[i] != null)
                    {
                        v_EffectList[i].F_SetSpeedZoom(m_fSpeed);
                    }
                }
            }
        }

        /// <summary>
        /// 添加一个特技
        /// </summary>
        public void AddBaseEffect(BaseEffect bf)
        {
            v_EffectList.Add(bf);
        }

        /// <summary>
        /// 清理所有空引用
        /// </summary>
        public void F_ClearNull()
        {
            // The index only advances when nothing was removed, because RemoveAt shifts the next
            // element into slot i. Unity's == treats destroyed components as null, so those are
            // dropped too.
            for (int i = 0; i < v_EffectList.Count; )
            {
                if (v_EffectList[i] == null)
                {
                    v_EffectList.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void F_Init()
        {
            // Clearing first discards parts added by hand through AddBaseEffect unless they are
            // found again in the hierarchy.
            v_EffectList.Clear();
            FindEffect(gameObject);
        }

        void FindEffect(GameObject Obj)
        {
            // Visits Obj and then each child recursively, depth-first. Each object is visited
            // once, so a part found here is not listed twice.
            RandTransform t1 = Obj.GetComponent<RandTransform>();
            if (t1 != null)
            {
                v_EffectList.Add(t1);
            }
       
            DelayEffect t4 = Obj.GetComponent<DelayEffect>();
            if (t4 != null)
            {
                v_EffectList.Add(t4);
            }

            // An Animation takes priority over an Animator, matching AniEffect.F_Init. Either one
            // gets an AniEffect added if absent, so F_Init adds components to the hierarchy.
            Animation Anim = Obj.GetComponent<Animation>();
            if (Anim != null)
            {
                AniEffect AniE = Obj.GetComponent<AniEffect>();
                if (AniE == null)
                {
                    AniE = Obj.AddComponent<AniEffect>();
                }

                AniE.F_Init();
                if (!v_EffectList.Contains(AniE))
                {
                    v_EffectList.Add(AniE);
                }
            }
            else
            {
                Animator Ani = Obj.GetComponent<Animator>();
                if (Ani != null)
                {
                    AniEffect AniE = Obj.GetComponent<AniEffect>();
                    if (AniE == null)
                    {
                        AniE = Obj.AddComponent<AniEffect>();
                    }

                    AniE.F_Init();
                    if (!v_EffectList.Contains(AniE))
                    {
                        v_EffectList.Add(AniE);
                    }
                }
            }
            

            // Particle systems get a ParticleEffect the same way, and it is initialised before
            // being listed.
            ParticleSystem ps = Obj.GetComponent<ParticleSystem>();
            if (ps != null)
            {
                ParticleEffect particle = Obj.GetComponent<ParticleEffect>();
                if (particle == null)
                {
                    particle = Obj.AddComponent<ParticleEffect>();
                }

                particle.F_Init();
                if (!v_EffectList.Contains(particle))
                {
                    v_EffectList.Add(particle);
                }
            }


            foreach (Transform t in Obj.transform)
            {
                FindEffect(t.gameObject);
            }
        }

        void Update()
        {
            if (v_EffectList != null)
            {
                for (int i = 0; i < v_EffectList.Count; i++)
                {
                    if (v_EffectList[i] != null)
                    {
                        // Elapsed time uses scaled Time.time, so a timeScale of 0 also stops the
                        // effect timeline. For example, 2 s after F_Play every part receives 2.
                        v_EffectList[i].F_Update(Time.time-m_fTime);
                    }
                }
            }
        }
    }
}
