/*
 * Builds a paged skill book. Page objects are created under a grid and named after their index.
 * Skill item views are created inside a page and registered by skill ID. Selecting an ID moves the
 * highlight and shows that skill's details. Pages must exist before skills are added to them, and
 * OnNext/OnFront rely on the page names being numeric indices. Subclasses override GetPage to tell
 * the item and info views which kind of page they show.
 */
using System.Collections.Generic;
using MU.Data.Config;
using UnityEngine;
using MU.Define;
using MU.Manager;
using System;
using Core.Panel;

namespace MU.UI.Skillbook
{
    public class PanelSkillbookBase : BaseTabPanel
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
        protected SelectSkillInfoView m_SelectInfoView;

        [SerializeField]
        protected UICenterOnChild m_Center;

        protected List<SkillbookPage> m_PageList = new List<SkillbookPage>();
        protected Dictionary<int, SkillbookItemView> m_SkillItems = new Dictionary<int, SkillbookItemView>();
        /// <summary>
        /// -1 stands for no selection, so the first F_SetSelectItem normally has nothing to
        /// deselect.
        /// </summary>
        protected int m_SelectID = -1;
        protected int m_DefaultSelectId = -1;

        protected virtual EM_SKillPage GetPage()
        {
            return EM_SKillPage.None;
        }

        protected void CreatePageItem(int idx)
        {
            var obj = GameObject.Instantiate(m_PagePrefab);
            if (null != obj)
            {
                obj.SetActive(true);
                // The name is the page's index. OnNext and OnFront parse it back with int.Parse,
                // so it must stay numeric.
                obj.name = idx.ToString();
                obj.transform.parent = m_Grid.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                var page = obj.GetComponent<SkillbookPage>();
                if (null != page)
                {
                    m_PageList.Add(page);
                }
            }
        }

        protected void CreateSkillItem(CSkillModel cfg, int pageIdx, bool hasLearn)
        {
            // An index past the created pages silently skips the item, so CreatePageItem must run
            // first for that index.
            if (pageIdx < m_PageList.Count)
            {
                var page = m_PageList[pageIdx];
                var obj = GameObject.Instantiate(m_ItemPrefab);
                if (null != obj)
                {
                    obj.SetActive(true);
                    page.F_AddChild(obj.transform);
                    var itemView = obj.GetComponent<SkillbookItemView>();
                    if (null != itemView)
                    {
                        itemView.F_SetParent(this);
                        itemView.V_PageIdx = pageIdx;
                        itemView.F_Refresh(cfg, this.GetPage());
                        itemView.F_SetHasLearn(hasLearn);
                        // A duplicate skill ID overwrites the earlier entry, so only the latest
                        // view is toggled by selection.
                        m_SkillItems[cfg.q_skillID] = itemView;
                    }
                }
            }
        }
        public virtual void F_SetSelectItem(int selectId)
        {
            // Reselecting the current ID returns early, without refreshing the info view.
            if (m_SelectID == selectId)
            {
                return;
            }

            if (m_SkillItems.ContainsKey(m_SelectID))
            {
                m_SkillItems[m_SelectID].SetSelect(false);
            }

            if (m_SkillItems.ContainsKey(selectId))
            {
                m_SkillItems[selectId].SetSelect(true);
            }

            m_SelectID = selectId;
            var skillCFG = DBMgr.GetInstance().V_SkillConfigDB.F_GetSkillInfo(selectId, 1);

            // If no config is found for the ID, the highlight still moves but the info view keeps
            // its previous state.
            if (null != skillCFG)
            {
                m_SelectInfoView.gameObject.SetActive(true);
                m_SelectInfoView.Refresh(skillCFG, this.GetPage());
            }
        }

        public void OnNext()
        {
            var centerObj = m_Center.centeredObject;
            if (null != centerObj)
            {
                int centerObjIndex = int.Parse(centerObj.name);
              
                var count = m_Grid.GetChildList().Count;
                // With three pages and page "2" centered, the index becomes 3, which is not below
                // the count, so it wraps to page 0.
                ++centerObjIndex;
                if (centerObjIndex >= count)
                {
                    centerObjIndex = 0;
                }   

                var next = m_Grid.GetChild(centerObjIndex);
                m_Center.CenterOn(next);
            }
        }

        public void OnFront()
        {
            var centerObj = m_Center.centeredObject;
            if (null != centerObj)
            {
                var centerObjIndex = int.Parse(centerObj.name);
                var count = m_Grid.GetChildList().Count;
                --centerObjIndex;
                // With page "0" centered and three pages, the index becomes -1 and wraps to the
                // last page, 2.
                if (centerObjIndex < 0)
                {
                    centerObjIndex = count - 1;
                }
                var front = m_Grid.GetChild(centerObjIndex);
                m_Center.CenterOn(front);
            }
        }
    }
}
