/*
 * Turns a set of GameObjects on and off as a two-state button. F_Set activates m_ActiveList and
 * deactivates m_DisactiveList, or the reverse, and OnClick flips the current state. Each instance
 * with a group id above zero keeps itself in a static registry keyed by that id while it is
 * enabled, and empty groups are removed. The enable callback fires on the first F_Set and
 * afterwards only when the state actually changes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace MU.UI.Base
{
    public class ToggleButton : MonoBehaviour
    {
        /// <summary>
        /// The callback receives the button's data id and its new state.
        /// </summary>
        public delegate void ToggleEnable(int iDataId,bool bEnable);

        /// <summary>
        /// Zero or below keeps the button out of m_List. F_SetGroupId only stores the id, and
        /// registration follows it at the next OnEnable or OnDisable.
        /// </summary>
        [SerializeField]
        private int m_iGroupId = 0;
        [SerializeField]
        private int m_iDataId = 0;
        [SerializeField]
        private GameObject [] m_ActiveList;
        [SerializeField]
        private GameObject[] m_DisactiveList;
        private bool m_bEnable = false;
        /// <summary>
        /// Makes the first F_Set fire the callback even when the requested state matches the
        /// default false.
        /// </summary>
        private bool m_bInit = false;
        /// <summary>
        /// This registry is static, so every ToggleButton shares it across all groups.
        /// </summary>
        static private Dictionary<int, List<ToggleButton>> m_List = new Dictionary<int, List<ToggleButton>>();
        private ToggleEnable m_EnableCallBack; 
        /// <summary>
        /// Awake and OnEnable both register the button, and the Contains check in AddList keeps the
        /// entry from being added twice.
        /// </summary>
        void Awake()
        {
            AddList();
        }
        /// <summary>
        /// OnDisable and OnDestroy both unregister, and the second call finds nothing to remove.
        /// </summary>
        void OnDestroy()
        {
            DelList();
        }
        void OnEnable()
        {
            AddList();
        }
        void OnDisable()
        {
            DelList();
        }

        public bool V_bEnable
        {
            get { return m_bEnable; }
            
        }

        void AddList()
        {
            if (m_iGroupId > 0)
            {
                if (m_List.ContainsKey(m_iGroupId))
                {
                    if (!m_List[m_iGroupId].Contains(this))
                    {
                        m_List[m_iGroupId].Add(this);
                    }
                }
                else
                {
                    m_List[m_iGroupId] = new List<ToggleButton>();
                    m_List[m_iGroupId].Add(this);
                }
            }
        }
        void DelList()
        {
            if (m_iGroupId > 0)
            {
                if (m_List.ContainsKey(m_iGroupId))
                {
                    if (m_List[m_iGroupId].Contains(this))
                    {
                        m_List[m_iGroupId].Remove(this);
                    }
                    // The group key is dropped once its last button leaves.
                    if (m_List[m_iGroupId].Count == 0)
                    {
                        m_List.Remove(m_iGroupId);
                    }
                }
            }
        }
        public void F_SetGroupId(int iGroupId)
        {
            m_iGroupId  = iGroupId;
        }
        public void F_SetDataId(int iDataId)
        {
            m_iDataId = iDataId;
        }
        public void F_SetEnableCallBack(ToggleEnable CallBack)
        {
            m_EnableCallBack = CallBack;
        }
        public void F_Set(bool bEnable)
        {
            if (m_ActiveList != null && m_ActiveList.Length > 0)
            {
                for (int i = 0; i < m_ActiveList.Length; ++i)
                {
                    if(m_ActiveList[i] != null)
                    {
                        m_ActiveList[i].SetActive(bEnable);
                    }
                }
            }
            if (m_DisactiveList != null && m_DisactiveList.Length > 0)
            {
                for (int i = 0; i < m_DisactiveList.Length; ++i)
                {
                    if (m_DisactiveList[i] != null)
                    {
                        m_DisactiveList[i].SetActive(!bEnable);
                    }
                }

            }

            // For a new button, F_Set(false) fires the callback with (dataId, false). A repeated
            // F_Set(false) stays silent, and F_Set(true) fires again.
            if((!m_bInit)||(m_bEnable!=bEnable))
            {
                m_bInit = true;
                if (m_EnableCallBack != null)
                {
                    m_EnableCallBack(m_iDataId, bEnable);
                }
            }
            // The state is stored after the callback, so V_bEnable inside the callback still
            // returns the old value.
            m_bEnable = bEnable;
        }
        void OnClick()
        {
            bool bEnable = !m_bEnable;
            F_Set(bEnable);
        }
    }
}
