using UnityEngine;

namespace MU.Effect
{
    /// <summary>
    /// Scales its object between v_MinScale and v_MaxScale along a curve; MeshEffect drives a list
    /// of them (init, start, stop, loop, reset to the start, reversion to the start scale, and
    /// F_AddDefault to take the current scale as the start).
    /// </summary>
    public class CurveRangeAni : MonoBehaviour
    {
        public CurveAni v_CurveAni = new CurveAni();
        public Vector3 v_MinScale = Vector3.one;
        public Vector3 v_MaxScale = Vector3.one;
        public bool v_Loop = false;

        private bool m_bPlaying;
        private bool m_bStop;
        private float m_Time;

        public void F_Init()
        {
            v_CurveAni.F_Init();
            m_bPlaying = false;
            m_bStop = false;
            m_Time = 0f;
            transform.localScale = v_MinScale;
        }

        public void F_Start()
        {
            v_CurveAni.F_Init();
            m_Time = 0f;
            m_bStop = false;
            m_bPlaying = true;
        }

        /// <summary>
        /// bStop true holds the animation where it is; false lets it run on.
        /// </summary>
        public void F_Stop(bool bStop)
        {
            m_bStop = bStop;
        }

        public void F_Loop(bool bLoop)
        {
            v_Loop = bLoop;
        }

        /// <summary>
        /// Back to the first moment of the curve, still playing.
        /// </summary>
        public void F_Reset()
        {
            m_Time = 0f;
            Apply();
        }

        /// <summary>
        /// Stops and puts the object back at its start scale.
        /// </summary>
        public void F_Reversion()
        {
            m_bPlaying = false;
            m_Time = 0f;
            transform.localScale = v_MinScale;
        }

        /// <summary>
        /// The object's current scale becomes the start scale.
        /// </summary>
        public void F_AddDefault()
        {
            v_MinScale = transform.localScale;
        }

        private float Length()
        {
            return v_CurveAni.v_Curve.length > 0 ? v_CurveAni.v_Curve[v_CurveAni.v_Curve.length - 1].time : 0f;
        }

        private void Apply()
        {
            float t = v_CurveAni.v_Curve.length > 0 ? v_CurveAni.v_Curve.Evaluate(m_Time) : 1f;
            transform.localScale = Vector3.Lerp(v_MinScale, v_MaxScale, t);
        }

        private void Update()
        {
            if (!m_bPlaying || m_bStop)
            {
                return;
            }
            m_Time += Time.deltaTime;
            float len = Length();
            if (m_Time > len)
            {
                if (v_Loop && len > 0f)
                {
                    m_Time -= len;
                }
                else
                {
                    m_Time = len;
                    m_bPlaying = false;
                }
            }
            Apply();
        }
    }
}
