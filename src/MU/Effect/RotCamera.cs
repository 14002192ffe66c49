/*
 * Turns its object about its forward axis each frame so that its up axis points toward the main
 * camera. Awake caches both transforms and aligns the object once, so the first frame is already
 * facing the camera.
 */
using UnityEngine;

namespace MU.Effect
{
    public class RotCamera : MonoBehaviour
    {
        Transform m_CameraTrans;
        Transform m_Trans;

        void Awake()
        {

            // If there is no main camera at Awake, the transforms stay null and Update never
            // aligns the object.
            if (null != Camera.main)
            {
                if (null != Camera.main.gameObject)
                {
                    m_CameraTrans = Camera.main.gameObject.transform;
                }

                m_Trans = gameObject.transform;

                Update();
            }
        }

        void Update()
        {
            if (null != m_CameraTrans && null != m_Trans)
            {
                Vector3 vDir = m_CameraTrans.position - m_Trans.position;

                // Crossing the camera direction with forward, and then forward with that result,
                // gives the camera direction with its component along forward removed.
                Vector3 vT = Vector3.Cross(vDir, m_Trans.forward);
                Vector3 vR = Vector3.Cross(m_Trans.forward, vT);

                m_Trans.up = vR;
            }
        }
    }
}
