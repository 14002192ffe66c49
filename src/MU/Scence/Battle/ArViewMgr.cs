/*
 * Keeps one shared root GameObject under which AR view content is parented.
 */
using UnityEngine;
using MU.Scence;
using Core.Panel;
using MU.Define;
using MU.Scence.Battle;
using MU.Manager;
using MU.Tool;

namespace MU.Scence.Battle
{
	public class ArViewMgr
	{
        private GameObject m_arRootObj;

        private static ArViewMgr m_instance;
        public ArViewMgr()
		{
		}

        /// <summary>
        /// Valid only after F_CreateArViewList has run; before that, m_arRootObj is null and
        /// reading this throws.
        /// </summary>
        public Transform V_ArParent
        {
            get { return m_arRootObj.transform; }
        }

        public static ArViewMgr F_GetInstance()
        {
            if(m_instance == null)
            {
                m_instance = new ArViewMgr();
            }

            return m_instance;
        }


        /// <summary>
        /// Creates the root under pRoot with an identity local transform. Calling it again replaces
        /// the stored reference with a new object.
        /// </summary>
        public void F_CreateArViewList(Transform pRoot)
        {
            m_arRootObj = new GameObject("ArViewMgr");
            m_arRootObj.transform.parent = pRoot;
            m_arRootObj.transform.localPosition = Vector3.zero;
            m_arRootObj.transform.localRotation = Quaternion.identity;
            m_arRootObj.transform.localScale = Vector3.one;

        }
	}
}
