/*
 * Each frame, snaps this object's world position to the target set through the write-only v_Target
 * or the inspector. With no target, the object stays where it is.
 */
using UnityEngine;

namespace MU.Common
{
    public class FollowUtil :BaseMonoBehaviour
    {
        [SerializeField]
        private Transform m_target;
        public FollowUtil() { }

        public Transform v_Target
        {
            set
            {
                m_target = value;
            }
        }

        void Update()
        {
            if (m_target != null)
            {
                gameObject.transform.position = m_target.position;
            }
        }
    }
}
