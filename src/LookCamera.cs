/*
 * Keeps this object orbiting m_Target: right-drag turns yaw (and pitch when unlocked), the scroll
 * wheel changes distance, and F_ShockScreen starts a short vertical shake. Update rebuilds
 * position and rotation every frame from m_fRotX, m_fRotY, m_fDisZ, m_fHeight and the shake
 * offset. It then caches a rotation facing back toward the camera in V_LookRot. Nothing moves
 * while m_Target is null.
 */
using UnityEngine;

public class LookCamera : MonoBehaviour
{
    //目标
    public GameObject m_Target;
    //最小摄像机高度
    public float m_fMinDisZ = 1;
    //最大摄像机高度
    public float m_fMaxDisZ = 5;
    //x轴速度
    public float m_fRotSpeedX = 100;
    //y轴速度
    public float m_fRotSpeedY = 100;
    //z轴速度
    public float m_fDisSpeedZ = 150;
    //最小滚动角
    public float m_fMinRotY = -20;
    //最大滚动角
    public float m_fMaxRotY = 80;
    //Y轴 角度 绕X轴
    public float m_fRotY = 30;
    //x轴 角度 绕Y轴
    public float m_fRotX = 0;
    //距离半径
    public float m_fDisZ=5;
    //高度
    public float m_fHeight = 1;
    //限制Z轴方向操作
    public bool m_bLockDisZ = false;
    //限制x轴方向操作
    public bool m_bLockRotX = false;
    //限制y轴方向操作
    public bool m_bLockRotY = true;

    private float m_fShakeSpeed = 1;
    private float m_fShakeTime = 0.3f;
    /// <summary>
    /// Starts equal to m_fShakeTime, so no shake runs until F_ShockScreen resets it to 0.
    /// </summary>
    private float m_fCurShakeTime = 0.3f;
    private float m_fMargin = 0.3f;
    private int m_ShakeSinCycle = 3;
    private float m_fShakeHeight = 0;
    //主窗口
    private Camera m_Camera;

    private Quaternion m_LookRot = Quaternion.identity;
    public Quaternion V_LookRot
    {
        get { return m_LookRot; }
    }

    void Start()
    {
        // Overwrites the inspector distance, so the camera always starts fully zoomed out.
        m_fDisZ = m_fMaxDisZ;
        m_Camera = gameObject.GetComponent<Camera>();
    }
    /// <summary>
    /// 震屏
    /// </summary>
    /// <param name="fMargin">震动幅度</param>
    public void F_ShockScreen(float fMargin)
    {
        m_fCurShakeTime = 0;
        m_fMargin = fMargin;
    }
 
    void Update()
    {
        if (m_Target != null)
        {
            //震屏
            if (m_fCurShakeTime < m_fShakeTime)
            {
                m_fCurShakeTime += m_fShakeSpeed * Time.deltaTime;
                if (m_fCurShakeTime < m_fShakeTime)
                {
                    // Amplitude falls linearly from 0.8 × margin to 0 over m_fShakeTime while the
                    // sine runs m_ShakeSinCycle full cycles. With the defaults (0.3 s, 3 cycles),
                    // at 0.025 s the phase is π/2 and the offset is about 0.73 × margin.
                    float fCurMargin = m_fMargin * (1.0f - m_fCurShakeTime / m_fShakeTime) * 0.8f;
                    m_fShakeHeight = Mathf.Sin(m_fCurShakeTime / m_fShakeTime * m_ShakeSinCycle * 2.0f * 3.1415927f) * fCurMargin;
                }
                else
                {
                    // Zeroing on the final step keeps the camera from ending the shake at a
                    // leftover offset.
                    m_fShakeHeight = 0f;
                }
            }
      
            //右键拖动是否可以角度变化
            if (!m_bLockRotX && Input.GetMouseButton(1))
            {
                //x轴
                m_fRotX += Input.GetAxis("Mouse X") * m_fRotSpeedX * Time.deltaTime;
                //y轴
                if (!m_bLockRotY)
                {
                    // Pitch only changes while yaw is also unlocked and the right button is held,
                    // since this check sits inside the yaw one; m_bLockRotY defaults to true.
                    m_fRotY -= Input.GetAxis("Mouse Y") * m_fRotSpeedY * Time.deltaTime;
                    m_fRotY = Mathf.Clamp(m_fRotY, m_fMinRotY, m_fMaxRotY);
                }
            }
            //滚动中间是否可以半径变化
            if (!m_bLockDisZ && Input.GetAxis("Mouse ScrollWheel") != 0)
            {
                m_fDisZ -= Input.GetAxis("Mouse ScrollWheel") * m_fDisSpeedZ * Time.deltaTime;
                if (m_fDisZ < m_fMinDisZ)
                {
                    m_fDisZ = m_fMinDisZ;
                }
                else if (m_fDisZ > m_fMaxDisZ)
                {
                    m_fDisZ = m_fMaxDisZ;
                }
            }


            //计算
            Vector3 dir = new Vector3(0, 0, -m_fDisZ);
            Quaternion rotation = Quaternion.Euler(m_fRotY, m_fRotX, 0f);
            // Rotating (0,0,-d) places the camera d units behind the target. Pitch 30, yaw 0, d 5
            // gives offset (0, 2.5, -4.33), with the camera looking down 30 degrees at the target;
            // the height is added afterwards, so the aim point sits m_fHeight above the pivot.
            Vector3 position = rotation * dir + m_Target.transform.position;
            
            //高度不变XZ转动，震屏改变高度
            position.y += m_fHeight + m_fShakeHeight;

            //坐标改变
            transform.rotation = rotation;
            transform.position = position;

            if (m_Camera != null)
            {
                // Columns 1 and 2 of camera-to-world are the camera's up and its backward axis,
                // because Unity view space looks down -Z. The zero-angle AngleAxis factor is the
                // identity.
                Matrix4x4 mAll = m_Camera.worldToCameraMatrix.inverse;
                Vector4 v4 = mAll.GetColumn(1);
                Vector4 v3 = mAll.GetColumn(2);
                m_LookRot = Quaternion.LookRotation(new Vector3(v3.x, v3.y, v3.z), new Vector3(v4.x, v4.y, v4.z)) * Quaternion.AngleAxis(0f, new Vector3(0, 1, 0));
            }
        
        }
    }

}
