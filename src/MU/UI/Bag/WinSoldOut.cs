/*
 * Builds a list of bag items to sell and sells them in one request. F_Refresh rebuilds the rows.
 * It filters every bag item by the auto-sell config, the player's job and the score of worn
 * equipment, sorts the result, clones up to MAX_ITEM_COUNT rows from the m_item template and sums
 * their value into m_price. Each row gets this window as v_parent, and F_RemoveItem drops a row
 * and takes its price off the running total. The sell button sends the ids of the rows still in
 * m_itemList, asks the bag for a clear-up, then closes the window.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.Bag
{
    public class WinSoldOut : Core.Panel.BaseWindow
    {
        /// <summary>
        /// Caps how many rows F_Refresh builds; items past the 48th after sorting are not shown,
        /// priced or sold.
        /// </summary>
        const int MAX_ITEM_COUNT = 48;
        [SerializeField]
        SoldOutItem m_item;
        [SerializeField]
        UILabel m_priceLabel;
        [SerializeField]
        UIButton m_soldBtn;
        [SerializeField]
        UIGrid m_grid;

        [SerializeField]
        UIButton m_blueBtn;
        [SerializeField]
        UISprite m_blueBtnState;

        [SerializeField]
        UIEventListener m_listener;

        [SerializeField]
        UIButton m_autoSellBtn;

        /// <summary>
        /// Running total shown in m_priceLabel. setPrice sets it and F_RemoveItem lowers it, so it
        /// is only meaningful after F_Refresh has run.
        /// </summary>
        int m_price;
        /// <summary>
        /// Toggle state of the blue button, mirrored by the visibility of m_blueBtnState.
        /// </summary>
        bool m_showBlue;

        List<SoldOutItem> m_itemList = new List<SoldOutItem>();

        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_soldBtn.onClick, onSoldClick);
            EventDelegate.Add(m_blueBtn.onClick, onBlueClick);
            EventDelegate.Add(m_autoSellBtn.onClick, onAutoSelClick);
            // A click on the listener's object closes the window.
            m_listener.onClick = (GameObject o) =>
            {
                OnClickCloseBtn();
            };
        }

        private void onAutoSelClick()
        {
            // Opens the system settings window and calls F_SetAutoSell on it once it is shown;
            // this window closes straight away without waiting for that.
            Core.Panel.UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinSystemSet, true, (Core.Panel.BaseWindow view) =>
            {
                var system = view as WinSystemSet;
                if (system != null)
                    system.F_SetAutoSell();
            }, true, false, false);
            OnClickCloseBtn();
        }

        private void onBlueClick()
        {
            m_showBlue = !m_showBlue;
            m_blueBtnState.gameObject.SetActive(m_showBlue);
            F_Refresh(m_showBlue);
        }

        void onSoldClick()
        {

            // With nothing listed, shows a system message tip instead of sending an empty sell
            // request, then closes.
            if (m_itemList.Count == 0)
            {
                Data.Config.CSystemmessage item = Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(106033);
                if (item != null)
                    Core.Panel.UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, new object[] { item.q_system_message });
                OnClickCloseBtn();
                return;
            }

            // Only the rows still listed are sold, so rows removed through F_RemoveItem and items
            // beyond MAX_ITEM_COUNT stay in the bag.
            List<long> sellItems = new List<long>();
            for (int i = 0; i < m_itemList.Count; i++)
            {
                sellItems.Add(m_itemList[i].F_GetId());
            }
            Scence.Battle.BattleMgr.GetInstance().V_ShopNetLogic.F_ReqSellItems(sellItems);
            // The bag clear-up request is sent right after the sell request, before the window
            // closes.
            MU.Bag.BagMgr.GetInstance().V_BagpackNetLogic.F_RequestClearUpGoods();
            OnClickCloseBtn();
        }

        private void Update()
        {

        }
        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();
        }

        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinSoldOut;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public void F_Refresh(bool pSelBlue = false)
        {
            // Destroys the previous refresh's rows before rebuilding, so repeated calls, such as
            // from the blue toggle, do not stack rows.
            for (int i = 0; i < m_itemList.Count; i++)
                Destroy(m_itemList[i].gameObject);

            m_itemList.Clear();

            Dictionary<int, Property.CItemBase> allPack = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo();

            List<Property.CItemBase> soldList = new List<Property.CItemBase>();
            foreach (var item in allPack.Values)
            {
                if (item.V_IsEquip)
                {
                    Property.CEquipItem v = item as Property.CEquipItem;
                    if (v.V_StrengthProficientVal > 0 || v.V_GemInfo.Count > 0 || v.V_IsWashed)//强化和宝石，镶嵌不能出售
                    {
                        continue;
                    }
                    //任何装备满足配置可走自动售卖出售
                    if (Manager.DBMgr.GetInstance().V_AutoSellDB.F_IsItemCanAutoSell(item))
                    {
                        // Equipment the current job can use is listed only if it scores no higher
                        // than the piece worn in the same slot, and it is kept if nothing is worn
                        // there. For example, with a worn helmet at 500, a bag helmet at 450 is
                        // listed and one at 600 is kept. Equipment the job cannot use is listed
                        // outright.
                        bool v_checkAutoSell = MU.Common.UtilJob.F_JudgeCurJobProfession(v.V_Cfg.q_job_limit, Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Job);
                        //可见装备需要判断战力
                        if (v_checkAutoSell)
                        {
                            var equips = Scence.Battle.BattleMgr.GetInstance().V_UserModel.GetAllEquips();
                            var vv = (Define.EM_EquWearType)v.V_Cfg.q_kind;
                            if (equips.ContainsKey(vv))
                            {
                                int cur = equips[vv].V_BaseScore;
                                if (v.V_BaseScore <= cur)
                                {
                                    soldList.Add(item);
                                    continue;
                                }

                                continue;
                            }
                        }
                        else
                        {
                            soldList.Add(item);
                        }
                        continue;
                    }
                }
                else
                {
                    // Non-equipment is listed on the auto-sell config alone; equipment that fails
                    // that config reaches the end of the loop without being listed.
                    if (Manager.DBMgr.GetInstance().V_AutoSellDB.F_IsItemCanAutoSell(item))
                        soldList.Add(item);
                }
            }

            sort(soldList);

            int price = 0;
            // Each row adds its config sell price times its stack count, e.g. a price of 20 with 5
            // in the stack adds 100.
            for (int i = 0; i < Mathf.Min(soldList.Count, MAX_ITEM_COUNT); i++)
            {
                GameObject soldItem = NGUITools.AddChild(m_item.transform.parent.gameObject, m_item.gameObject);
                soldItem.SetActive(true);
                SoldOutItem item = soldItem.GetComponent<SoldOutItem>();
                item.v_parent = this;
                item.F_Refresh(soldList[i]);
                item.F_SetNum(item.F_GetNum());
                m_itemList.Add(item);
                price += soldList[i].V_Cfg.q_sell_price * item.F_GetNum();
            }
            setPrice(price);
            // Asks UIGrid to lay the new rows out again.
            m_grid.repositionNow = true;
        }

        /// <summary>
        /// Takes a row of this window off the sell list, subtracts its price from the running total
        /// and shows an item-get tip for its model id and count.
        /// </summary>
        public void F_RemoveItem(SoldOutItem pItem)
        {
            m_itemList.Remove(pItem);
            Destroy(pItem.gameObject);
            m_price -= pItem.F_GetPrice();
            setPrice(m_price);
            UI.SystemTip.IconGetInfo info = new UI.SystemTip.IconGetInfo(pItem.F_GetModelId(), pItem.F_GetNum());
            Core.Panel.UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.ItemGetTips, new object[] { new List<UI.SystemTip.IconGetInfo>() { info } });
        }

        void setPrice(int pPrice)
        {
            m_price = pPrice;
            m_priceLabel.text = pPrice + "";
        }

        /// <summary>
        /// Sorts in place by quality level, highest first, then by ascending q_type; e.g. quality
        /// levels 3 and 5 put the 5 first. A pair with a null entry compares as equal.
        /// </summary>
        void sort(List<Property.CItemBase> pSoldList)
        {
            if (pSoldList != null)
            {
                pSoldList.Sort((Property.CItemBase v1, Property.CItemBase v2) =>
                {
                    if (v1 != null && v2 != null)
                    {
                        int a = MU.Common.UtilItem.F_GetEquipQualityLv(v1);
                        int b = MU.Common.UtilItem.F_GetEquipQualityLv(v2);
                        if (a != b)
                        {
                            return -a.CompareTo(b);
                        }
                        else
                        {
                            return v1.V_Cfg.q_type.CompareTo(v2.V_Cfg.q_type);
                        }
                    }
                    return 0;
                });
            }
        }

    }
}
