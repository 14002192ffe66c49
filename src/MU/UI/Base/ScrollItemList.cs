using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.Base
{
    /// <summary>
    /// A scrolling list of ScrollItem entries made from one template entry and laid out by a
    /// UIGrid. An entry's content (its item template) is created only while the entry is inside
    /// the scroll view's clipped area; when it is created, or when the caller asked for it again
    /// with F_ResetItem, the ItemLoad callback fills it with the data of its index. Scrolling
    /// loads what comes into view, and the PageChange callback hears which pages are in view
    /// when a drag ends (lists that fetch pages from the server).
    /// </summary>
    public class ScrollItemList : BaseMonoBehaviour
    {
        public delegate void ItemLoad(GameObject pItem, int pIndex);

        public delegate void PageChange(int iStartPage, int iEndPage);

        /// <summary>Template entry; copies of it are the list's entries.</summary>
        [SerializeField]
        private ScrollItem m_ScrollItem;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private UIScrollView m_ScrollView;
        /// <summary>Entries per line of the grid.</summary>
        [SerializeField]
        private int m_SplitNum = 1;
        /// <summary>Entries per page, for the PageChange callback.</summary>
        [SerializeField]
        private int m_PageSize = 10;

        private List<ScrollItem> m_ItemList = new List<ScrollItem>();
        private ItemLoad m_ItemLoad;
        private PageChange m_PageChange;
        private bool m_bInit = false;
        private bool m_bUpdating = false;
        /// <summary>Entries were added or reset since the last update.</summary>
        private bool m_bPendingUpdate = false;

        public int SplitNum
        {
            get { return m_SplitNum > 0 ? m_SplitNum : 1; }
        }

        protected override void Awake()
        {
            base.Awake();
            F_Init();
        }

        /// <summary>
        /// Finds the grid and scroll view, measures the template and hides it. Runs once; every
        /// other call is safe before it.
        /// </summary>
        public void F_Init()
        {
            if (m_bInit)
            {
                return;
            }
            m_bInit = true;
            if (m_ScrollView == null)
            {
                m_ScrollView = GetComponentInParent<UIScrollView>();
                if (m_ScrollView == null)
                {
                    m_ScrollView = GetComponentInChildren<UIScrollView>(true);
                }
            }
            if (m_Grid == null)
            {
                m_Grid = GetComponentInChildren<UIGrid>(true);
            }
            if (m_ScrollItem != null)
            {
                m_ScrollItem.F_InitItem();
                m_ScrollItem.gameObject.SetActive(false);
            }
            if (m_Grid == null)
            {
                GameObject go = new GameObject("Grid");
                go.layer = gameObject.layer;
                go.transform.parent = transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                m_Grid = go.AddComponent<UIGrid>();
                if (m_ScrollItem != null)
                {
                    m_Grid.cellWidth = m_ScrollItem.v_iWidth;
                    m_Grid.cellHeight = m_ScrollItem.v_iHeight;
                }
                bool horizontal = m_ScrollView != null && m_ScrollView.movement == UIScrollView.Movement.Horizontal;
                // Lines run across the scroll direction: a vertical list fills rows of SplitNum.
                m_Grid.arrangement = horizontal ? UIGrid.Arrangement.Vertical : UIGrid.Arrangement.Horizontal;
                m_Grid.maxPerLine = SplitNum;
            }
            m_Grid.sorting = UIGrid.Sorting.Alphabetic;
            // Hidden entries (F_ResetItem(i, false)) take no place.
            m_Grid.hideInactive = true;
            if (m_ScrollView != null)
            {
                m_ScrollView.onDragFinished += OnDragFinished;
                UIPanel panel = m_ScrollView.panel;
                if (panel != null)
                {
                    panel.onClipMove += OnClipMove;
                }
            }
        }

        public void F_SetItemLoadCallBack(ItemLoad pCallBack)
        {
            F_Init();
            m_ItemLoad = pCallBack;
        }

        public void F_SetPageChangeCallBack(PageChange pCallBack)
        {
            F_Init();
            m_PageChange = pCallBack;
        }

        /// <summary>
        /// Called by an entry once its content is created: the owner fills it.
        /// </summary>
        public void F_ItemInit(GameObject pItem, int pIndex)
        {
            if (m_ItemLoad != null)
            {
                m_ItemLoad(pItem, pIndex);
            }
        }

        #region 条目

        public int F_GetCount()
        {
            return m_ItemList.Count;
        }

        /// <summary>
        /// The content of entry pIndex; null while it is not loaded (never in view yet).
        /// </summary>
        public GameObject F_GetItem(int pIndex)
        {
            if (pIndex < 0 || pIndex >= m_ItemList.Count)
            {
                return null;
            }
            return m_ItemList[pIndex].V_Item;
        }

        /// <summary>
        /// Appends an entry, loaded at the next update; pUpdate updates the entries
        /// already listed first (PanelRunePack's note), so an owner that adds an entry before its data
        /// (FashionResolve) has it by the time the entry loads.
        /// </summary>
        public void F_AddItem(bool pUpdate = false)
        {
            F_Init();
            if (m_ScrollItem == null)
            {
                Debuger.LogError(name + " ScrollItemList has no template entry");
                return;
            }
            int index = m_ItemList.Count;
            GameObject go = Instantiate(m_ScrollItem.gameObject);
            go.transform.parent = m_Grid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            go.layer = m_Grid.gameObject.layer;
            ScrollItem item = go.GetComponent<ScrollItem>();
            item.F_SetScrollItemList(this);
            item.v_iIndex = index;
            item.V_bReset = true;
            item.V_bVisible = true;
            go.name = EntryName(index);
            if (pUpdate)
            {
                F_UpdateItemList();
            }
            m_ItemList.Add(item);
            m_bPendingUpdate = true;
        }

        /// <summary>
        /// Asks for entry pIndex to be filled again at the next update, appending entries until it
        /// exists; pShow false keeps the entry but hides it (a list shorter than its slots).
        /// </summary>
        public void F_ResetItem(int pIndex, bool pShow = true)
        {
            F_Init();
            if (pIndex < 0)
            {
                return;
            }
            while (m_ItemList.Count <= pIndex && m_ScrollItem != null)
            {
                F_AddItem(false);
            }
            if (pIndex < m_ItemList.Count)
            {
                m_ItemList[pIndex].V_bReset = true;
                m_ItemList[pIndex].V_bVisible = pShow;
                m_bPendingUpdate = true;
            }
        }

        /// <summary>
        /// Removes entry pIndex; the entries after it move up one index.
        /// </summary>
        public void F_DelItem(int pIndex)
        {
            if (pIndex < 0 || pIndex >= m_ItemList.Count)
            {
                return;
            }
            ScrollItem item = m_ItemList[pIndex];
            m_ItemList.RemoveAt(pIndex);
            DestroyEntry(item);
            for (int i = pIndex; i < m_ItemList.Count; i++)
            {
                m_ItemList[i].v_iIndex = i;
                m_ItemList[i].gameObject.name = EntryName(i);
            }
        }

        public void F_Clear()
        {
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                DestroyEntry(m_ItemList[i]);
            }
            m_ItemList.Clear();
            if (m_ScrollView != null)
            {
                m_ScrollView.ResetPosition();
            }
        }

        private static void DestroyEntry(ScrollItem pItem)
        {
            if (pItem == null)
            {
                return;
            }
            // Out of the grid at once, so the next reposition doesn't lay it out.
            pItem.gameObject.SetActive(false);
            pItem.transform.parent = null;
            Destroy(pItem.gameObject);
        }

        private static string EntryName(int pIndex)
        {
            return pIndex.ToString("D5");
        }

        #endregion

        #region 刷新

        /// <summary>
        /// Lays the entries out and loads (or reloads, after F_ResetItem) every entry in view.
        /// </summary>
        public void F_UpdateItemList()
        {
            F_Init();
            m_bPendingUpdate = false;
            if (m_Grid != null)
            {
                m_Grid.Reposition();
            }
            if (m_ScrollView != null)
            {
                m_ScrollView.RestrictWithinBounds(true);
            }
            RefreshVisible();
        }

        /// <summary>
        /// Shows the first pShowCount entries only (the rest stay, hidden) and updates.
        /// </summary>
        public void F_UpdateItemList(int pShowCount)
        {
            F_Init();
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                m_ItemList[i].V_bVisible = i < pShowCount;
            }
            F_UpdateItemList();
        }

        /// <summary>
        /// The entries added or reset (F_AddItem, F_ResetItem) without an update of their own are loaded here.
        /// </summary>
        private void LateUpdate()
        {
            if (m_bPendingUpdate)
            {
                F_UpdateItemList();
            }
        }

        private void RefreshVisible()
        {
            if (m_bUpdating)
            {
                return;
            }
            m_bUpdating = true;
            try
            {
                for (int i = 0; i < m_ItemList.Count; i++)
                {
                    ScrollItem item = m_ItemList[i];
                    if (item == null || !item.V_bVisible)
                    {
                        continue;
                    }
                    if (!IsInView(item))
                    {
                        item.V_bItemVisible = false;
                        continue;
                    }
                    item.V_bItemVisible = true;
                    if (item.V_bReset && item.V_bItemLoad)
                    {
                        // Filled again with its index's (new) data.
                        item.V_bReset = false;
                        F_ItemInit(item.V_Item, item.v_iIndex);
                    }
                    else if (!item.V_bItemLoad)
                    {
                        item.V_bReset = false;
                        item.F_LoadItem();
                    }
                }
            }
            finally
            {
                m_bUpdating = false;
            }
        }

        /// <summary>
        /// An entry is in view when its rectangle touches the scroll view's clipped area; without
        /// clipping every entry is.
        /// </summary>
        private bool IsInView(ScrollItem pItem)
        {
            if (m_ScrollView == null)
            {
                return true;
            }
            UIPanel panel = m_ScrollView.panel;
            if (panel == null || !panel.hasClipping)
            {
                return true;
            }
            Transform t = pItem.transform;
            float hw = pItem.v_iWidth * 0.5f;
            float hh = pItem.v_iHeight * 0.5f;
            Vector3 a = t.TransformPoint(new Vector3(-hw, -hh, 0f));
            Vector3 b = t.TransformPoint(new Vector3(-hw, hh, 0f));
            Vector3 c = t.TransformPoint(new Vector3(hw, hh, 0f));
            Vector3 d = t.TransformPoint(new Vector3(hw, -hh, 0f));
            return panel.IsVisible(a, b, c, d);
        }

        private void OnClipMove(UIPanel pPanel)
        {
            RefreshVisible();
        }

        private void OnDragFinished()
        {
            if (m_PageChange == null || m_ItemList.Count == 0)
            {
                return;
            }
            int first = -1;
            int last = -1;
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                if (m_ItemList[i].V_bVisible && IsInView(m_ItemList[i]))
                {
                    if (first < 0)
                    {
                        first = i;
                    }
                    last = i;
                }
            }
            if (first < 0)
            {
                return;
            }
            int pageSize = m_PageSize > 0 ? m_PageSize : 1;
            // Pages count from 1.
            m_PageChange(first / pageSize + 1, last / pageSize + 1);
        }

        /// <summary>
        /// Back to the start of the list.
        /// </summary>
        public void F_ResetScrollView()
        {
            if (m_ScrollView != null)
            {
                m_ScrollView.ResetPosition();
            }
            RefreshVisible();
        }

        /// <summary>
        /// Scrolls so entry pIndex is at the start of the view (as far as the list allows).
        /// </summary>
        public void F_ChangeIndex(int pIndex)
        {
            ScrollTo(pIndex, false);
        }

        /// <summary>
        /// Scrolls so entry pIndex is in the middle of the view (as far as the list allows).
        /// </summary>
        public void F_NewChangeIndex(int pIndex)
        {
            ScrollTo(pIndex, true);
        }

        private void ScrollTo(int pIndex, bool pCenter)
        {
            if (m_ScrollView == null || pIndex < 0 || pIndex >= m_ItemList.Count)
            {
                return;
            }
            if (m_Grid != null)
            {
                m_Grid.Reposition();
            }
            m_ScrollView.ResetPosition();
            UIPanel panel = m_ScrollView.panel;
            Transform view = m_ScrollView.transform;
            Vector3 first = view.InverseTransformPoint(m_ItemList[0].transform.position);
            Vector3 target = view.InverseTransformPoint(m_ItemList[pIndex].transform.position);
            Vector3 move = first - target;
            if (pCenter && panel != null)
            {
                Vector2 size = panel.GetViewSize();
                ScrollItem item = m_ItemList[pIndex];
                move.x += (size.x - item.v_iWidth) * 0.5f;
                move.y -= (size.y - item.v_iHeight) * 0.5f;
            }
            move.z = 0f;
            if (!m_ScrollView.canMoveHorizontally)
            {
                move.x = 0f;
            }
            if (!m_ScrollView.canMoveVertically)
            {
                move.y = 0f;
            }
            m_ScrollView.MoveRelative(move);
            m_ScrollView.RestrictWithinBounds(true);
            RefreshVisible();
        }

        /// <summary>
        /// A list that fits needs no scrolling: dragging is turned off and it goes back to the start.
        /// </summary>
        public void F_SetCanScroll(bool pCanScroll)
        {
            if (m_ScrollView == null)
            {
                return;
            }
            m_ScrollView.enabled = pCanScroll;
            if (!pCanScroll)
            {
                m_ScrollView.ResetPosition();
                RefreshVisible();
            }
        }

        #endregion

        protected virtual void OnDestroy()
        {
            if (m_ScrollView != null)
            {
                m_ScrollView.onDragFinished -= OnDragFinished;
                UIPanel panel = m_ScrollView.panel;
                if (panel != null)
                {
                    panel.onClipMove -= OnClipMove;
                }
            }
        }
    }
}
