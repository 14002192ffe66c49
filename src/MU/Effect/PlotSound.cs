/*
 * Starts a sound through PlotFunction.F_PlaySound when the event plays, skipping ids of zero or
 * below, and stores the id that call returns in m_iPlaySoundId.
 */
using UnityEngine;

namespace MU.Effect
{
    public class PlotSound : IPlotEvent
    {
        //播放音效
        [SerializeField]
        private int v_SoundId = 0;

        //播放音效id
        private int m_iPlaySoundId = 0;

        public override PlotType V_PlotType
        {
            get { return PlotType.Plot_Sound; }
        }

        void OnDestroy()
        {
            if (m_iPlaySoundId > 0)
            {
            }
        }

        public override void F_Play()
        {
            base.F_Play();

            if (v_SoundId > 0)
            {
                // Only this call updates m_iPlaySoundId; when v_SoundId is not positive, the
                // previous value stays.
                m_iPlaySoundId = PlotFunction.F_PlaySound(v_DebugMode, m_CurTime, v_SoundId);
            }
        }

        public override void F_Stop()
        {
            base.F_Stop();
            if (m_iPlaySoundId > 0)
            {
            }
        }
    }
}
