/*
 * Client model of a shop activity. It keeps the latest ResActivityNationalShopMessage, joins its
 * ids with shop config rows to build two lists of NationalShopItemConfig, and runs a TimerHeap
 * countdown for the free refresh. F_Refresh stores the message, discards both cached lists and
 * rebuilds them at once, then sets V_FreeRefreshTime. That setter restarts the timer and updates
 * the function's operate tip. The list getters build lazily and return the cached list until the
 * next F_Refresh. Clear stops the timer and drops the message but keeps the lists already built.
 */
namespace MU.Scence.Battle.Model
{
    using Core.Timer;
    using MU;
    using MU.Data.Config;
    using MU.Data.Net;
    using MU.Define;
    using MU.Manager;
    using MU.UI.activity;
    using System;
    using System.Collections.Generic;

    public class NationalDayShop
    {
        private ResActivityNationalShopMessage m_nationalShopInfo;
        private List<NationalShopItemConfig> m_nationalShopNormalGoods;
        private List<NationalShopItemConfig> m_nationalShopRareGoods;
        private int m_freeRefreshTime;
        /// <summary>
        /// TimerHeap id of the running countdown; 0 means no timer is running.
        /// </summary>
        private uint m_timer;

        public NationalDayShop()
        {
        }

        public ResActivityNationalShopMessage V_NationalShopInfo
        {
            get
            {
                return this.m_nationalShopInfo;
            }
        }

        public void F_Refresh(ResActivityNationalShopMessage info)
        {
            this.m_nationalShopInfo = info;
            // A null message is stored as-is, and the cached lists and the timer are left as they
            // were.
            if (this.m_nationalShopInfo != null)
            {
                // Nulling the caches forces both getters to rebuild from the new message instead
                // of returning stale lists.
                this.m_nationalShopNormalGoods = null;
                this.m_nationalShopRareGoods = null;
                this.F_GetNationalShopNormalGoods();
                this.F_GetNationalShopRareGoods();
                this.V_FreeRefreshTime = this.m_nationalShopInfo.freeOfChargeRefresh;
            }
        }

        public List<NationalShopItemConfig> F_GetNationalShopNormalGoods()
        {
            if (this.m_nationalShopNormalGoods == null)
            {
                if (this.m_nationalShopInfo == null)
                {
                    return null;
                }
                // Normal goods come from the message's items ids. Ids with no config row are
                // skipped.
                this.m_nationalShopNormalGoods = new List<NationalShopItemConfig>();
                CShopConfigDB v_ShopConfigDB = DBMgr.GetInstance().V_ShopConfigDB;
                for (int i = 0; i < this.m_nationalShopInfo.items.Count; i++)
                {
                    CNationalshop info = v_ShopConfigDB.F_GetNationalShopInfoById(this.m_nationalShopInfo.items[i]);
                    if (info != null)
                    {
                        NationalShopItemConfig item = new NationalShopItemConfig();
                        item.configId = info.q_id;
                        // q_good is split on '_' as itemId_num_bind_job, and job may carry a
                        // leading '#'. For example, "1001_5_1_#2" gives itemId 1001, num 5, bind 1
                        // and job 2. Fewer than four parts, or a non-numeric part, throws.
                        string[] strArray = info.q_good.Split(new char[] { '_' });
                        item.itemId = int.Parse(strArray[0]);
                        item.num = int.Parse(strArray[1]);
                        item.bind = int.Parse(strArray[2]);
                        string s = strArray[3].StartsWith("#") ? strArray[3].Substring(1) : strArray[3];
                        item.job = int.Parse(s);
                        // q_price is split as costItemId_price. For example, "2_300" costs 300 of
                        // item 2.
                        string[] strArray2 = info.q_price.Split(new char[] { '_' });
                        item.costItemId = int.Parse(strArray2[0]);
                        item.price = int.Parse(strArray2[1]);
                        item.limitBuy = info.q_limit;
                        // allLimitItems and limitItemsRecord are parallel lists: the record at
                        // index j is the bought count for the id at j. There is no break, so a
                        // later duplicate id overrides an earlier one. An unlisted id leaves
                        // hasBuy at its default.
                        for (int j = 0; j < this.m_nationalShopInfo.allLimitItems.Count; j++)
                        {
                            if (this.m_nationalShopInfo.allLimitItems[j] == info.q_id)
                            {
                                item.hasBuy = this.m_nationalShopInfo.limitItemsRecord[j];
                            }
                        }
                        item.rareIndex = info.q_mark;
                        // Rows with q_mark above 0 appear only while purchases remain. For
                        // example, limit 3 with 3 bought hides the row, and limit 0 also hides it.
                        // Unmarked rows always appear.
                        if (info.q_mark > 0)
                        {
                            if ((item.limitBuy > 0) && ((item.limitBuy - item.hasBuy) > 0))
                            {
                                this.m_nationalShopNormalGoods.Add(item);
                            }
                        }
                        else
                        {
                            this.m_nationalShopNormalGoods.Add(item);
                        }
                    }
                }
            }
            return this.m_nationalShopNormalGoods;
        }

