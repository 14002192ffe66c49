/*
 * Presents one item the player may hand in for a task: an icon with its count and name, plus a
 * toggle. Callers read the toggle state to see whether the item is selected and read back the
 * item's id.
 */
using UnityEngine;
using MU.UI.Task;
using MU.Task;
using System;

namespace MU.UI.Task
{
	public class TaskSubmitItem : BaseMonoBehaviour
	{
		#region 缓存变量
		[SerializeField]
		private TaskGoodItem		m_Icon=null;

        [SerializeField]
        private UIToggle            m_UIToggle=null;

        [SerializeField]
        private UILabel             m_IconName = null;

        
        #endregion

        private Int64               m_iItemId;


        public bool V_bSel 
        {
            get { return m_UIToggle.value; }
        }

        public Int64 V_iItemId
        {
            get { return m_iItemId; }
        }
        #region public


        /// <summary>
        /// pItem must be non-null. Its count is cast to int for the icon, and the name label is
        /// read back from the icon after the refresh.
        /// </summary>
        public void F_Init(MU.Property.CItemBase pItem)
		{
			m_Icon.F_Refresh(pItem);
            m_Icon.F_SetNum((int)pItem.V_Num);
            m_IconName.text = m_Icon.F_GetName();
            m_iItemId = pItem.V_ID;
        }
		#endregion
	}
}
