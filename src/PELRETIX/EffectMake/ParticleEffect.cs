using UnityEngine;

namespace MU.EffectMake
{
    /// <summary>
    /// Effect part for a particle system: EffectControl adds it to every object with one; it
    /// replays the particles with each play, at the effect's speed.
    /// </summary>
    public class ParticleEffect : BaseEffect
    {
        private ParticleSystem m_Particle;
        private float m_OriSpeed = 1f;

        public void F_Init()
        {
            if (m_Particle == null)
            {
                m_Particle = GetComponent<ParticleSystem>();
                if (m_Particle != null)
                {
                    m_OriSpeed = m_Particle.playbackSpeed;
                }
            }
        }

        public override void F_SetSpeedZoom(float fZoom)
        {
            base.F_SetSpeedZoom(fZoom);
            F_Init();
            if (m_Particle != null)
            {
                m_Particle.playbackSpeed = m_OriSpeed * m_fSpeedZoom;
            }
        }

        public override void F_Play()
        {
            F_Init();
            if (m_Particle != null)
            {
                m_Particle.Stop();
                m_Particle.Play();
            }
        }
    }
}
