/*
 * Keeps one collapsible group of relation entries in sync with RelationMgr's model, with one
 * StretchItem per playerId under a UIGrid. F_Init rebuilds the group by reusing or creating items,
 * then destroying the rest. F_UpdateOrder assigns the order values that the grid sort and
 * F_UpdateSel both rely on. F_UpdateNum fills the online/total labels. F_OpenList, F_CloseList,
 * F_MoveDown and F_MoveUp expand this group and shift the sibling groups above and below it.
 * Selection lives in m_SelItem and is pushed to the PanelRelation only while the list is expanded.
 */
using System.Collections.Generic;
using MU.Data.Net;
using MU.Define;
using MU.Relation;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.Relation
{
	public class StretchList : BaseMonoBehaviour
	{
		[SerializeField] private int m_RelationType;
		[SerializeField] private Vector3 m_vOldPos = Vector3.zero;
		[SerializeField] private Vector3 m_vDownPos = Vector3.zero;
		[SerializeField] private GameObject m_StretchItem;
		[SerializeField] private UIGrid m_Grid;
		[SerializeField] private UIScrollView m_ScrollView;

		[SerializeField] private GameObject m_ButtonOpen;
		[SerializeField] private GameObject m_ButtonClose;
		[SerializeField] private UILabel m_ShowNum_Open;
		[SerializeField] private UILabel m_ShowNum_Close;

		[SerializeField] private GameObject m_ListRoot;

		[SerializeField] private List<StretchList> m_UpList;
		[SerializeField] private List<StretchList> m_DownList;

	    private readonly List<StretchItem> m_StretchItemList = new List<StretchItem>();
	    private PanelRelation m_PanelRelation;
		private StretchItem m_SelItem;

        /// <summary>
        /// Threshold for F_UpdateSel: it picks only items whose V_iOrder is below this value.
        /// F_UpdateOrder assigns 0, 1 and up, and 1001 and up, so 10000 sits above every order it
        /// produces.
        /// </summary>
        private int m_iSelOrder = 10000;

		/// <summary>
		/// Visible list height used by F_UpdatePos when it decides whether to scroll.
		/// </summary>
		private int m_ListHeight = 270;

        public void F_Init(List<RelationInfo> vInfo, PanelRelation Panel, bool bHideRoot)
		{
			m_PanelRelation = Panel;

			m_Grid.onCustomSort = OnCustomSort;

			if (bHideRoot)
			{
				m_ListRoot.SetActive(false);
			}

			// For relation type 0 the recent-chat entry goes first, so it is kept alongside vInfo.
			// AddRelationList also appends new items to m_StretchItemList, so those items survive
			// the pruning pass below. A playerId that appears twice maps to the same item twice.
			List<StretchItem> AddItemList = new List<StretchItem>();
            if (m_RelationType == 0 && RelationMgr.GetInstance().v_model.V_RecentChat != null)
			{
                AddItemList.Add(AddRelationList(RelationMgr.GetInstance().v_model.V_RecentChat));
			}
			for (int i = 0; i < vInfo.Count; i++)
			{
				AddItemList.Add(AddRelationList(vInfo[i]));
			}
			// Destroys every existing item whose playerId is absent from the new set, and drops
			// the selection if it pointed at one of them.
			for (int i = 0; i < m_StretchItemList.Count; i++)
			{
				bool bHaveItem = false;
				for (int j = 0; j < AddItemList.Count; j++)
				{
					if (m_StretchItemList[i].V_Info.playerId == AddItemList[j].V_Info.playerId)
					{ 
						bHaveItem = true;
						break;
					}
				}
				if (!bHaveItem)
				{
					if (m_SelItem == m_StretchItemList[i])
					{
						m_SelItem = null;
					}
					Destroy(m_StretchItemList[i].gameObject);
				}
			}
			// Replaces the list with the new set in its build order. Ordering is applied
			// afterwards by F_UpdateOrder.
			m_StretchItemList.Clear();
			for (int i = 0; i < AddItemList.Count; i++)
			{
				m_StretchItemList.Add(AddItemList[i]);
			}

            F_UpdateOrder();
            F_UpdateNum();
            F_UpdateSel();
        }

		/// <summary>
		/// Returns the existing item for this playerId, or instantiates one under the grid and
		/// registers it. Either way the item is re-initialised with the given info.
		/// </summary>
		private StretchItem AddRelationList(RelationInfo vInfo)
		{ 
			StretchItem reItem = null;
			for (int i = 0; i < m_StretchItemList.Count; i++)
			{
				if (m_StretchItemList[i].V_Info.playerId == vInfo.playerId)
				{
					reItem = m_StretchItemList[i];
					break;
				}
			}

			if (reItem == null)
			{
				GameObject itemObj = Instantiate(m_StretchItem);
				itemObj.SetActive(true);
				Transform itemTrans = itemObj.transform;
				itemTrans.parent = m_Grid.transform;
				itemTrans.localPosition = Vector3.zero;
				itemTrans.localRotation = Quaternion.identity;
				itemTrans.localScale = Vector3.one;
				reItem = itemObj.GetComponent<StretchItem>();
				m_StretchItemList.Add(reItem);
			}

			// The extra true argument is passed only for relation type 0. F_AddRelation and
			// F_UpdateRelation follow the same rule.
			if (m_RelationType == 0)
			{
				reItem.F_Init(vInfo, this, true);
			}
			else 
			{
				reItem.F_Init(vInfo, this);
			}


            return reItem;
		}

		/// <summary>
		/// Grid sort that parses each transform's name as an integer, so every item name must be
		/// numeric or int.Parse throws. The comparison is numeric, so "2" sorts before "10".
		/// </summary>
		private int OnCustomSort(Transform one, Transform two)
		{
			int ione = int.Parse(one.name);
			int itwo = int.Parse(two.name);
			if (ione < itwo)
			{
				return -1;
			}
			else if (ione == itwo)
			{ 
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Sorts by time in descending order: an item with time 500 sorts before one with time 300.
		/// </summary>
		private int OnRelationSort(StretchItem one, StretchItem two)
		{
			long ione = one.V_Info.time;
			long itwo = two.V_Info.time;
			if (ione < itwo)
			{
				return 1;
			}
			else if (ione == itwo)
			{
				return 0;
			}
			return -1;
		}

		/// <summary>
		/// Always creates a new item without checking for an existing playerId. It does not itself
		/// reorder, recount or reselect.
		/// </summary>
		public void F_AddRelation(RelationInfo vInfo)
		{
			GameObject itemObj = Instantiate(m_StretchItem);
			itemObj.SetActive(true);
			Transform itemTrans = itemObj.transform;
			itemTrans.parent = m_Grid.transform;
			itemTrans.localPosition = Vector3.zero;
			itemTrans.localRotation = Quaternion.identity;
			itemTrans.localScale = Vector3.one;
			StretchItem newItem = itemObj.GetComponent<StretchItem>();
			if (m_RelationType == 0)
			{
				newItem.F_Init(vInfo, this, true);
			}
			else
			{
				newItem.F_Init(vInfo, this);
			}
			m_StretchItemList.Add(newItem);
		}

		/// <summary>
		/// Removes only the first item with this playerId and reselects if that item was the
		/// selection. The group collapses once it is empty.
		/// </summary>
		public void F_DelRelation(RelationInfo vInfo)
		{
            for (int i = 0; i < m_StretchItemList.Count; i++)
			{
				if (m_StretchItemList[i].V_Info.playerId == vInfo.playerId)
				{
					if (m_SelItem == m_StretchItemList[i])
					{
						m_SelItem = null;
					}
					Destroy(m_StretchItemList[i].gameObject);
					m_StretchItemList.RemoveAt(i);
					break;
				}
			}

            F_UpdateSel();

            if (m_StretchItemList.Count == 0)
            {
                F_CloseList();
                return;
            }
		}

		/// <summary>
		/// Unlike F_DelRelation this does not break, so every item with the playerId is
		/// re-initialised.
		/// </summary>
		public void F_UpdateRelation(RelationInfo vInfo)
		{
			for (int i = 0; i < m_StretchItemList.Count; i++)
			{
				if (m_StretchItemList[i].V_Info.playerId == vInfo.playerId)
				{
					if (m_RelationType == 0)
					{
						m_StretchItemList[i].F_Init(vInfo, this, true);
					}
					else
					{
						m_StretchItemList[i].F_Init(vInfo, this);
					}
				}
			}
		}

        /// <summary>
        /// Orders the items in bands: for type 0 the current chat partner gets 0. Online items,
        /// newest time first, get 1, 2 and so on. Offline items get 1001, 1002 and so on. With 3
        /// online and 2 offline items the result is 1, 2, 3, 1001, 1002.
        /// </summary>
        public void F_UpdateOrder()
		{
			StretchItem chatItem = null;
            long chatId = RelationMgr.GetInstance().v_model.V_RecentPlayerId;

            List<StretchItem> OnlineList = new List<StretchItem>();
            List<StretchItem> OfflineList = new List<StretchItem>();
            for (int i = 0; i < m_StretchItemList.Count; i++)
            {
                if (m_StretchItemList[i].V_Info.onlineStatus > 0)
                {
                    if (m_RelationType == 0 && m_StretchItemList[i].V_Info.playerId == chatId)
                    {
                        chatItem = m_StretchItemList[i];
                    }
                    else
                    {
                        OnlineList.Add(m_StretchItemList[i]);
                    }
                }
                else
                {
                    if (m_RelationType == 0 && m_StretchItemList[i].V_Info.playerId == chatId)
                    {
                        chatItem = m_StretchItemList[i];
                    }
                    else
                    {
                        OfflineList.Add(m_StretchItemList[i]);
                    }
                }
            }

			if (OnlineList.Count > 0)
			{
				OnlineList.Sort(OnRelationSort);
			}
			if (OfflineList.Count > 0)
			{
				OfflineList.Sort(OnRelationSort);
			}

			if (chatItem != null)
			{ 
			    chatItem.V_iOrder = 0;
			}

			for (int i = 0; i < OnlineList.Count; i++)
			{ 
                OnlineList[i].V_iOrder = i + 1;
			}

			for (int i = 0; i < OfflineList.Count; i++)
			{ 
                OfflineList[i].V_iOrder = i + 1001;
			}

			// Repositions at once and also flags a reposition, which the grid handles on its own
			// update.
			m_Grid.Reposition();
			m_Grid.repositionNow = true;
		}

		/// <summary>
		/// Worked example: with 10 items of cellHeight 60, Height is 600. A scroll y of 400 gives
		/// DownPos 670 and NowPos 70. Both conditions hold, so y becomes 330 and the view is reset
		/// and then moved relatively by that vector. A scroll y of 0 gives NowPos -330, so the view
		/// does not move.
		/// </summary>
		public void F_UpdatePos()
		{
            Vector3 Now = m_ScrollView.transform.localPosition;
            float DownPos = Now.y + m_ListHeight;
            float Height = m_StretchItemList.Count * m_Grid.cellHeight;
            float NowPos = DownPos - Height;
            if (NowPos > 0 && Height >= m_ListHeight)
			{
                Now.y = Height - m_ListHeight;
                m_ScrollView.ResetPosition();
                m_ScrollView.MoveRelative(Now);
			}
			m_Grid.repositionNow = true;
		}

        /// <summary>
        /// Counts online entries in the model list for this type and shows "online/total" on both
        /// buttons. For example, 5 friends with 2 online shows "2/5". For type 0 the recent-chat
        /// entry adds 1 to the total and, if online, 1 to the online count.
        /// </summary>
        public void F_UpdateNum()
		{
			int onlineCount = 0;
			int max = 0;

            List<RelationInfo> List = null; 
            switch (m_RelationType)
            {
                case 0:
                    List = RelationMgr.GetInstance().v_model.V_RecentList;
					max = RelationMgr.GetInstance().v_model.V_RecentList.Count;
					if (RelationMgr.GetInstance().v_model.V_RecentChat != null)
					{
						if (RelationMgr.GetInstance().v_model.V_RecentChat.onlineStatus > 0)
						{ 
							onlineCount = 1;
						}
						max++;
					}
					break;
                case 1:
                    List = RelationMgr.GetInstance().v_model.V_FriendList;
                    max = RelationMgr.GetInstance().v_model.V_FriendList.Count;
                    break;
                case 2:
                    List = RelationMgr.GetInstance().v_model.V_EnermyList;
                    max = RelationMgr.GetInstance().v_model.V_EnermyList.Count;
                    break;
                case 3:
                    List = RelationMgr.GetInstance().v_model.V_Blacklist;
                    max = RelationMgr.GetInstance().v_model.V_Blacklist.Count;
                    break;
            }

            for (int i = 0; i < List.Count; i++)
            {
                if (List[i].onlineStatus > 0)
                {
                    onlineCount += 1;
                }
            }

			m_ShowNum_Open.text = "" + onlineCount + "/" + max;
			m_ShowNum_Close.text = "" + onlineCount + "/" + max;
		}

		/// <summary>
		/// If no item has this playerId, the current selection is left unchanged.
		/// </summary>
		public void F_SetSelItem(long PlayerId)
		{
			for (int i = 0; i < m_StretchItemList.Count; i++)
			{
				if (m_StretchItemList[i].V_Info.playerId == PlayerId)
				{
					m_SelItem = m_StretchItemList[i];
					F_SelItem(m_SelItem);
					break;
				}
			}
		}

		/// <summary>
		/// Acts only when the list is collapsed and non-empty. It restores the position, pushes
		/// groups in m_DownList down, resets groups in m_UpList, and clears the selection and
		/// threshold so F_UpdateSel picks the lowest-ordered item afresh.
		/// </summary>
		public void F_OpenList()
		{
			if (m_RelationType == 2)
			{
				FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TabDot_HasEnermy, false);
			}
			if (!m_ListRoot.activeSelf && m_StretchItemList.Count > 0)
			{
				m_ButtonOpen.SetActive(true);
				m_ButtonClose.SetActive(false);
				transform.localPosition = m_vOldPos;
				m_ListRoot.SetActive(true);
				for (int i = 0; i < m_DownList.Count; i++)
				{
					m_DownList[i].F_MoveDown();
				}
				for (int i = 0; i < m_UpList.Count; i++)
				{
					m_UpList[i].F_MoveUp();
				}
				m_SelItem = null;
				m_iSelOrder = 10000;
				if (m_PanelRelation != null)
				{
					m_PanelRelation.F_ClearChat();
				}
				F_UpdateSel();
				for (int i = 0; i < m_StretchItemList.Count; i++)
				{
					m_StretchItemList[i].F_UpdateMark();
				}
			}
		}

		/// <summary>
		/// Acts only when expanded. Collapsing lets the groups in m_DownList return to their normal
		/// position.
		/// </summary>
		public void F_CloseList()
		{
			if (m_ListRoot.activeSelf)
			{
				m_iSelOrder = 10000;
				m_ButtonOpen.SetActive(false);
				m_ButtonClose.SetActive(true);
				transform.localPosition = m_vOldPos;
				m_ListRoot.SetActive(false);
				for (int i = 0; i < m_DownList.Count; i++)
				{
					m_DownList[i].F_MoveUp();
				}
			}
		}

		/// <summary>
		/// Called by a sibling group that is expanding above this one: it collapses this group and
		/// shifts it to its lowered position.
		/// </summary>
		public void F_MoveDown()
		{
            m_ButtonOpen.SetActive(false);
            m_ButtonClose.SetActive(true);
            transform.localPosition = m_vDownPos;
            m_ListRoot.SetActive(false);
		}

		public void F_MoveUp()
		{
			m_ButtonOpen.SetActive(false);
			m_ButtonClose.SetActive(true);
			transform.localPosition = m_vOldPos;
			m_ListRoot.SetActive(false);
		}

		/// <summary>
		/// The first pass can fail if m_iSelOrder still holds a low value from an earlier
		/// selection. For example, the order-0 item was deleted while the threshold stayed 0. The
		/// second pass resets the threshold to 10000 and picks the lowest order. With no items,
		/// m_SelItem stays null and F_SelItem changes nothing.
		/// </summary>
		public void F_UpdateSel()
		{
			if (m_SelItem == null)
			{
				for (int i = 0; i < m_StretchItemList.Count; i++)
				{
					if (m_StretchItemList[i].V_iOrder < m_iSelOrder)
					{
						m_iSelOrder = m_StretchItemList[i].V_iOrder;
						m_SelItem = m_StretchItemList[i];
					}
				}

				if (m_SelItem == null)
				{
					m_iSelOrder = 10000;
					for (int i = 0; i < m_StretchItemList.Count; i++)
					{
						if (m_StretchItemList[i].V_iOrder < m_iSelOrder)
						{
							m_iSelOrder = m_StretchItemList[i].V_iOrder;
							m_SelItem = m_StretchItemList[i];
						}
					}
				}
			}

			F_SelItem(m_SelItem);
		}

		/// <summary>
		/// Highlights only the given item and clears the highlight on all others. The panel is told
		/// only while the list root is active. A null item leaves the existing highlights as they
		/// are.
		/// </summary>
		public void F_SelItem(StretchItem Item)
		{
			m_SelItem = Item;
			if (m_SelItem != null)
			{
                for (int i = 0; i < m_StretchItemList.Count; i++)
                {
                    if (m_StretchItemList[i] == Item)
                    {
                        m_StretchItemList[i].F_ShowSelBack(true);
                        if (m_ListRoot.activeSelf && m_PanelRelation != null)
                        {
                            m_PanelRelation.F_SelItem(m_SelItem);
                        }
                    }
                    else
                    {
                        m_StretchItemList[i].F_ShowSelBack(false);
                    }
                }
			}
		}
	}
}
