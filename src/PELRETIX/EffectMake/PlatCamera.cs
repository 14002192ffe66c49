/*
 * Turns its object about the vertical axis only, so it stays upright while facing the camera. That
 * camera is the main camera, captured in a static field, shared by every instance, when an
 * instance wakes while a main camera exists.
 */
using UnityEngine;

namespace MU.EffectMake
{
    /// <summary>
    /// 平面控制，面相相机的脚本
    /// </summary>
    public class PlatCamera : MonoBehaviour
    {
        Transform m_Trans = null;
        void Awake()
        {
            m_Trans = gameObject.transform;

            //获取相机
            if (null == m_CameraRot && null != Camera.main)
            {
                m_CameraRot = Camera.main.gameObject;
            }

            if (null != m_CameraRot)
            {
                Update();
            }
        }

        //摄相机
        static GameObject m_CameraRot = null;

        void Update()
        {
            //相机的本身朝向
            if (null != m_CameraRot)
            {
                m_Trans.up = new Vector3(0f, 1f);
                //像机到自身的方向
                Vector3 dir = m_Trans.position - m_CameraRot.transform.position;
                // Setting right replaces the whole rotation. (-dz, 0, dx) is the horizontal
                // camera-to-object direction turned 90°, so local forward points back toward the
                // camera. For an object 10 units along x from the camera, right is (0,0,1) and
                // forward is (-1,0,0).
                m_Trans.right = new Vector3(-dir.z, 0, dir.x);
            }
        }
    }

}
