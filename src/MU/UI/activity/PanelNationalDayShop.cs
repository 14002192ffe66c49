/*
 * Runs a shop panel with normal goods in a scroll list, rare goods in fixed slots, a cost item
 * count, refresh buttons and countdowns. Start binds the shop event, the buy event and three bag
 * events, and sends a request. Each shop update rebuilds all views, restarts the one-second timer
 * and shows a tip for one pending operation from m_OperationQueue. When the bag count of the cost
 * item changes, the panel requests the shop info again. Refresh clicks take a free path or a paid
 * path, and the paid path confirms first and checks gold.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using MU.Define;
using MU.Scence.Battle;
using MU.Manager;
using MU.Data.Net;
using MU.Scence.Battle.Model;
using MU.Data.Config;
using MU.UI.Base;
using Core.Panel;
using MU.Common;
using static Core.MVC.Notifier;
using MU.Bag;
using MU.Task;
using MU.Tool;
namespace MU.UI.activity
{
    public class PanelNationalDayShop : Core.Panel.BaseTabPanel
    {
        const int ACTIVITYID = 10305;

        [SerializeField]
        UILabel m_RemainTimeLabel;
        [SerializeField]
        UILabel m_FreeRefreshTimeLabel;
        [SerializeField]
        UIButton m_RefreshBtn;
        [SerializeField]
        UILabel m_RefreshCostLabel;
        [SerializeField]
        UIButton m_FreeRefreshBtn;
        [SerializeField]
        ScrollItemList m_ScrollItemList;
        [SerializeField]
        List<NationalShopRareItem> m_RareGoods;
        [SerializeField]
        UILabel m_CurrentItemCountLabel;

        [SerializeField]
        UILabel m_DescLabel;
        [SerializeField]
        UISprite m_CostItemIcon;

        NationalDayShop m_Shop;

        int m_RemainTime;
        int m_FreeRefreshTime;
        int m_CostItemId;
        int m_CurrentItemCount;
        /// <summary>
        /// This is the number of scroll rows left by the previous update, used to delete surplus
        /// rows.
        /// </summary>
        int m_NormalItemCount;
        /// <summary>
        /// Operations waiting for a reply: each refresh request queues 1, and a buy event for this
        /// activity queues 2. Each shop update dequeues one entry, and only type 1 shows a tip.
        /// </summary>
        Queue<int> m_OperationQueue = new Queue<int>(4);
        void Start()
        {
            Init(ActivityMgr.GetInstance().V_Model);
            BindModel(EM_ActivityEvent.NationalDayShop, UpdateShopInfo);
            BindModel(EM_ItemTipType.HaiShop, OnBuyItem);
            BagModel model = BagMgr.GetInstance().V_BagModel;
            // Event names are the model name followed by the event type name. OnDestroy must build
            // the same strings to remove these handlers.
            model.AddEventHandler(string.Format("{0}{1}", model.GetModelName(),EM_BagEventType.AddBagItem.ToString()), OnItemCountChanged);
            model.AddEventHandler(string.Format("{0}{1}", model.GetModelName(), EM_BagEventType.RemoveBagItem.ToString()), OnItemCountChanged);
            model.AddEventHandler(string.Format("{0}{1}", model.GetModelName(), EM_BagEventType.ChangeBagItem.ToString()), OnItemCountChanged);
            // Both buttons share one handler, which picks the free or paid path from whether the
            // free button is active.
            EventDelegate.Add(m_FreeRefreshBtn.onClick, OnClickRefreshBtn);
            EventDelegate.Add(m_RefreshBtn.onClick, OnClickRefreshBtn);

            m_ScrollItemList.F_Init();
            m_ScrollItemList.F_SetItemLoadCallBack(OnInitShowItem);
            // The refresh cost is the second '|'-separated field of global config 8008. It lives
            // in the label text and is parsed back with int.Parse when paying.
            m_RefreshCostLabel.text = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(8008).q_string_value.Split('|')[1];
            ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(ACTIVITYID, 16);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            this.CancelInvoke("OnTimer");
            UnBindModel(EM_ActivityEvent.NationalDayShop, UpdateShopInfo);
            UnBindModel(EM_ItemTipType.HaiShop, OnBuyItem);
            BagModel model = BagMgr.GetInstance().V_BagModel;
            model.RemoveEventHandler(string.Format("{0}{1}", model.GetModelName(), EM_BagEventType.AddBagItem.ToString()), OnItemCountChanged);
            model.RemoveEventHandler(string.Format("{0}{1}", model.GetModelName(), EM_BagEventType.RemoveBagItem.ToString()), OnItemCountChanged);
            model.RemoveEventHandler(string.Format("{0}{1}", model.GetModelName(), EM_BagEventType.ChangeBagItem.ToString()), OnItemCountChanged);
        }

        private void UpdateShopInfo(params object[] pParam)
        {
            m_Shop = ActivityMgr.GetInstance().V_Model.V_NationalShopInfo;
            if (m_Shop != null)
            {
                this.CancelInvoke("OnTimer");
                m_RemainTime = m_Shop.V_NationalShopInfo.remain;
                m_FreeRefreshTime = m_Shop.V_FreeRefreshTime;
                RefreshNormalGoods();
                RefreshRareGoods();
                RefreshCurrentItemCount();
                this.InvokeRepeating("OnTimer", 0, 1);

                // Each reply consumes one queued entry. Type 2 is dequeued without showing
                // anything.
                if (m_OperationQueue.Count > 0)
                {
                    int operationType = m_OperationQueue.Dequeue();
                    string desc;
                    switch (operationType)
                    {
                        case 1:
                            desc = Localization.Get("design_nationalshop_flash1");
                            Core.Panel.UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, desc, false, true);
                            break;
                    }
                }
            }
        }

        private void OnItemCountChanged(params object[] pParam)
        {
            int currentCount = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_CostItemId);
            // This acts only once RefreshCurrentItemCount has given the label text, and only when
            // the count really changed. It then requests the shop again and stores the new count
            // so repeated bag events do not resend.
            if (!string.IsNullOrEmpty(m_CurrentItemCountLabel.text) && m_CurrentItemCount != currentCount)
            {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(ACTIVITYID, 16);
                m_CurrentItemCount = currentCount;
            }
        }

        private void OnBuyItem(params object[] pArgs) {
            // Arguments that are missing or not an int are ignored.
            if (pArgs.Length > 0 && pArgs[0] is int)
            {
                if ((int)pArgs[0] == ACTIVITYID) {
                    m_OperationQueue.Enqueue(2);
                }
            }
        }
        private void RefreshNormalGoods()
        {
            List<NationalShopItemConfig> itemList = m_Shop.F_GetNationalShopNormalGoods();
            if (itemList != null)
            {
                // Surplus rows are deleted from the end downward. For example, with 8 rows before
                // and 5 goods now, rows 7, 6 and 5 go.
                for (int i = m_NormalItemCount - 1; i >= itemList.Count; --i)
                {
                    m_ScrollItemList.F_DelItem(i);
                }
                m_NormalItemCount = itemList.Count;
                for (int i = 0; i < itemList.Count; ++i)
                {
                        m_ScrollItemList.F_ResetItem(i,true);
                }
                m_ScrollItemList.F_ResetScrollView();
                m_ScrollItemList.F_UpdateItemList();
                // The cost item is taken from the first normal good. An empty list keeps the
                // previous id.
                if (itemList.Count > 0)
                    m_CostItemId = itemList[0].costItemId;
            }
        }

        private void RefreshRareGoods()
        {
            List<NationalShopItemConfig> itemList = m_Shop.F_GetNationalShopRareGoods();
            // All slots are hidden first, so slots missing from the new list stay hidden.
            for (int i = 0; i < m_RareGoods.Count; ++i)
            {
                m_RareGoods[i].gameObject.SetActive(false);
            }
            if (itemList != null)
            {
                for (int i = 0; i < itemList.Count; ++i)
                {
                    // rareIndex is 1-based, so rareIndex 2 fills m_RareGoods[1]. Indexes past the
                    // slot list are skipped.
                    int index = itemList[i].rareIndex - 1;
                    if (m_RareGoods.Count > index)
                    {
                        m_RareGoods[index].F_Init(itemList[i]);
                        m_RareGoods[index].gameObject.SetActive(true);
                    }
                }
            }
        }

        private void RefreshCurrentItemCount()
        {
            // This also resets the baseline that OnItemCountChanged compares against.
            m_CurrentItemCount = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_CostItemId);
            m_CurrentItemCountLabel.text = m_CurrentItemCount.ToString();
            CItem config = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(m_CostItemId);
            if (config != null)
            {
                string resPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, config.q_item_icon);
                AtlasHelper.GetInstance().F_ChangeImageAtlas(m_CostItemIcon, resPath);
            }

            Vector3 oldCostPos = m_CostItemIcon.transform.localPosition;
            // The layout runs right to left. The icon sits 20 units plus the label width left of
            // the label, and the description sits 15 left of the icon. With the label at x 100 and
            // width 40, the icon goes to x 40 and the description to x 25.
            m_CostItemIcon.transform.localPosition = new Vector3(m_CurrentItemCountLabel.transform.localPosition.x - 20 - m_CurrentItemCountLabel.width, oldCostPos.y, oldCostPos.z);
            Vector3 oldDescPos = m_DescLabel.transform.localPosition;
            m_DescLabel.transform.localPosition = new Vector3(m_CostItemIcon.transform.localPosition.x - 15, oldDescPos.y, oldDescPos.z);
        }

        /// <summary>
        /// Reads the normal goods from m_Shop at load time, so rows always match the latest update.
        /// </summary>
        void OnInitShowItem(GameObject Obj, int iIndex)
        {
            if (m_Shop != null)
            {
                var itemList = m_Shop.F_GetNationalShopNormalGoods();
                if (itemList != null && iIndex < itemList.Count)
                {
                    NationalShopNormalItem item = Obj.GetComponent<NationalShopNormalItem>();
                    item.F_Init(itemList[iIndex]);
                }
            }
        }

        void OnTimer()
        {
            // Once m_RemainTime drops below zero, the whole body stops, and the free-refresh
            // countdown and tip stop with it.
            if (m_Shop != null && m_RemainTime >= 0)
            {
                m_RemainTimeLabel.text = string.Format(Localization.Get("design_activity_collect_text5"),Util.F_Time2DHMS(m_RemainTime));
                m_RemainTime--;
                // While the next free refresh counts down its time shows and the tip is off; at
                // zero the tip is raised.
                if (m_FreeRefreshTime > 0)
                {
                    m_FreeRefreshTimeLabel.text = string.Format(Localization.Get("design_nationalshop_cd"), Util.F_Time2DHMS(m_FreeRefreshTime));

                    m_FreeRefreshTime--;
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.NationalDayShop, false);
                }
                else
                {
                    m_FreeRefreshTimeLabel.text = string.Empty;
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.NationalDayShop, true);
                }
            }
        }

        void OnClickRefreshBtn()
        {
            if (m_Shop != null)
            {
                // When the activity time has run out, the panel only shows a tip and sends
                // nothing.
                if (m_RemainTime <= 0)
                {
                    string desc = string.Format(Localization.Get("design_tips_color_red"), Localization.Get("design_System_CollectWorld"));
                    Core.Panel.UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, desc, false, true);
                    return;
                }
                if (m_FreeRefreshBtn.gameObject.activeSelf)
                {
                    ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityNationalShopMessage(ACTIVITYID, true);
                    m_OperationQueue.Enqueue(1);
                }
                else
                {
                    // The cost comes from the label text set in Start.
                    int num = int.Parse(m_RefreshCostLabel.text);
                    string desc = string.Format(Localization.Get("design_hai_label1"), num);
                    int remindId = 2106;
                    // The confirmation is skipped when remind 2106 reports it is over. Otherwise
                    // the alert carries that remind id, and the panel pays only if the first
                    // callback argument is true.
                    if (!TaskMgr.GetInstance().v_model.V_TaskRemind.F_RemindOver(remindId))
                    {
                        UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (Core.Panel.BaseAlert view) =>
                        {
                            SystemTwoAlert rechargeAlert = view as SystemTwoAlert;
                            if (rechargeAlert != null)
                            {
                                rechargeAlert.F_Refresh(desc, string.Empty, string.Empty, string.Empty, remindId);
                            }
                        }, (type, b) =>
                        {
                            if (b != null && b.Length > 0)
                            {
                                bool result = (bool)b[0];
                                if (result)
                                    DiamondRemind();
                            }
                        });
                    }
                    else
                        DiamondRemind();
                }
            }
        }

        /// <summary>
        /// Sends the paid refresh and queues operation 1 only when the GOLD property covers the
        /// cost. Otherwise it opens the buy-gold panel and queues nothing.
        /// </summary>
        void DiamondRemind()
        {
            int num = int.Parse(m_RefreshCostLabel.text);
            if (BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD) >= num)
            {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityNationalShopMessage(ACTIVITYID, false);
                m_OperationQueue.Enqueue(1);
            }
            else
                Core.Panel.UIManager.GetInstance().F_ShowBuyGoldPanel();
        }
    }

    /// <summary>
    /// One shop good. limitBuy minus hasBuy gives the purchases left, and rareIndex is the 1-based
    /// rare slot used by RefreshRareGoods.
    /// </summary>
    public class NationalShopItemConfig
    {
        public int configId;
        public int itemId;
        public int bind;
        public int num;
        public int job;
        public int costItemId;
        public int price;
        public int limitBuy;
        public int hasBuy;
        public int rareIndex;
        public int type;

    }
}
