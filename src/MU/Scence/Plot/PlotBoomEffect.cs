/*
 * Plays a staged explosion on three child objects through two TimerHeap timers. The fire shows at
 * once; after a delay of 500 the static object is swapped for the dynamic one, the plot camera
 * shakes and a sound event plays, and after a delay of 0x9c4 (2500) the fire is hidden again.
 */
namespace MU.Scence.Plot
{
    using Core.Sound;
    using Core.Timer;
    using UnityEngine;

    public class PlotBoomEffect : BaseMonoBehaviour
    {
        [SerializeField]
        private GameObject m_static;
        [SerializeField]
        private GameObject m_dynamic;
        [SerializeField]
        private GameObject m_fire;

        public PlotBoomEffect()
        {
        }

        public void F_Play()
        {
            this.m_fire.SetActive(true);
            TimerHeap.AddTimer(500, 0, delegate {
                this.m_static.SetActive(false);
                this.m_dynamic.SetActive(true);
                PlotManager.GetInstance().V_Shake.F_StartShake("shake3");
                SoundManager.GetInstance().F_PlayExtendEventVoice(53035);
            }, 0);
            TimerHeap.AddTimer(0x9c4, 0, delegate {
                // Unity's overloaded equality makes a destroyed component compare equal to null,
                // so this skips the fire object if the effect was destroyed before the later timer
                // fired.
                if (this != null)
                {
                    this.m_fire.SetActive(false);
                }
            }, 0);
        }
    }
}
