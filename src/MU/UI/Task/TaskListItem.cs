/*
 * Drives one row of a task list. It mirrors a task's name and completion text into labels and
 * remembers the task id and pay type it was bound to. It also toggles the row's visibility, which
 * of two backgrounds shows, and a shoe icon; showing the shoe also moves the name label to the
 * right. Fast submission hands the stored pay type and id to the task manager's network layer, so
 * both must be set before it is called.
 */
using UnityEngine;
using MU.Base.Task;
using MU.UI.Task;
using MU.Task;

namespace MU.UI.Task
{
	public class TaskListItem : BaseMonoBehaviour
	{
		#region 缓存变量
		[SerializeField]
		private UILabel							m_TaskName;
		[SerializeField]
		private UILabel							m_Complete;
		[SerializeField]
		private GameObject						m_Shoe;

		[SerializeField]
		private GameObject						m_Background;
		[SerializeField]
		private GameObject				        m_Background_a;
        #endregion

        private int                         m_iTaskId;
        private MU.Define.EM_TaskPayType    m_TaskPayType;

        private bool                        m_bVisible;
        #region public
        /// <summary>
        /// Reads and writes go through the label only when one is assigned. Without a label, reads
        /// return an empty string and writes are dropped.
        /// </summary>
        public string V_TaskName
		{
			get		
			{
				if ( m_TaskName != null )
					return m_TaskName.text;
				return string.Empty;
			}

			set		
			{
				if ( m_TaskName != null )
					m_TaskName.text = value;
			}
		}
		
		public string V_Complete
		{
			get		
			{
				if ( m_Complete != null )
					return m_Complete.text;
				return string.Empty;
			}

			set		
			{
				if ( m_Complete != null )
					m_Complete.text = value;
			}
		}

        public int V_iTaskId
        {
            get { return m_iTaskId; }
            set { m_iTaskId = value; }
        }

        public MU.Define.EM_TaskPayType V_TaskPayType
        {
            get { return m_TaskPayType; }
            set { m_TaskPayType = value; }
        }

        /// <summary>
        /// Setting this also activates or deactivates the row's whole GameObject, not just a child
        /// widget.
        /// </summary>
        public bool V_bVisible
        {
            get 
            {
                return m_bVisible;
            }
            set
            {
                m_bVisible = value;
                this.gameObject.SetActive(m_bVisible);
            }
        }

		/// <summary>
		/// Exactly one background is active at a time: true shows m_Background_a and false shows
		/// m_Background.
		/// </summary>
		public void SetActive(bool bActive)
		{
			m_Background.SetActive(!bActive);

			m_Background_a.SetActive(bActive);
		}
		
        /// <summary>
        /// 控制鞋子显示
        /// </summary>
        public void F_ShowShoe(bool bShow)
		{
			m_Shoe.SetActive(bShow);
            if (bShow)
            {
                // With the shoe visible, the name starts at x = -140. That is 45 units to the
                // right of the -185 used without the shoe.
                m_TaskName.gameObject.transform.localPosition = new Vector3(-140, 0, 0);
			}
            else
            {
                m_TaskName.gameObject.transform.localPosition = new Vector3(-185, 0, 0);  
			}
		}

		/// <summary>
		/// 提交
		/// </summary>
		public void F_FastTransfer()
		{
            MU.Task.TaskMgr.GetInstance().v_net.F_RunTask(V_TaskPayType, V_iTaskId, true, false, false, true, false);
		}
        #endregion
	}
}
