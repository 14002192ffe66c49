/*
 * Implements a slide-to-unlock handle that drag events move along x, between the local x of
 * m_StartPos and m_EndPos. On release it snaps to the nearer end. Reaching the end point clears
 * the lock-screen flag in the system settings model and closes the lock-screen alert.
 */
using UnityEngine;
using Core.Sound;
using MU;
using MU.Scence.Battle;
using Core.Panel;

public class LockScreenBtn : BaseMonoBehaviour 
{
    // 起始坐标
    [SerializeField] Transform m_StartPos;

    // 终点坐标
    [SerializeField] Transform m_EndPos;

    // 左右边界坐标
    private float m_MinX;
    private float m_MaxX;

    // 拖动位置
    float m_DragX;

    // 拖动起点坐标
    Vector3 m_StartDragPos = Vector3.zero;

    
    void Start() 
    {
        m_MinX = m_StartPos.localPosition.x;
        m_MaxX = m_EndPos.localPosition.x;
    }

    void OnDragStart()
    {
        m_StartDragPos = transform.localPosition;
    }

    void OnDrag(Vector2 delta)
    {
        // 拖动起点坐标
        if (m_StartDragPos == Vector3.zero)
        {
            m_StartDragPos = transform.localPosition;
        }


        // Deltas accumulate, so x is the drag start plus the total movement, clamped to the two
        // ends. With bounds 0 and 200, a start of 0 and deltas of 50 then 80, x becomes 130.
        m_DragX += delta.x;
        float toX = m_StartDragPos.x + m_DragX;

        if (toX <= m_MinX)
        {
            toX = m_MinX;
        }

        if (toX >= m_MaxX)
        {
            toX = m_MaxX;
        }


        Vector3 newPos = transform.localPosition;
        newPos.x = toX;

        transform.localPosition = newPos;
    }


    // 拖动结束
    void OnDragEnd()
    {
        // Clearing the start lets the next OnDrag take its start from the current position if
        // OnDragStart does not run first.
        m_StartDragPos = Vector3.zero;
        m_DragX = 0;

        Vector3 newPos = transform.localPosition;

        // 边长
        float length = m_MaxX - m_MinX;

        // With bounds 0 and 200, releasing at 100 or more unlocks, and releasing at 99 returns the
        // handle to 0.
        if (newPos.x - m_MinX >= length / 2)
        {
            newPos.x = m_MaxX;

            DelayCloseWin();
        }
        else
        {
            newPos.x = m_MinX;
        }


        transform.localPosition = newPos;
    }

    void DelayCloseWin()
    {
        SystemSettingMgr.GetInstance().V_Model.V_bLockScreen = false;
        UIManager.GetInstance().F_CloseAlertType(MU.Define.EM_AlertType.LockScreenAlert);
    }

}
