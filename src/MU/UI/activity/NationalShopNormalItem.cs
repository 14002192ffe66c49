/*
 * One entry of the national shop list. F_Init shows the price, the reward icon and its name from
 * the shop config, and swaps the cost sprite to the icon of the configured cost item. A click does
 * not send anything to the server. It builds an equipment or pack item for the reward id and opens
 * its tip in HaiShop mode, with the shop config attached.
 */
using static Core.MVC.Notifier;
using Core.MVC;
using UnityEngine;
using MU.Data.Net;
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Bag;
using MU.Property;
using MU.UI.Base;
using MU.Tool;
using MU.Common;
using MU.Data.Config;
using MU.Scence.Battle;


namespace MU.UI.activity
{
    public class NationalShopNormalItem : View
    {
        [SerializeField]
        private UILabel m_LabelCost;
        [SerializeField]
        private UILabel m_LabelItemName;
        [SerializeField]
        private UISprite m_CostIcon;
        [SerializeField]
        private ItemIconBase m_ItemIconBase;
        /// <summary>
        /// Shop config from the last F_Init; OnClickBuy ignores clicks until it is set.
        /// </summary>
        private NationalShopItemConfig m_Cfg;

        public void F_Init(NationalShopItemConfig cfg)
        {
            m_Cfg = cfg;
            m_LabelCost.text = cfg.price.ToString();
            m_ItemIconBase.F_Refresh(cfg.itemId);
            m_ItemIconBase.F_SetBind(cfg.bind > 0);
            m_ItemIconBase.F_SetNum(cfg.num);
            // The name is read back from the icon, so this line must come after F_Refresh has
            // loaded the item.
            m_LabelItemName.text = m_ItemIconBase.F_GetName();
            CItem itemC = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(m_Cfg.costItemId);
            // An unknown cost item leaves the cost sprite as it was.
            if (itemC != null)
            {
                string itemIconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, itemC.q_item_icon);
                AtlasHelper.GetInstance().F_ChangeImageAtlas(m_CostIcon, itemIconPath);
            }
            // The listener is registered here rather than in Start, so it is added once for each
            // F_Init call on this object.
            UIButton btn = gameObject.GetComponent<UIButton>();
            if (btn != null)
            {
                EventDelegate.Add(btn.onClick, OnClickBuy);
            }
        }

        private void OnClickBuy()
        {
            if (m_Cfg != null)
            {
                CItem itemConfig = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(m_Cfg.itemId);
                if (itemConfig != null)
                {
                    // Equipment and other items need different item classes for the tip. The extra
                    // arguments mark the tip as HaiShop and carry the shop config.
                    if (UtilItem.F_IsEquip(itemConfig))
                    {
                        CEquipItem item = new CEquipItem(m_Cfg.itemId);
                        UtilTip.F_ShowTip(item, new object[] { EM_ItemTipType.HaiShop, m_Cfg });
                    }
                    else
                    {
                        CPackItem item = new CPackItem(m_Cfg.itemId);
                        UtilTip.F_ShowTip(item, new object[] { EM_ItemTipType.HaiShop, m_Cfg });
                    }
                }
            }
        }
    }
}
