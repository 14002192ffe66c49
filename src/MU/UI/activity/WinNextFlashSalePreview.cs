/*
 * Shows a preview of the next flash sale. Each time the window is enabled it asks the activity net
 * logic for preview data. F_RefreshList fills the grid with FlashSaleItem rows sorted by pos and
 * starts a countdown. m_RefreshTime is shared by F_RefreshList and the once-per-second
 * RefreshRefreshTime tick. When the countdown runs out, the tick requests new data. The repeating
 * Invoke is cancelled before each restart and when the window is destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.UI.Base;
using MU.Data.Net;
using MU.Scence.Battle;

namespace MU.UI.activity
{
    public class WinNextFlashSalePreview : BaseWindow
    {
        [SerializeField]
        private GameObject m_ItemPrefab;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private UILabel m_RefreshTimeLabel;
        [SerializeField]
        private GameObject m_EndMark;
        /// <summary>
        /// Seconds left in the countdown; each tick lowers it by one and every F_RefreshList call
        /// resets it.
        /// </summary>
        private int m_RefreshTime;
        /// <summary>
        /// Rows shown for the current list, keyed by goods id; a later row with the same id
        /// replaces the earlier entry.
        /// </summary>
        private Dictionary<int, FlashSaleItem> m_ItemDict = new Dictionary<int, FlashSaleItem>();

        public WinNextFlashSalePreview()
        { }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinNextFlashSalePreview;
        }

        public override bool F_CheckCanOpen()
        { return true; }

        public override void F_OnCloseToDo()
        { base.F_OnCloseToDo(); }

        protected override void OnDestroy()
        {
            // Stops the repeating countdown so it no longer ticks after the window is destroyed.
            this.CancelInvoke("RefreshRefreshTime");
            base.OnDestroy();
        }

        private void OnEnable()
        {
            ActivityMgr.GetInstance().V_NetLogic.F_ReqPreviewFlashSale();
        }

        public void F_RefreshList(ResMSGoodsListMessage info)
        {
            // Hide the previous rows first; rows reused below are switched back on, and the rest
            // stay hidden when the new list is shorter or empty.
            foreach (FlashSaleItem item in m_ItemDict.Values)
            {
                item.gameObject.SetActive(false);
            }
            m_ItemDict.Clear();

            int itemCnt = info.goods.Count;
            if (itemCnt > 0)
            {
                GoodsItemInfo tempInfo = null;
                if (itemCnt > 1)
                {
                    info.goods.Sort(
                        delegate(GoodsItemInfo a, GoodsItemInfo b)
                        {
                            return a.pos.CompareTo(b.pos);
                        }
                        );
                }

                List<UnityEngine.Transform> itemList = m_Grid.GetChildList();
                for (int i = 0; i < itemCnt; ++i)
                {
                    tempInfo = info.goods[i];
                    int id = tempInfo.id;
                    // Existing grid children are reused by index before any new ones are made, so
                    // repeated refreshes do not keep adding objects.
                    if (i < itemList.Count)
                    {
                        FlashSaleItem flash = itemList[i].gameObject.GetComponent<FlashSaleItem>();
                        if (null != flash)
                        {
                            flash.gameObject.SetActive(true);
                            flash.V_IsPreview = true;
                            flash.F_Refresh(tempInfo);
                            m_ItemDict[id] = flash;
                        }
                    }
                    else
                    {
                        GameObject itemObj = GameObject.Instantiate(m_ItemPrefab);
                        if (null != itemObj)
                        {
                            itemObj.SetActive(true);
                            // Reset local scale and position after parenting so that Reposition
                            // can lay the new row out in the grid.
                            itemObj.transform.parent = m_Grid.transform;
                            itemObj.transform.localScale = Vector3.one;
                            itemObj.transform.localPosition = Vector3.zero;
                            FlashSaleItem item = itemObj.GetComponent<FlashSaleItem>();
                            if (null != item)
                            {
                                item.V_IsPreview = true;
                                item.F_Refresh(info.goods[i]);
                                m_ItemDict[id] = item;
                            }
                        }
                    }
                }
                m_Grid.Reposition();
            }

            m_RefreshTime = info.refreshSeconds;
            CancelInvoke("RefreshRefreshTime");
            SetRefreshTxt(m_RefreshTime);
            // InvokeRepeating with no delay ticks at once, so refreshSeconds of 3 shows 3, then 2
            // at once, 1 a second later, and 0 with a new request a second after that; zero or a
            // negative value starts no timer.
            if (info.refreshSeconds > 0)
            {
                InvokeRepeating("RefreshRefreshTime", 0f, 1f);
            }
        }

        private void SetRefreshTxt(int secs)
        {
            // Zero shows a literal 0 with the localized seconds word, a negative value hides the
            // label and shows the end mark, and a positive value is formatted by the utility.
            if (secs == 0)
            {
                m_RefreshTimeLabel.gameObject.SetActive(true);
                m_RefreshTimeLabel.text = "0" + Localization.Get("ItemTip_Static_Second");
                m_EndMark.SetActive(false);
            }
            else if (secs < 0)
            {
                m_RefreshTimeLabel.gameObject.SetActive(false);
                m_EndMark.SetActive(true);
            }
            else
            {
                m_RefreshTimeLabel.gameObject.SetActive(true);
                m_EndMark.SetActive(false);
                m_RefreshTimeLabel.text = MU.Common.Util.RoudTiemTextForSecs(secs);
            }
        }

        private void RefreshRefreshTime()
        {
            m_RefreshTime--;
            // Once the count drops below 1, the timer stops and new preview data is requested; the
            // label then shows 0.
            if (m_RefreshTime < 1)
            {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqPreviewFlashSale();
                CancelInvoke("RefreshRefreshTime");
            }
            SetRefreshTxt(m_RefreshTime);
        }


        public void OnOk()
        {
            this.OnClickCloseBtn();
        }
    }
}
