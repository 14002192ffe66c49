/*
 * Loops the login scene's character animation through three flag-driven states in Update: a
 * "birth" show until its first full pass, an idle pause of random length, and a 3-second stand
 * after the XiuXian action. In DoPlayAni, cross calls only set the Speed parameter, while plain
 * calls play a state on the character or camera Animator. PlayAni also schedules a delayed sound
 * for "birth".
 */
using UnityEngine;
using System;
using MU.Define;
using MU.Scence.Battle;
using MU.Manager;
using Core.Timer;
using Core.Sound;
using MU.Scence.GameResDownLoad;

namespace MU.UI.SelRole
{
    public class LoginRandAction : BaseMonoBehaviour
    {
        [SerializeField]
        Animator m_CameraAni;
        [SerializeField]
        GameObject m_Eff;

        [SerializeField]
        string v_AniName_ZhanShi = "birth";
        [SerializeField]
        string v_AniName_DaiJi = "idle";
        [SerializeField]
        string v_AniName_XiuXian = "idle1";

        Animator m_Ani;
        bool v_bPlayShow = false;
        bool v_bPlayIdle = false;
        bool v_bPlayStand = false;
        float m_fAniTime = 0;

        [SerializeField]
        string m_DragonFly = "birth";
        [SerializeField]
        string m_DragonIdle = "idle";
        float m_playXiuXian = 3;
        uint m_Timer = 0;

        void Start()
        {
            // When the notice is not shown, m_Eff is hidden and shown again after a TimerHeap
            // delay of 1500.
            if (!GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_IsShowNotice)
            {
                if (m_Eff != null)
                {
                    m_Eff.SetActive(false);
                    TimerHeap.AddTimer(1500, 0, () =>
                    {
                        // This timer's id is not kept, so OnDestroy cannot cancel it; these checks
                        // use Unity's overloaded null comparison to cover the component or effect
                        // being destroyed first.
                        if (this != null && this.gameObject != null && m_Eff != null)
                        {
                            m_Eff.SetActive(true);
                        }
                    });
                }
            }
            m_Ani = this.gameObject.GetComponent<Animator>();
            F_Init();
        }

        public void F_Init()
        {
            if (m_Ani == null)
            {
                m_Ani = this.gameObject.GetComponent<Animator>();
            }
            v_bPlayShow = true;
            v_bPlayIdle = false;
            v_bPlayStand = false;
            m_fAniTime = 0;

            // With the default "birth" name this also schedules the delayed sound; the camera then
            // plays its fly clip.
            PlayAni(v_AniName_ZhanShi, false);
            PlayAni(m_DragonFly, false, true);
        }

        void OnDestroy()
        {
            DelTimer();
        }

        void DelTimer()
        {
            // Zero means no pending timer, so repeated calls do nothing.
            if (m_Timer != 0)
            {
                TimerHeap.DelTimer(m_Timer);
                m_Timer = 0;
            }
        }

        public void PlayAni(string AniName, bool bCross, bool isCameraAni = false)
        {
            // Only a literal "birth" on the character schedules the sound; m_Timer keeps the id of
            // the latest such timer for DelTimer.
            if (SystemSettingMgr.GetInstance().F_GetBoolSettingVal(EM_RoleSettingType.SoundOpen) && isCameraAni == false && AniName == "birth")
            {
                // Fires 3500 after scheduling: it stops every UI AudioSource, including inactive
                // ones, then raises the LoginDragonXiuXian sound event.
                m_Timer = TimerHeap.AddTimer(3500, 0, () =>
                {
                    GameObject system = GameObject.Find("SoundRoot/UI");
                    if (system)
                    {
                        AudioSource[] soundSystem = system.GetComponentsInChildren<AudioSource>(true);
                        foreach (AudioSource soundSource in soundSystem)
                        {
                            soundSource.Stop();
                        }
                    }

                    SoundManager.GetInstance().resetUI();
                    EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), new object[] { EM_EventSoundType.LoginDragonXiuXian, 13 });
                });
            }
            DoPlayAni(AniName, bCross, isCameraAni);
        }

        public void DoPlayAni(string AniName, bool bCross, bool isCameraAni = false)
        {
            // The bool parameter is checked on the character's Animator even when the camera clip
            // is the one played.
            if (m_Ani != null && m_Ani.GetBool(AniName))
            {
                // Cross calls do not change state: "idle" sets Speed to 0, any other name sets it
                // to 0.3, and camera cross calls do nothing.
                if (bCross)
                {
                    if (isCameraAni)
                    {
                    }
                    else
                    {
                        if (AniName == "idle")
                        {
                            m_Ani.SetFloat("Speed", 0);
                        }
                        else
                        {
                            m_Ani.SetFloat("Speed", 0.3f);
                        }
                    }
                }
                else
                {
                    if (isCameraAni)
                    {
                        if (m_CameraAni != null)
                        {
                            m_CameraAni.Play(AniName);
                        }
                    }
                    else
                    {
                        m_Ani.Play(AniName);
                    }
                }
            }
        }

        void Update()
        {
            m_fAniTime += Time.deltaTime;
            if (v_bPlayShow)
            {
                float normalizedTime = m_Ani.GetCurrentAnimatorStateInfo(0).normalizedTime;
                float playTime = 1f;
                if (normalizedTime >= playTime)
                {
                    PlayAni(v_AniName_DaiJi, true);

                    PlayAni(m_DragonIdle, false, true);
                    v_bPlayShow = false;
                    v_bPlayStand = false;
                    v_bPlayIdle = true;
                    m_fAniTime = 0;
                    // Random.value lies in 0 to 1, so the idle pause lasts 3 to 6 seconds; for
                    // example 0.5 gives 4.5.
                    m_playXiuXian = 3 + UnityEngine.Random.value * 3;
                }
            }
            else if (v_bPlayStand)
            {
                // After 3 seconds in the stand state, go back to idle with a fresh random pause.
                if (m_fAniTime >= 3)
                {
                    PlayAni(v_AniName_DaiJi, true);
                    v_bPlayShow = false;
                    v_bPlayStand = false;
                    v_bPlayIdle = true;
                    m_fAniTime = 0;
                    m_playXiuXian = 3 + UnityEngine.Random.value * 3;
                }
            }

            // Checked after the branches above; a state entered this frame has m_fAniTime at 0, so
            // it cannot flip again at once.
            if (v_bPlayIdle)
            {
                if (m_fAniTime > m_playXiuXian)
                {
                    // With the default name "idle1" this sets Speed to 0.3 through DoPlayAni's
                    // cross path.
                    PlayAni(v_AniName_XiuXian, true);
                    v_bPlayShow = false;
                    v_bPlayIdle = false;
                    v_bPlayStand = true;
                    m_fAniTime = 0;
                }
            }
        }
    }
}
