/*
 * Shows a limited-time shop: Awake asks the activity network logic for the sale info, and
 * F_RefreshList lays the goods out in the grid, keys each row by goods id in m_ItemDict and
 * restarts two one-second countdowns. RefreshLastTime counts down the seconds until the sale ends.
 * RefreshRefreshTime counts down to the next restock and asks for the sale info again when it runs
 * out. Start also schedules a repeating refresh request at an interval read from global config,
 * and F_OnRefreshNum looks rows up in m_ItemDict to update their remaining purchase counts.
 * OnDestroy cancels all three repeating invokes by name.
 */
using Core.Panel;
#region using

using UnityEngine;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.UI.Common;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using System.Collections.Generic;
using MU.Data;

#endregion

namespace MU.UI.activity
{
    /// <summary>
    /// 限时商店面板
    /// </summary>
    public class PanelFlashSale : BaseTabPanel
    {
        /// <summary>
        /// Cloned when the grid has fewer children than goods; the clones stay under the grid, so
        /// later refreshes reuse them as existing children.
        /// </summary>
        [SerializeField]
        private GameObject m_ItemPrefab;

        [SerializeField]
        private UIGrid m_Grid;

        [SerializeField]
        private UILabel m_LeftTimeLabel;

        [SerializeField]
        private UILabel m_RefreshTimeLabel;

        [SerializeField]
        private UILabel m_RefreshOverLabel;

        [SerializeField]
        private UIButton m_PreviewBtn;

        [SerializeField]
        private UILabel m_PreviewBtnLabel;

        /// <summary>
        /// Seconds until the sale ends, lowered once per second by RefreshLastTime; it can drop
        /// below zero, and the label then shows the ended text.
        /// </summary>
        private int m_LeftTime = 0;

        /// <summary>
        /// Seconds until the next restock; RefreshRefreshTime sets it to 0 when it runs out.
        /// </summary>
        private int m_RefreshTime = 0;

        /// <summary>
        /// Goods id to row, rebuilt on each F_RefreshList so F_OnRefreshNum can find rows by id; if
        /// an id appears twice, only the last row is kept.
        /// </summary>
        private Dictionary<int, FlashSaleItem> m_ItemDict = new Dictionary<int, FlashSaleItem>();

        #region API

        public PanelFlashSale() {}

        protected override void Awake()
        {
            base.Awake();

            // If the flash sale window exists, the panel is handed to it before the data request
            // goes out.
            WinFlashSale win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinFlashSale) as WinFlashSale;
            if (null != win)
            {
                win.F_SetFlashSalePanel(this);
            }
            ActivityMgr.GetInstance().V_NetLogic.F_ReqFlashSaleInfo();
        }

        private void Start()
        {
            CGlobal refreshTimeGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(838);
            if (null != refreshTimeGlobal && refreshTimeGlobal.q_int_value > 0)
            {
                // The config value is in milliseconds, so 60000 gives a request every 60 s, with
                // the first one at once; a missing entry or a value of 0 or less schedules
                // nothing.
                InvokeRepeating("RefreshStore", 0, refreshTimeGlobal.q_int_value / 1000f);
            }
        }

        protected override void OnDestroy()
        {
            // These invokes are named by string, so the names must match the method names exactly
            // or the cancel does nothing.
            CancelInvoke("RefreshLastTime");
            CancelInvoke("RefreshStore");
            CancelInvoke("RefreshRefreshTime");
            base.OnDestroy();
        }

        #endregion

        private void SetLeftTimeTxt(int secs)
        {
            // Zero or negative shows the ended text; RefreshLastTime reaches negatives by counting
            // past the end.
            if (secs <= 0)
            {
                m_LeftTimeLabel.text = Localization.Get("kaifu_HasEnd");
                return;
            }
            m_LeftTimeLabel.text = Util.RoudTiemTextForSecs(secs);
        }

        private void SetRefreshTxt(int secs)
        {
            // 刷新到时,显示0秒
            if (0 == secs)
            {
                m_RefreshTimeLabel.gameObject.SetActive(true);
                m_RefreshTimeLabel.text = "0" + Localization.Get("ItemTip_Static_Second");
                m_RefreshOverLabel.gameObject.SetActive(false);
                return;
            }
            // 过了刷新时间
            else if (secs < 0)
            {
                // Reached only when refreshSeconds arrives negative, because RefreshRefreshTime
                // stops its own countdown at 0.
                m_RefreshOverLabel.gameObject.SetActive(true);
                m_RefreshTimeLabel.gameObject.SetActive(false);
            }
            else
            {
                m_RefreshOverLabel.gameObject.SetActive(false);
                m_RefreshTimeLabel.gameObject.SetActive(true);
                m_RefreshTimeLabel.text = Util.RoudTiemTextForSecs(secs);
            }
        }

