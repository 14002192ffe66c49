/*
 * Exposes an inspector-set kind id, shows or hides its object, and selects itself by turning its
 * toggle on.
 */
using UnityEngine;

namespace MU.UI.RoleInfo
{
    public class PropertyKindItem : BaseMonoBehaviour
    {
        [SerializeField]
        private int m_KindId;
        [SerializeField]
        private UIToggle m_UIToggle;

        private bool m_bVislble = false;
        public bool V_bVisible
        {
            set
            {
                m_bVislble = value;
                // The getter returns this stored flag, not the object's active state in the
                // hierarchy.
                gameObject.SetActive(m_bVislble);
            }
            get
            {
                return m_bVislble;
            }
        }

        public int V_KindId
        {
            get
            {
                return m_KindId;
            }
        }

        public void F_Sel()
        {
            m_UIToggle.Set(true);
        }
    }
}
