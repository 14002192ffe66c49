/*
 * Each frame reads the camera-to-world matrix and caches the camera's backward axis in V_LookDir
 * and a rotation facing from the scene toward the camera in V_LookRot; FaceCamera copies that
 * rotation onto its objects.
 */
using UnityEngine;

namespace MU.EffectMake{
    //需要相机的对象
    [RequireComponent(typeof(Camera))]
    public class CameraRotation : MonoBehaviour
    {
        private Camera m_Camera;
        private Vector3 m_LookDir = Vector3.zero;
        private Quaternion m_LookRot = Quaternion.identity;
        public Vector3 V_LookDir
        {
            get
            {
                return m_LookDir;
            }
        }
        public Quaternion V_LookRot
        {
            get { return m_LookRot; }
        }
        void Start()
        {
            m_Camera = gameObject.GetComponent<Camera>();
        }
        void Update()
        {
            if (m_Camera != null)
            {
                Matrix4x4 mAll = m_Camera.worldToCameraMatrix.inverse;

                Vector4 v4 = mAll.GetColumn(1);
                Vector4 v3 = mAll.GetColumn(2);
                // Column 2 is camera-space +Z, which points opposite the view direction because
                // Unity camera space looks down -Z.
                m_LookDir = new Vector3(v3.x, v3.y, v3.z);

                m_LookRot = Quaternion.LookRotation(new Vector3(v3.x, v3.y, v3.z), new Vector3(v4.x, v4.y, v4.z)) * Quaternion.AngleAxis(0f, new Vector3(0, 1, 0));

            }
        }
    }
}
