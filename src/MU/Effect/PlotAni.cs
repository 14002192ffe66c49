using UnityEngine;

namespace MU.Effect
{
    /// <summary>
    /// Plot cue that plays one animator state of a dynamically loaded model between its start and
    /// end time (PlotDynamicLoad hands it the model's Animator once loaded).
    /// </summary>
    public class PlotAni : IPlotEvent
    {
        [SerializeField]
        private string v_AniName = string.Empty;
        [SerializeField]
        private float v_Speed = 1f;

        private Animator m_Ani;

        public override PlotType V_PlotType
        {
            get { return PlotType.Plot_Ani; }
        }

        public void F_SetAni(Animator pAni)
        {
            m_Ani = pAni;
        }

        public override void F_Play()
        {
            base.F_Play();
            if (m_Ani != null && !string.IsNullOrEmpty(v_AniName))
            {
                m_Ani.speed = v_Speed;
                m_Ani.Play(v_AniName, 0, 0f);
            }
        }

        public override void F_Pause(bool bPause)
        {
            if (m_Ani != null)
            {
                m_Ani.speed = bPause ? 0f : v_Speed;
            }
        }
    }
}
