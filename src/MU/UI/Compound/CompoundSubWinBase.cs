/*
 * Builds a two-level list of compound entries inside an NGUI table and drives selection and
 * scrolling over it. F_InitTree creates rows for each group and records every child row by
 * compound id in m_NodeDict. The selection methods only act on ids already in that dictionary, so
 * they depend on F_InitTree having run first. F_OnClickParentNode keeps at most one parent row
 * selected and re-lays out the table through ResetPos. F_ShowSelList schedules a timer that
 * scrolls the view to the selected parent, sharing m_SelectParentNode, m_ParentNodeList and
 * m_NodeDict with the other methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.Compound
{
    public class CompoundSubWinBase : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        protected UITable m_Table;
        [SerializeField]
        private GameObject m_ParentItemPrefab;
        [SerializeField]
        private GameObject m_ExpandItemPrefab;
        [SerializeField]
        private GameObject m_ChildItemPrefab;
        [SerializeField]
        protected UIButton m_BtnCompound;
        [SerializeField]
        private UILabel m_CompoundBtnLabel;
        [SerializeField]
        protected GameObject m_goEffectCanCompound;
        [SerializeField]
        protected UIScrollView m_ScrollView;

        /// <summary>
        /// Starts at -1, so the first F_SetSelectCompoundID finds no previous row to deselect
        /// unless -1 was itself registered as an id.
        /// </summary>
        protected int m_CompoundID = -1;

        /// <summary>
        /// Handle of the pending F_ShowSelList timer; zero means none is pending, so only a real
        /// timer gets cancelled.
        /// </summary>
        protected uint m_TimeId;

        protected List<CompoundNodeParent> m_ParentNodeList = new List<CompoundNodeParent>();

        /// <summary>
        /// Keyed by compound id; when an id repeats, the first row keeps the entry and later rows
        /// are still created but cannot be reached by id.
        /// </summary>
        protected Dictionary<int, ComoundNodeChild> m_NodeDict = new Dictionary<int, ComoundNodeChild>();
        protected CompoundNodeParent m_SelectParentNode;

        private static int enbelTime = -1;
        /// <summary>
        /// Reads entry 45 of the global config once and caches its integer. While that entry is
        /// missing, the backing field stays -1, so every get queries again and returns -1.
        /// </summary>
        protected static int m_EnabelTime
        {
            get
            {
                if(enbelTime < 0)
                {
                    MU.Data.Config.CGlobal cfg = MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(45);
                    if(cfg != null)
                    {
                        enbelTime = cfg.q_int_value;
                    }
                }
                return enbelTime;
            }
        }


        /// <summary>
        /// Each key whose name is in parentNames gets one parent row, and its children are added
        /// through F_AddChild. The expand prefab is used for these children when it is assigned,
        /// otherwise the child prefab. Keys without a name put plain child rows straight under the
        /// table, with no parent node and no item callback.
        /// </summary>
        public virtual void F_InitTree(Dictionary<int, string> parentNames, Dictionary<int, List<int>> datas)
        {
            List<int> idList = null;
            foreach (int key in datas.Keys)
            {
                if(parentNames != null && parentNames.ContainsKey(key))
                {
                    GameObject parentItem = GameObject.Instantiate(m_ParentItemPrefab);
                    if(null != parentItem)
                    {
                        // Reparenting and resetting scale and position makes the new row use the
                        // table's space; the final Reposition call places it.
                        parentItem.transform.parent = m_Table.transform;
                        parentItem.transform.localScale = Vector3.one;
                        parentItem.transform.localPosition = Vector3.zero;
                        parentItem.SetActive(true);
                        CompoundNodeParent nodeParent = parentItem.GetComponent<CompoundNodeParent>();
                        if(nodeParent)
                        {
                            nodeParent.F_SetParent(this);
                            this.m_ParentNodeList.Add(nodeParent);
                            if (parentNames.ContainsKey(key))
                            {
                                nodeParent.F_SetName(parentNames[key]);
                            }
                        }

                        idList = datas[key];
                        // Sorts the caller's list in place, so ids [12, 3, 7] become [3, 7, 12]
                        // and the rows appear in ascending order.
                        idList.Sort();
                        GameObject perfab = m_ExpandItemPrefab == null ? m_ChildItemPrefab : m_ExpandItemPrefab;
                        for(int i=0; i< idList.Count;i++)
                        {
                            int id = idList[i];
                            GameObject childItem = GameObject.Instantiate(perfab);
                            if(null != childItem)
                            {   
                                childItem.SetActive(true);
                                nodeParent.F_AddChild(childItem.transform);
                                ComoundNodeChild child = childItem.GetComponent<ComoundNodeChild>();
                                if(child != null)
                                {
                                    if(!m_NodeDict.ContainsKey(id))
                                    {
                                        m_NodeDict.Add(id, child);
                                    }
                                    child.F_SetParentNode(nodeParent);
                                    child.F_SetCompoundID(id);
                                    child.F_SetParent(this);
                                    // Only children under a parent get a parent node and an item
                                    // callback; the ungrouped branch below skips both.
                                    child.F_AddItemCallback();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Ungrouped ids are not sorted, so their rows follow the list's own order.
                    idList = datas[key];
                    for(int i=0; i<idList.Count;i++)
                    {
                        int id = idList[i];
                        GameObject childItem = GameObject.Instantiate(m_ChildItemPrefab);
                        if(null != childItem)
                        {
                        childItem.transform.parent = m_Table.transform;
                        childItem.transform.localScale = Vector3.one;
                        childItem.transform.localPosition = Vector3.zero;
                        childItem.SetActive(true);
                        ComoundNodeChild child = childItem.GetComponent<ComoundNodeChild>();
                        if(child != null)
                        {
                            if(!m_NodeDict.ContainsKey(id))
                            {
                                m_NodeDict.Add(id, child);
                            }
                            child.F_SetCompoundID(id);
                            child.F_SetParent(this);
                        }
                        }
                    }
                }
            }

            // One layout pass after all rows exist, rather than one pass per row.
            m_Table.Reposition();
        }

        /// <summary>
        /// Clears the highlight of the previously stored id without updating its parent, then
        /// highlights cid. cid is stored even if it is not registered, and in that case the next
        /// call has nothing to deselect.
        /// </summary>
        public virtual void F_SetSelectCompoundID(int cid, bool isUpdateParent = true)
        {
            if(m_NodeDict.ContainsKey(m_CompoundID))
            {
                m_NodeDict[m_CompoundID].F_Select(false, false);
            }

            if(m_NodeDict.ContainsKey(cid))
            {
                m_NodeDict[cid].F_Select(true, isUpdateParent);
            }

            m_CompoundID = cid;
        }

        /// <summary>
        /// Lays the table out at once, then updates the scrollbars and clamps the view after a
        /// 100-unit timer delay. The null check inside covers a scroll view that is destroyed
        /// before the timer fires.
        /// </summary>
        protected void ResetPos()
        {
            m_Table.Reposition();
            if(null != m_ScrollView)
            {
                Core.Timer.TimerHeap.AddTimer(100, 0,  delegate
                    {
                        if(null == m_ScrollView)
                        {
                            return;
                        }
                        m_ScrollView.UpdateScrollbars();
                        m_ScrollView.RestrictWithinBounds(false, false, true);
                    }, 0);
            }
        }

        /// <summary>
        /// A true value moves the single selection to node; clicking the already selected node
        /// changes nothing. A false value deselects node but does not clear m_SelectParentNode.
        /// Either way the table is re-laid out.
        /// </summary>
        public virtual void F_OnClickParentNode(CompoundNodeParent node, bool val)
        {
            if(val)
            {
                if(m_SelectParentNode != node)
                {
                    if(m_SelectParentNode != null)
                    {
                        m_SelectParentNode.F_SetSelect(false);
                    }
                    m_SelectParentNode = node;
                    node.F_SetSelect(true);
                }
            }
            else
            {
                node.F_SetSelect(false);
            }
            this.ResetPos();
        }


        /// <summary>
        /// Cancelling the earlier timer first means that only the latest request scrolls the view.
        /// </summary>
        public void F_ShowSelList(uint iTime,bool bSel)
        {
            if(m_TimeId > 0)
            {
                Core.Timer.TimerHeap.DelTimer(m_TimeId);
            }

            if(iTime < 0)
            {
                iTime = 0;
            }

            // NGUI tables stack rows downward with falling y, so a negated y grows further down
            // the list. minY is the depth of the selected parent. maxY becomes the deepest parent
            // row, or the deepest active child that has no parent row.
            m_TimeId = Core.Timer.TimerHeap.AddTimer(iTime, 0, delegate{
                        if(m_SelectParentNode != null && bSel)
                        {
                            if(m_ScrollView != null)
                            {
                                // Used as the visible height only when the scroll view has no
                                // UIPanel.
                                float scrollViewH = 470f;
                                UIPanel panel = m_ScrollView.gameObject.GetComponent<UIPanel>();
                                if(panel != null)
                                {
                                    scrollViewH = panel.height;
                                }
                                float minY = -m_SelectParentNode.transform.localPosition.y;
                                float maxY = -m_SelectParentNode.transform.localPosition.y;
                                GameObject maxObj = m_SelectParentNode.gameObject; 
                                for(int i = 0 ; i < m_ParentNodeList.Count; i++)
                                {
                                    if(-m_ParentNodeList[i].transform.localPosition.y > maxY)
                                    {
                                        maxObj = m_ParentNodeList[i].gameObject;
                                        maxY = -m_ParentNodeList[i].transform.localPosition.y;
                                    }
                                }

                                foreach(ComoundNodeChild child in m_NodeDict.Values)
                                {
                                    if(child.gameObject.activeSelf)
                                    {
                                        CompoundNodeParent parent = null;
                                        Transform p = child.transform.parent;
                                        // Walks up from the child until a CompoundNodeParent is
                                        // found, stopping at this panel. Children created without
                                        // a parent row find none and are counted directly.
                                        while(parent == null && p != null)
                                        {
                                            parent = p.GetComponent<CompoundNodeParent>();
                                            p = p.parent;
                                            if(p == this.transform)
                                            {
                                                break;
                                            }
                                        }
                                        if(parent == null)
                                        {
                                        if(-child.transform.localPosition.y > maxY)
                                        {
                                            maxObj = child.gameObject;
                                            maxY = -child.transform.localPosition.y;
                                        }
                                        }
                                    }
                                }


                                // The bounds of the lowest row add its own height to the span.
                                Bounds b = NGUIMath.CalculateRelativeWidgetBounds(maxObj.transform, false);

                                // With minY 100, maxY 400 and extents.y 20, h is 340. With a view
                                // height of 470, y becomes 470 - 340 = 130, then 100 - 130 = -30,
                                // so the list stops at its end. If h were 600, y would be 0 and
                                // the move would be the full 100, putting the selected parent at
                                // the top.
                                float h = maxY - minY + b.extents.y * 2;
                                float y = scrollViewH > h ? scrollViewH - h : 0;
                                y =  minY - y ;
                                m_ScrollView.ResetPosition();
                                m_ScrollView.MoveRelative(new Vector3(0, y, 0));
                            }

                        }
                        else
                        {
                            if(m_ScrollView != null)
                            {
                                m_ScrollView.ResetPosition();
                            }
                        }
                    }, 0);
        }

        /// <summary>
        /// Simulates a press on the child row, so the selection runs through the row's own click
        /// handling.
        /// </summary>
        public void F_SetSelect(int cid)
        {
            if(m_NodeDict.ContainsKey(cid))
            {
                m_NodeDict[cid].OnBtnDown();
            }
        }

        /// <summary>
        /// Grey or normal label colour follows the enabled state, so the label matches the button.
        /// </summary>
        protected void EnableCompoundBtn(bool enabel)
        {
            m_BtnCompound.isEnabled = enabel;
            if(!enabel)
            {
                m_CompoundBtnLabel.color = MU.Common.UtilUI.BUTON_DISABLE_COLOR;
            }
            else
            {
                m_CompoundBtnLabel.color = MU.Common.UtilUI.BUTON_NORMAL_COLOR;
            }
        }

        protected void DelayShowCompoundBtn()
        {   
            EnableCompoundBtn(true);
        }

        /// <summary>
        /// The default does nothing; subclasses override it.
        /// </summary>
        protected virtual void ShowEffectCanCompound()
        {
        }

        /// <summary>
        /// The default reports no binding.
        /// </summary>
        protected virtual bool IsHasBind()
        {
            return false;
        }

    }
}
