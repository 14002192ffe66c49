/*
 * Bobs the object up and down along its local Y axis while the event plays, then puts it back.
 * F_Play records the starting local Y. F_Update adds a sine offset based on how far the current
 * time is through the event window. F_Stop writes the recorded Y back, so F_Play has to run first
 * for the restore to be correct.
 */
using UnityEngine;

namespace MU.Effect
{
    public class PlotShake : IPlotEvent
    {
        private float m_fObjHeight;
        private float m_fShakeHeight;
        [SerializeField]
        private float v_iShakeScycle = 3;
        [SerializeField]
        private float m_fMargin = 0.3f;

        public override PlotType V_PlotType
        {
            get { return PlotType.Plot_Shake; }
        }

        public override void F_Init()
        {
            base.F_Init();
            // Keeps the window at least 0.01 long, so the division by fMaxTime in F_Update never
            // divides by zero or by a negative span.
            if (v_EndTime <= v_StartTime)
            {
                v_EndTime = v_StartTime + 0.01f;
            }

        }

        public override void F_Play()
        {
            base.F_Play();

            Vector3 vPos = gameObject.transform.localPosition;
            m_fObjHeight = vPos.y;
            m_fShakeHeight = 0;
        }

        public override void F_Stop()
        {
            base.F_Stop();

            Vector3 vPos = gameObject.transform.localPosition;
            vPos.y = m_fObjHeight;
            gameObject.transform.localPosition = vPos;
        }

        public override void F_Update(float fTime)
        {
            base.F_Update(fTime);

            if (m_bPlaying)
            {
                float fItrTime = (fTime - v_StartTime);
                float fMaxTime = (v_EndTime-v_StartTime);

                // v_iShakeScycle full sine cycles fit into the window, with amplitude m_fMargin;
                // e.g. with 3 cycles and a 1 s window, at 1/12 s the angle is 1/12·6π = π/2, so
                // the offset is +0.3.
                m_fShakeHeight = Mathf.Sin(fItrTime / fMaxTime * 2 * v_iShakeScycle * Mathf.PI) * m_fMargin;

                Vector3 vPos = gameObject.transform.localPosition;
                vPos.y = m_fObjHeight + m_fShakeHeight;
                gameObject.transform.localPosition = vPos;
            }
        }
    }
}