        public List<NationalShopItemConfig> F_GetNationalShopRareGoods()
        {
            if (this.m_nationalShopRareGoods == null)
            {
                if (this.m_nationalShopInfo == null)
                {
                    return null;
                }
                this.m_nationalShopRareGoods = new List<NationalShopItemConfig>();
                CShopConfigDB v_ShopConfigDB = DBMgr.GetInstance().V_ShopConfigDB;
                // Rare goods come from every rare config row, not from the message's items. A row
                // is kept only if its id appears in allLimitItems.
                List<CNationalshop> list = v_ShopConfigDB.F_GetNationShopRareItemInfo();
                for (int i = 0; i < list.Count; i++)
                {
                    CNationalshop shop = list[i];
                    NationalShopItemConfig item = null;
                    for (int j = 0; j < this.m_nationalShopInfo.allLimitItems.Count; j++)
                    {
                        if (this.m_nationalShopInfo.allLimitItems[j] == shop.q_id)
                        {
                            // A new item is created on each matching id, so the last match decides
                            // hasBuy.
                            item = new NationalShopItemConfig();
                            item.hasBuy = this.m_nationalShopInfo.limitItemsRecord[j];
                        }
                    }
                    if (item != null)
                    {
                        item.configId = shop.q_id;
                        string[] strArray = shop.q_good.Split(new char[] { '_' });
                        item.itemId = int.Parse(strArray[0]);
                        item.num = int.Parse(strArray[1]);
                        item.bind = int.Parse(strArray[2]);
                        string s = strArray[3].StartsWith("#") ? strArray[3].Substring(1) : strArray[3];
                        item.job = int.Parse(s);
                        string[] strArray2 = shop.q_price.Split(new char[] { '_' });
                        item.costItemId = int.Parse(strArray2[0]);
                        item.price = int.Parse(strArray2[1]);
                        item.limitBuy = shop.q_limit;
                        item.rareIndex = shop.q_mark;
                        this.m_nationalShopRareGoods.Add(item);
                    }
                }
            }
            return this.m_nationalShopRareGoods;
        }

        public int V_FreeRefreshTime
        {
            get
            {
                return this.m_freeRefreshTime;
            }
            set
            {
                // The old timer is removed first so that at most one countdown runs.
                if (this.m_timer > 0)
                {
                    TimerHeap.DelTimer(this.m_timer);
                    this.m_timer = 0;
                }
                this.m_freeRefreshTime = value;
                if (this.m_freeRefreshTime > 0)
                {
                    // A positive time calls F_RefreshOperateTip with false and starts a countdown.
                    // Zero or a negative value calls it with true and starts no timer.
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.NationalDayShop, false);
                    // Each tick decrements the count. When the count reaches 0, the tick calls
                    // F_RefreshOperateTip with true and deletes its own timer. For example, a
                    // value of 3 reaches 0 on the third tick.
                    this.m_timer = TimerHeap.AddTimer(0x3e8, 0x3e8, delegate {
                        this.m_freeRefreshTime--;
                        if (this.m_freeRefreshTime <= 0)
                        {
                            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.NationalDayShop, true);
                            TimerHeap.DelTimer(this.m_timer);
                            this.m_timer = 0;
                        }
                    }, 0);
                }
                else
                {
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.NationalDayShop, true);
                }
            }
        }

        /// <summary>
        /// The cached lists are not cleared here, so the getters keep returning lists built from
        /// the previous message until F_Refresh supplies a new one.
        /// </summary>
        public void Clear()
        {
            if (this.m_timer > 0)
            {
                TimerHeap.DelTimer(this.m_timer);
                this.m_timer = 0;
            }
            this.m_nationalShopInfo = null;
        }
    }
}
