using UnityEngine;

namespace MU.Effect
{
    /// <summary>
    /// Scales its object between v_MinScale and v_MaxScale along a curve (MeshEffect drives a list
    /// of them with F_Init, F_Start and F_Stop).
    /// </summary>
    public class CurveRangeAni : MonoBehaviour
    {
        public CurveAni v_CurveAni = new CurveAni();
        public Vector3 v_MinScale = Vector3.one;
        public Vector3 v_MaxScale = Vector3.one;

        private bool m_bPlaying;
        private float m_Time;

        public void F_Init()
        {
            v_CurveAni.F_Init();
            m_bPlaying = false;
            m_Time = 0f;
            transform.localScale = v_MinScale;
        }

        public void F_Start()
        {
            v_CurveAni.F_Init();
            m_Time = 0f;
            m_bPlaying = true;
        }

        public void F_Stop()
        {
            m_bPlaying = false;
        }

        private void Update()
        {
            if (!m_bPlaying)
            {
                return;
            }
            m_Time += Time.deltaTime;
            float t = v_CurveAni.v_Curve.length > 0 ? v_CurveAni.v_Curve.Evaluate(m_Time) : 1f;
            transform.localScale = Vector3.Lerp(v_MinScale, v_MaxScale, t);
        }
    }
}