        public void F_RefreshList(ResMSGoodsListMessage info)
        {
            // Rows are reused by position in the grid, not by id, so the dictionary is rebuilt
            // from scratch each time.
            m_ItemDict.Clear();
            int goodsCount = info.goods.Count;
            // An empty goods list skips the whole layout and leaves the grid's rows as they are;
            // only the timers below change.
            if (goodsCount > 0)
            {
                if (goodsCount > 1)
                {
                    // 按位置索引排序
                    info.goods.Sort((GoodsItemInfo a, GoodsItemInfo b)=> { return a.pos.CompareTo(b.pos); });
                }
                // Existing children are reused in order: 5 goods over 3 children reuse 3 rows and
                // clone 2, while 2 goods over 3 children hide the third row below.
                List<Transform> items = m_Grid.GetChildList();
                GoodsItemInfo itemData = null;
                int itemID;
                for (int i = 0; i < goodsCount; ++i)
                {
                    itemData = info.goods[i];
                    itemID = itemData.id;
                    if (i < items.Count)
                    {
                        FlashSaleItem item = items[i].gameObject.GetComponent<FlashSaleItem>();
                        if (null != item)
                        {
                            item.gameObject.SetActive(true);
                            item.F_Refresh(itemData);
                            m_ItemDict[itemID] = item;
                        }
                        // A child without a FlashSaleItem is still not cloned over, so its goods
                        // get no entry in the dictionary.
                        continue;
                    }
                    GameObject go = Instantiate(m_ItemPrefab);
                    if (null != go)
                    {
                        go.SetActive(true);
                        // Parenting under the grid makes the clone a child that the next refresh
                        // reuses; scale and position are reset, and Reposition below lays it out.
                        go.transform.parent = m_Grid.transform;
                        go.transform.localScale = Vector3.one;
                        go.transform.localPosition = Vector3.zero;
                        FlashSaleItem item = go.GetComponent<FlashSaleItem>();
                        if (null != item)
                        {
                            item.F_Refresh(info.goods[i]);
                            m_ItemDict[itemID] = item;
                        }
                    }
                }
                // items was read before any cloning, so this count covers only the earlier
                // children, and new clones are never hidden here.
                int activeNum = items.Count;
                if (goodsCount < activeNum)
                {
                    for (int i = goodsCount; i < activeNum; ++i)
                    {
                        items[i].gameObject.SetActive(false);
                    }
                }
                m_Grid.Reposition();
            }

            m_LeftTime = info.leftSeconds;
            // Cancelling first stops a second repeating countdown from stacking on the first when
            // the list arrives again.
            CancelInvoke("RefreshLastTime");
            SetLeftTimeTxt(m_LeftTime);
            if (info.leftSeconds > 0)
            {
                // A zero delay means the first tick does not wait a full second.
                InvokeRepeating("RefreshLastTime", 0, 1f);
            }

            m_RefreshTime = info.refreshSeconds;
            CancelInvoke("RefreshRefreshTime");
            SetRefreshTxt(m_RefreshTime);
            if (info.refreshSeconds > 0)
            {
                InvokeRepeating("RefreshRefreshTime", 0, 1f);
            }

            // The preview button is usable only while a restock countdown is running.
            EnablePreviewBtn(m_RefreshTime > 0);
        }

        private void RefreshLastTime()
        {
            --m_LeftTime;
            SetLeftTimeTxt(m_LeftTime);
        }

        private void RefreshRefreshTime()
        {
            --m_RefreshTime;
            // When the countdown runs out, it requests fresh info once and then stops. A new
            // countdown starts only when F_RefreshList runs again with a positive refreshSeconds.
            if (m_RefreshTime < 1)
            {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqFlashSaleInfo();
                m_RefreshTime = 0;
                CancelInvoke("RefreshRefreshTime");
            }
            SetRefreshTxt(m_RefreshTime);
        }

        private void EnablePreviewBtn(bool enable)
        {
            m_PreviewBtn.isEnabled = enable;
            if (!enable)
            {
                m_PreviewBtnLabel.color = UtilUI.BUTON_DISABLE_COLOR;
                m_PreviewBtnLabel.effectColor = UtilUI.BUTON_DISABLE_OUTLINECOLOR;
            }
            else
            {
                m_PreviewBtnLabel.color = UtilUI.BUTON_NORMAL_COLOR;
                m_PreviewBtnLabel.effectColor = UtilUI.BUTON_OUTLINECOLOR_GREEN;
            }
        }

        /// <summary>
        /// 定时刷新
        /// </summary>
        private void RefreshStore()
        {
            // Driven by the repeating invoke set up in Start.
            ActivityMgr.GetInstance().V_NetLogic.F_ReqRefreshFlashSale();
        }

        public void F_OnFlashSaleBuyResult(int id, int num)
        {

        }

        /// <summary>
        /// 刷新限购数量
        /// </summary>
        /// <param name="ids">商品id列表</param>
        /// <param name="nums">商品剩余的可购买数量，ids对应的索引</param>
        public void F_OnRefreshNum(List<int> ids, List<int> nums)
        {
            int id;
            for (int i = 0; i < ids.Count; ++i)
            {
                id = ids[i];
                // ids and nums are paired by index; an id that is not in the current list, or has
                // no matching count, is skipped.
                if (m_ItemDict.ContainsKey(id) && i < nums.Count)
                {
                    m_ItemDict[id].F_RefreshNum(nums[i]);
                }
            }
        }

        public void OnClickPreviewBtn()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinNextFlashSalePreview);
        }
    }
}
