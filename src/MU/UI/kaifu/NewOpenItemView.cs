/*
 * Shows one discounted shop item. Name and icon come from the item config; current and original
 * price, remaining purchase count and discount sprite come from the shop entry. F_Refresh stores
 * both records. A click then opens an item tip: a shop tip with the shop info while the server
 * time has not passed V_EndTime, or a display-only tip afterwards.
 */
using UnityEngine;
using MU.Define;
using MU.UI.Base;
using MU.Scence.Battle;
using MU.Data.Config;
using MU.Data.Net;
using MU.Property;
using MU.Manager;

namespace MU.UI.kaifu
{
    public class NewOpenItemView : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private ItemIconBase m_Icon;
        [SerializeField]
        private UILabel m_PriceLabel;
        [SerializeField]
        private UILabel m_OriginalPriceLabel;
        [SerializeField]
        private UILabel m_NumLabel;
        [SerializeField]
        private UISprite DiscountSpr;

        private CItem m_ItemCfg;
        private ShopItemInfo m_ShopItemInfo;

        /// <summary>
        /// Compared directly with BattleMgr.V_ServerTime in OnClick, and set by whoever creates the
        /// entry.
        /// </summary>
        public int V_EndTime;

        /// <summary>
        /// Counts below 1 turn the label red. No other colour is set here, so counts of 1 or more
        /// keep the label's current colour.
        /// </summary>
        private void SetNum(int num)
        {
            if (num < 1)
            {
                m_NumLabel.color = Color.red;
            }
            m_NumLabel.text = num.ToString();
        }

        public void F_Refresh(CShop info)
        {
            if (info == null)
            {
                return;
            }
            // A missing item config leaves icon and name unchanged and makes clicks do nothing.
            m_ItemCfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(info.q_sell, 0);
            if (m_ItemCfg != null)
            {
                m_Icon.F_Refresh(m_ItemCfg);
                m_NameLabel.text = m_Icon.F_GetName();
            }
            m_ShopItemInfo = ActivityMgr.GetInstance().V_Model.F_GetShopItemInfo(info.q_id);
            if (m_ShopItemInfo != null)
            {
                m_PriceLabel.text = m_ShopItemInfo.gold.ToString();
                m_OriginalPriceLabel.text = m_ShopItemInfo.originalGold.ToString();
                // The remaining count is limit_count minus buy_count: limit 3 with 2 bought shows
                // 1, and limit 2 with 2 bought shows 0 in red.
                SetNum(m_ShopItemInfo.limit_count - m_ShopItemInfo.buy_count);
                // The sale rate's text is used as the sprite name.
                DiscountSpr.spriteName = info.q_sale_rate.ToString();
            }
        }

        private void OnClick()
        {
            // Past the end time only the config is needed, and the tip gets no shop info.
            if (BattleMgr.V_ServerTime > V_EndTime)
            {
                if (null != m_ItemCfg)
                {
                    // q_type 1 is wrapped as CEquipItem; every other type as CPackItem.
                    if (m_ItemCfg.q_type == 1)
                    {
                        CEquipItem equip = new CEquipItem(m_ItemCfg);
                        UtilTip.F_ShowTip(equip, EM_ItemTipType.EquipShow);
                    }
                    else
                    {
                        CPackItem item = new CPackItem(m_ItemCfg);
                        UtilTip.F_ShowTip(item, EM_ItemTipType.ItemOnlyShow);
                    }
                }
            }
            else
            {
                if (null != m_ItemCfg && null != m_ShopItemInfo)
                {
                    if (m_ItemCfg.q_type == 1)
                    {
                        CEquipItem equip = new CEquipItem(m_ItemCfg);
                        UtilTip.F_ShowTip(equip, EM_ItemTipType.Shop, m_ShopItemInfo);
                    }
                    else
                    {
                        CPackItem item = new CPackItem(m_ItemCfg);
                        UtilTip.F_ShowTip(item, EM_ItemTipType.Shop, m_ShopItemInfo);
                    }
                }
            }
        }
    }
}
