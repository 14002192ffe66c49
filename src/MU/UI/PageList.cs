/*
 * Builds a paged grid of bag slots lazily and switches which slots are active as the panel
 * scrolls. Start creates every page up to the one the scroll bar starts on; OnScrollBarChange adds
 * pages as the view reaches them and keeps only the previous, current and next pages active.
 * AddPageListObj clones the template, places it by its 1-based slot number and hands that number
 * to PageListObj. PageDict, mapping page numbers to slot objects, is shared by both methods.
 */
using Core.MVC;
using static Core.MVC.Notifier;
using MU.Bag;
using System.Collections.Generic;
using UnityEngine;
namespace MU.UI
{
    public class PageList:View
    {
        public int totalGridCount = 100;
        public int onePageCount = 25;
        public float scrollShowRate = 0.5f;
        public int rowCount = 5;
        public int colCount = 5;
        public int itemWidth = 92;
        public int itemHeight = 92;
        [SerializeField]
        UIScrollBar m_scrollBar;
        [SerializeField]
        GameObject m_listObj;
        [SerializeField]
        private WinBag m_bag;

         UIPanel m_panel;
         int maxPage;
         float onePageRate = 0;
         int curPage = 0;
         int nextPage = 0;
         int showNextPage = 0;
         int lastPage = 0;
         int scrollShowCount;
         float origionY;

        Dictionary<int, List<PageListObj>> PageDict = new Dictionary<int, List<PageListObj>>();
        void Start()
        {
            m_panel = this.GetComponent<UIPanel>();
            // Starting scroll position of the panel; later offsets are measured from it.
            origionY = m_panel.transform.localPosition.y + m_panel.clipOffset.y;
            // Fixed at 20: on the page above the shown one only slots from index 20 on stay
            // active, and on the page below only the first 20.
            scrollShowCount = 20;
             // Example: 100 slots at 25 per page give maxPage 4 and onePageRate 0.25.
             maxPage = Mathf.CeilToInt(totalGridCount / (float)onePageCount);
             onePageRate = onePageCount / (float)totalGridCount;
            if (m_scrollBar.value <= onePageRate)
            {
                curPage = 1;//第一页滑动条以及第二页初始时均为0.01。
            }
            else
            {
                // Example: a value of 0.6 with rate 0.25 gives curPage 3, so Start creates 75
                // slots.
                curPage = Mathf.CeilToInt(m_scrollBar.value / onePageRate);
            }
            List<PageListObj> addPage = new List<PageListObj>();
            // Slots are numbered from 1, so pages 1..curPage create slots 1 through
            // curPage*onePageCount; each page's slots are stored under its own page number.
            for (int i = 1; i < curPage * onePageCount + 1; ++i)
            {
                PageListObj temp = AddPageListObj(i);
                addPage.Add(temp);
                // Each full page except the last is stored as it completes; the last one is stored
                // after the loop.
                if (i % onePageCount == 0 && i < curPage * onePageCount)
                {
                    PageDict.Add(i / onePageCount, addPage);
                    addPage = new List<PageListObj>();
                }
            }
            PageDict.Add(curPage, addPage);
            EventDelegate.Add(m_scrollBar.onChange, OnScrollBarChange);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        void OnScrollBarChange()
        {
            Vector3 position = m_panel.transform.localPosition;
            float offsetY = position.y - origionY;
            Vector2 viewSize = m_panel.GetViewSize();
            // Example: page height 92*5 = 460, offset 300 and view 400 give ceil(700/460) = 2.
            nextPage = Mathf.CeilToInt((offsetY + viewSize.y) / (itemHeight * rowCount));//可以c#整除向上取整，itemHeight * rowCount为每行一页高度。offsetY + viewSize.y为整体高度。可显示出背包的格子边界。
            showNextPage = Mathf.CeilToInt((m_panel.transform.localPosition.y - origionY - itemHeight) / (itemHeight * rowCount));//上滑界面移出界面一格的范围再显示新界面
            // Pages are only ever added, never rebuilt, and never beyond maxPage; the new slots
            // continue numbering from the last created one, one page under each key.
            while (nextPage > curPage && nextPage <= maxPage)
            {
                List<PageListObj> addPage = new List<PageListObj>();
                // Example: curPage 2 with 25 per page creates slots 51 through 75 as page 3.
                for (int i = curPage * onePageCount + 1; i < (curPage + 1) * onePageCount + 1; ++i)
                {
                    PageListObj temp = AddPageListObj(i);
                    addPage.Add(temp);
                }
                curPage = curPage + 1;
                PageDict.Add(curPage, addPage);
            }

            if (lastPage != showNextPage)
            {

                // This local shadows the field; the field compared above is written only at the
                // end through this.
                int lastPage = showNextPage - 1;
                if (PageDict.ContainsKey(lastPage))
                {
                    var lastPageList = PageDict[lastPage];
                    for (int i = 0; i < lastPageList.Count; ++i)
                    {
                        bool isActive = i < scrollShowCount ? false : true;
                        lastPageList[i].gameObject.SetActive(isActive);//上页超出滑动条可见范围的下滑可见item消失
                    }
                }
                if (PageDict.ContainsKey(showNextPage))
                {
                    var showPageList = PageDict[showNextPage];
                    for (int i = 0; i < showPageList.Count; ++i)
                    {
                        showPageList[i].gameObject.SetActive(true);//现页的item显示
                    }
                }
                int nextpage = showNextPage + 1;
                // Page 1 needs no key check because Start stores it whatever curPage is, and all
                // its slots are shown rather than only the first 20.
                if (nextpage == 1)
                {
                    var nextPageList = PageDict[nextpage];
                    for (int i = 0; i < nextPageList.Count; ++i)
                    {
                        nextPageList[i].gameObject.SetActive(true);

                    }
                }
                else if (PageDict.ContainsKey(nextpage))
                {
                    var nextPageList = PageDict[nextpage];
                    for (int i = 0; i < nextPageList.Count; ++i)
                    {
                        bool isActive = i < scrollShowCount ? true : false;
                        nextPageList[i].gameObject.SetActive(isActive);//现页超出滑动条可见范围的下滑可见item消失
                    }
                }
                // Every page other than these three has all its slots deactivated.
                List<int> keepList = new List<int>();
                keepList.Add(lastPage);
                keepList.Add(showNextPage);
                keepList.Add(nextpage);
                var hidePageIndexs = keepList;
                foreach (int index in PageDict.Keys)
                {
                    if (!hidePageIndexs.Contains(index))
                    {
                        for (int i = 0; i < PageDict[index].Count; ++i)
                        {
                            PageDict[index][i].gameObject.SetActive(false);
                        }
                    }
                }
                // The toggling reruns only when the shown page changes.
                this.lastPage = showNextPage;
            }
        }

         PageListObj AddPageListObj(int pIndex)
        {
            Vector3 origionPos = m_listObj.transform.localPosition;
            GameObject go = GameObject.Instantiate(m_listObj);
            go.name = "item" + pIndex;
            go.SetActive(true);
            // Parented first so the local position below is relative to this list.
            go.transform.parent = this.transform;

            // Example: slot 7 gives index 6, column 6 % 5 = 1 and row 6 / 5 = 1, one item right
            // and one item down from the template.
            int par = pIndex - 1;

            go.transform.localPosition = new Vector3(
                origionPos.x + itemWidth * (par % colCount),
                origionPos.y - itemHeight * (par / (rowCount)),
                0);
            go.transform.localScale = Vector3.one;
            PageListObj script = go.GetComponent<PageListObj>();
            script.F_Fresh(pIndex);

            return script;
        }
    }
}
