/*
 * Shows at most one of three state objects on an elite tower marker: open, locked or done. Other
 * code chooses the state with an integer, or hides all three.
 */
using UnityEngine;

namespace MU.UI
{
    public class EliteTower : BaseMonoBehaviour
    {
        #region 字段

        [SerializeField]
        private GameObject m_open;

        [SerializeField]
        private GameObject m_lock;

        [SerializeField]
        private GameObject m_done;

        #endregion 字段

        #region 方法

        /// <summary>
        /// The state codes are 0 for open, 1 for locked and 2 for done. Any other value leaves all
        /// three objects hidden.
        /// </summary>
        public void F_SetState(int pState)
        {
            // Clearing all three first means only the chosen object stays visible, whatever the
            // previous state was.
            m_open.SetActive(false);
            m_lock.SetActive(false);
            m_done.SetActive(false);

            switch (pState)
            {
                case 0:
                    m_open.SetActive(true);
                    break;

                case 1:
                    m_lock.SetActive(true);
                    break;

                case 2:
                    m_done.SetActive(true);
                    break;

                default:
                    break;
            }
        }

        public void F_HideAll()
        {
            m_open.SetActive(false);
            m_lock.SetActive(false);
            m_done.SetActive(false);
        }
        #endregion 方法
    }
}
