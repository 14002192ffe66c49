/*
 * Drives a dragon model's Animator. An F_Init overload starts an action, and in the show variant
 * Update counts seconds and cross-fades once from "birth" to the requested idle action. PlayAni
 * may stop UI sounds and raise a roar event before DoPlayAni plays the state.
 */
using UnityEngine;
using MU.Define;
using MU.Manager;

namespace MU.UI.SelRole
{
    public class DragonRandAction : BaseMonoBehaviour
    {
        [SerializeField]
        GameObject m_HeadEff;
        [SerializeField]
        string m_Action1 = "establish_skill";

        string m_ActionIdle = "idle";
        bool v_bPlayIdle = false;
        bool v_bPlayShow = false;
        float m_fAniTime = 0;
        float m_TotalTime;

        Animator m_Ani;

        void Start()
        {
            m_Ani = this.gameObject.GetComponent<Animator>();
        }

        /// <summary>
        /// Plays m_Action1 at once without sound and clears both flags, so Update does nothing
        /// afterwards.
        /// </summary>
        public void F_Init()
        {
            if (m_Ani == null)
            {
                m_Ani = this.gameObject.GetComponent<Animator>();
            }

            v_bPlayIdle = false;
            v_bPlayShow = false;
            PlayAni(m_Action1, false, true);
        }

        /// <summary>
        /// With playShow, pAction becomes the idle action and "birth" plays; F_Init("idle", true,
        /// 2.5f) switches to "idle" after 2.5 accumulated seconds. Otherwise pAction plays at once
        /// and nothing follows.
        /// </summary>
        public void F_Init(string pAction, bool playShow = false, float pTime = 2.5f)
        {
            if (m_Ani == null)
            {
                m_Ani = this.gameObject.GetComponent<Animator>();
            }

            m_TotalTime = pTime;
            m_fAniTime = 0;

            v_bPlayIdle = false;
            v_bPlayShow = playShow;
            if (playShow)
            {
                m_ActionIdle = pAction;
                PlayAni("birth", false, false);
            }
            else
            {
                PlayAni(pAction, false, false);
            }
        }

        public bool IsPlayAniFinish()
        {
            // True once layer 0 has completed at least one full pass of its current state.
            return m_Ani.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1;
        }

        public void PlayAni(string AniName, bool bCross, bool pIsPlaySound = true)
        {
            if (Scence.Battle.SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.SoundOpen) && pIsPlaySound == true)
            {
                GameObject system = GameObject.Find("SoundRoot/UI");
                if (system)
                {
                    // Passing true includes inactive children, so every AudioSource under the UI
                    // sound root is stopped before the roar event is raised.
                    AudioSource[] soundSystem = system.GetComponentsInChildren<AudioSource>(true);
                    foreach (AudioSource soundSource in soundSystem)
                    {
                        soundSource.Stop();
                    }
                }

                Core.Sound.SoundManager.GetInstance().resetUI();
                EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), new object[] { EM_EventSoundType.DragonRoar, 4 });
            }
            DoPlayAni(AniName, bCross);
        }

        public void DoPlayAni(string AniName, bool bCross)
        {
            // Nothing plays unless the Animator has a bool parameter named like the state and that
            // bool is currently true.
            if (m_Ani != null && m_Ani.GetBool(AniName))
            {
                if (bCross)
                {
                    m_Ani.CrossFade(AniName, 0.1f, -1, 1f);
                    // Evaluating with zero delta applies the cross-fade in this frame instead of
                    // at the next animator update.
                    m_Ani.Update(0);
                }
                else
                {
                    m_Ani.Play(AniName);
                }
            }
        }

        void Update()
        {
            if (v_bPlayShow)
            {
                m_fAniTime += Time.deltaTime;
                // v_bPlayIdle makes the switch one-shot; the cross-fade goes through PlayAni with
                // its default sound flag, so the roar plays here.
                if (m_fAniTime >= m_TotalTime && !v_bPlayIdle)
                {
                    v_bPlayIdle = true;
                    v_bPlayShow = false;
                    PlayAni(m_ActionIdle, true);
                }
            }
        }

        public void F_PlayHeadEff(bool b)
        {
            if (m_HeadEff != null)
                m_HeadEff.SetActive(b);
        }
    }
}
