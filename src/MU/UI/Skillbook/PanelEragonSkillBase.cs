/*
 * Builds a paged skill book: pages are instantiated into a grid, skill items are placed into pages
 * and indexed by skill id, and one item at a time is marked selected. Each page is named with its
 * creation index, and the paging buttons parse that name from the centered child to step forward
 * or back with wraparound. Pages must be created before items, since an item is only added when
 * its page index already exists in the page list. F_SetWin must be called before any selection so
 * that details can be shown.
 */
using System;
using System.Collections.Generic;
using MU.Data.Config;
using MU.Define;
using MU.Tool;
using UnityEngine;

namespace MU.UI.Skillbook
{
    public class PanelEragonSkillBase : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        protected UIScrollView m_ScrollView;

        [SerializeField]
        protected UIGrid m_Grid;

        [SerializeField]
        protected GameObject m_PagePrefab;

        [SerializeField]
        protected GameObject m_ItemPrefab;

        [SerializeField]
        protected UICenterOnChild m_Center;

        private WinEragonSkill m_Win;

        /// <summary>
        /// Holds pages in creation order, but only those whose prefab carries a SkillbookPage;
        /// F_CreateSkillItem indexes into this list.
        /// </summary>
        protected List<SkillbookPage> m_PageList = new List<SkillbookPage>();

        /// <summary>
        /// Maps skill id to its item; a second item with the same id replaces the entry, while the
        /// first item stays in its page.
        /// </summary>
        protected Dictionary<int, EragonSkillItem> m_SkillItems =
            new Dictionary<int, EragonSkillItem>();

        /// <summary>
        /// Id of the highlighted item; -1 means none, so the first selection has nothing to clear.
        /// </summary>
        protected int m_SelectID = -1;

        protected int m_DefaultSelectId = -1;

        public void F_SetWin(WinEragonSkill win)
        {
            m_Win = win;
        }

        public void F_RepositionPageGrid()
        {
            // Each page lays out its own items before the grid positions the pages, so page sizes
            // are current when the grid arranges them.
            for (int i = 0; i < m_PageList.Count; ++i)
            {
                m_PageList[i].F_RepositonAll();
            }

            m_Grid.Reposition();
        }

        public void F_CreatePageItem(int idx)
        {
            GameObject pageObj = GameObject.Instantiate(m_PagePrefab);
            if (null != pageObj)
            {
                pageObj.SetActive(true);
                // The name stores the page index, which OnNext and OnFront read back with
                // int.Parse.
                pageObj.name = idx.ToString();
                pageObj.transform.parent = m_Grid.transform;
                pageObj.transform.localPosition = Vector3.zero;
                pageObj.transform.localScale = Vector3.one;
                SkillbookPage page = pageObj.GetComponent<SkillbookPage>();
                if (null != page)
                {
                    m_PageList.Add(page);
                }
            }
        }

        public void F_CreateSkillItem(CDragonSkill data, int pageIdx)
        {
            // An index at or past the page count creates nothing.
            if (pageIdx < m_PageList.Count)
            {
                SkillbookPage page = m_PageList[pageIdx];
                GameObject itemObj = GameObject.Instantiate(m_ItemPrefab);
                if (null != itemObj)
                {
                    itemObj.SetActive(true);
                    page.F_AddChild(itemObj.transform);
                    EragonSkillItem item = itemObj.GetComponent<EragonSkillItem>();
                    if (null != item)
                    {
                        item.F_SetParent(this);
                        item.V_PageIdx = pageIdx;
                        item.F_Refresh(data);
                        m_SkillItems[data.q_id] = item;
                    }
                }
            }
        }

        public void F_RefreshItem(CDragonSkill data)
        {
            if (m_SkillItems.ContainsKey(data.q_id))
            {
                m_SkillItems[data.q_id].F_Refresh(data);
            }
        }

        public virtual void F_SetSelectItem(CDragonSkill data)
        {
            int selectId = data.q_id;
            // The old highlight is cleared before the new one is set, so selecting the same id
            // twice still ends with it highlighted.
            if (m_SkillItems.ContainsKey(m_SelectID))
            {
                m_SkillItems[m_SelectID].SetSelect(false);
            }

            if (m_SkillItems.ContainsKey(selectId))
            {
                m_SkillItems[selectId].SetSelect(true);
            }

            m_SelectID = selectId;

            m_Win.F_InitSkillDetailInfo(data);
        }

        public void OnNext()
        {
            GameObject currObj = m_Center.centeredObject;
            if (null != currObj)
            {
                int currIdx = int.Parse(currObj.name);
                int count = m_Grid.GetChildList().Count;
                ++currIdx;
                // With three pages, a centered page named "2" gives 3, which wraps to page 0.
                if (currIdx >= count)
                {
                    currIdx = 0;
                }

                m_Center.CenterOn(m_Grid.GetChild(currIdx));
            }
        }

        public void OnFront()
        {
            GameObject currObj = m_Center.centeredObject;
            if (null != currObj)
            {
                int currIdx = int.Parse(currObj.name);
                int count = m_Grid.GetChildList().Count;
                --currIdx;
                // Stepping back from page 0 gives -1, which wraps to the last child, count - 1.
                if (currIdx < 0)
                {
                    currIdx = count - 1;
                }

                m_Center.CenterOn(m_Grid.GetChild(currIdx));
            }
        }

        public void F_GoSpecificPage(int index)
        {
            // Takes a grid child position directly, with no wraparound.
            m_Center.CenterOn(m_Grid.GetChild(index));
        }
    }

}
