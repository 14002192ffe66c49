/*
 * Spins a chosen object about the vertical axis as the user drags, using NGUI's OnDrag message.
 */
using UnityEngine;
using MU;
using MU.EffectMake;

namespace Core.MVC
{
    public class TouchRotate : BaseMonoBehaviour
    {
        private GameObject m_TargetObj = null;
        private float m_fRotSpeed = 1.0f;

        public void F_SetCurTarget(GameObject pObj)
        {
            m_TargetObj = pObj;
        }

        void OnDrag(Vector2 delta)
        {
            // Clearing the notification keeps the drag from also counting as a click, even when no
            // target is set.
            UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
            if (m_TargetObj != null)
            {
                // Turns -0.5 degrees per pixel of horizontal drag, so delta.x 20 gives -10
                // degrees. Multiplying on the left turns the object about its parent's y axis.
                m_TargetObj.transform.localRotation =  Quaternion.Euler(0, -0.5f * delta.x * m_fRotSpeed, 0) * m_TargetObj.transform.localRotation;
            }
        }
    }
}
