using UnityEngine;

namespace MU.UI.Common
{
    /// <summary>
    /// Makes a red dot beat: its scale swells to 1.2 and back once a second, from the scale it
    /// had when it appeared, and is put back when the dot is hidden.
    /// </summary>
    public class DotAnimation : MonoBehaviour
    {
        private const float PERIOD = 1f;
        private const float SWELL = 0.2f;

        private Vector3 m_BaseScale = Vector3.one;
        private float m_StartTime;

        void OnEnable()
        {
            m_BaseScale = transform.localScale;
            m_StartTime = Time.time;
        }

        void Update()
        {
            float t = ((Time.time - m_StartTime) % PERIOD) / PERIOD;
            // 0 -> 1 -> 0 over one period.
            float k = 1f + SWELL * Mathf.Sin(t * Mathf.PI);
            transform.localScale = m_BaseScale * k;
        }

        void OnDisable()
        {
            transform.localScale = m_BaseScale;
        }
    }
}
