/*
 * Shared base for the achievement tree nodes. It holds the active and inactive name labels, swaps
 * two object groups to show the selected state, and stores the node's achievement type ids and
 * owning PanelAchievement. It also toggles a notification dot. Subclasses override naming,
 * selection and click handling.
 */
using UnityEngine;

using System.Collections.Generic;
using MU.Data.Config;
using MU.Manager;
using MU.Data.Net;

namespace MU.UI.Achievement
{
    public class AchieveNodeBase : BaseMonoBehaviour
    {
        [SerializeField]
        protected UILabel m_ActiveNameLabel;

        [SerializeField]
        protected UILabel m_DisActiveNameLabel;

        [SerializeField]
        private List<GameObject> m_ActiveObjs;

        [SerializeField]
        private List<GameObject> m_DisactiveObjs;

        [SerializeField]
        private GameObject m_Dot;

        /// <summary>
        /// Written only through F_SetSelect here, so it matches the shown object groups.
        /// </summary>
        protected bool m_IsSelect = false;

        protected List<int> m_TypeIds;

        protected PanelAchievement m_Parent;

        protected void SetActive(bool val)
        {
            // True shows the active group and hides the inactive group, false does the reverse;
            // both lists must be assigned in the inspector.
            for(int i = 0; i < m_ActiveObjs.Count; ++i)
            {
                m_ActiveObjs[i].SetActive(val);
            }

            for(int i = 0; i < m_DisactiveObjs.Count; ++i)
            {
                m_DisactiveObjs[i].SetActive(!val);
            }
        }

        public virtual void F_SetName(string txt)
        {
            m_ActiveNameLabel.text = txt;
            m_DisActiveNameLabel.text = txt;
        }

        public void F_SetParent(PanelAchievement parent)
        {
            m_Parent = parent;
        }

        public virtual void F_SetSelect(bool select)
        {
            m_IsSelect = select;
            SetActive(select);
        }

        public virtual void OnClickBtn()
        {
            // The default click toggles selection.
            F_SetSelect(!m_IsSelect);
        }

        public void F_SetTypeIds(List<int> lst)
        {
            // The list is stored by reference, so later changes by the caller show up in
            // subsequent refreshes.
            m_TypeIds = lst;
        }

        public List<int> F_GetTypeIds()
        {
            return m_TypeIds;
        }

        public void F_ShowDot(bool show)
        {
            m_Dot.SetActive(show);
        }
    }
}
