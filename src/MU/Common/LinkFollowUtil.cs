/*
 * Keeps a two-point line stretched between a start transform and an end transform, and destroys
 * its own object once either end is gone.
 */
using UnityEngine;

namespace MU.Common
{
    public class LinkFollowUtil : BaseMonoBehaviour
    {
        private LineRenderer m_LineObj;

        private bool m_IsFindTaget = false;
        public Transform V_StartTarget = null;
        public Transform V_EndTarget = null;

        public LinkFollowUtil() { }

        void Start()
        {
            m_LineObj = gameObject.GetComponentInChildren<LineRenderer>();

            if (m_LineObj != null)
            {
                m_IsFindTaget = true;
            }
        }

        /// <summary>
        /// Runs in LateUpdate, so the endpoints reflect movement made during Update. If Start found
        /// no LineRenderer, nothing happens. Once either target is null, the whole object is
        /// destroyed.
        /// </summary>
        void LateUpdate()
        {
            if (m_IsFindTaget)
            {
                if (V_StartTarget != null && V_EndTarget != null)
                {
                    m_LineObj.SetPosition(0, V_StartTarget.position);
                    m_LineObj.SetPosition(1, V_EndTarget.position);
                }
                else 
                {
                    Destroy(gameObject);
                }
            }
        }
    }

}
