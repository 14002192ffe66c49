/*
 * Sets its object's rotation to the CameraRotation's V_LookRot every frame, so the object faces
 * back toward the camera. The CameraRotation reference is static and shared by every FaceCamera.
 * It is taken from the main camera when unset, or replaced by SetCameraRot with the first one
 * found under a given object.
 */
using UnityEngine;

namespace MU.EffectMake
{
    /// <summary>
    /// 面相相机的脚本,如果有相机朝向控制，不设置FaceObj时默认面向Main。设置FaceObj时，面相FaceObj
    /// </summary>
    public class FaceCamera : MonoBehaviour
    {
        Transform m_Trans = null;
        void Awake()
        {
            m_Trans = gameObject.transform;

            //获取相机旋转
            if (null == m_CameraRot && null != Camera.main)
            {
                m_CameraRot = Camera.main.gameObject.GetComponent<CameraRotation>();
            }

            if (null != m_CameraRot)
            {
                // Applying the rotation right away avoids showing one frame at the object's own
                // orientation.
                Update();
            }
        }

        //摄相机旋转
        static CameraRotation m_CameraRot = null;
        public static void SetCameraRot(GameObject Obj)
        {
            CameraRotation TempR = FindCameraRot(Obj);
            if (TempR != null)
            {
                m_CameraRot = TempR;
            }
        }

        public static CameraRotation FindCameraRot(GameObject Obj)
        {
            // Searches depth-first in pre-order, checking Obj itself and then each child subtree
            // in order; returns the first hit, or null.
            CameraRotation TempRot = Obj.GetComponent<CameraRotation>();
            if (TempRot != null)
            {
                return TempRot;
            }
            foreach (Transform t in Obj.transform)
            {
                TempRot = FindCameraRot(t.gameObject);
                if (TempRot != null)
                {
                    return TempRot;
                }
            }
            return null;
        }

        public static CameraRotation V_CameraRote
        {
            get { return m_CameraRot; }
        }

        void Update()
        {

            //相机的本身朝向
            if (null != m_CameraRot)
            {
                if (m_Trans != null)
                {
                    m_Trans.rotation = m_CameraRot.V_LookRot;
                }
            }
            else
            {
                // This only reacquires the reference, and the rotation follows on the next frame.
                // Unity's null check also treats a destroyed CameraRotation as missing, so a
                // replaced camera is picked up again.
                if (null != Camera.main)
                {
                    m_CameraRot = Camera.main.gameObject.GetComponent<CameraRotation>();
                }
            }
        }
    }

}
