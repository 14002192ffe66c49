/*
 * Displays one rare shop entry. F_Init stores the config, then fills the item icon and its bind
 * flag, the purchases left, the price and the icon of the item paid with. The cost icon is looked
 * up through the item config table and an atlas path.
 */
using UnityEngine;

using MU.UI.Base;
using MU.Manager;
using MU.Data.Config;
using MU.Tool;
using MU.Define;
namespace MU.UI.activity
{
    public class NationalShopRareItem : Core.MVC.View
    {
        [SerializeField]
        ItemIconBase m_ItemIconBase;
        [SerializeField]
        UILabel m_Count;
        [SerializeField]
        UILabel m_Price; 
        [SerializeField]
        UISprite m_CostItem;
        NationalShopItemConfig m_Cfg;

        public void F_Init(NationalShopItemConfig cfg) {
            m_Cfg = cfg;
            m_ItemIconBase.F_Refresh(cfg.itemId);
            m_ItemIconBase.F_SetBind(cfg.bind>0);
            // The count shown is limitBuy minus hasBuy, so limitBuy 5 with hasBuy 2 shows 3 in the
            // localized format.
            m_Count.text = string.Format(Localization.Get("design_nationalshop_lev"), cfg.limitBuy - cfg.hasBuy);
            m_Price.text = cfg.price.ToString();

            CItem config = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(m_Cfg.costItemId);
            // If the cost item id has no item config, the cost sprite keeps whatever it showed
            // before.
            if (config != null)
            {
                string resPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, config.q_item_icon);
                AtlasHelper.GetInstance().F_ChangeImageAtlas(m_CostItem, resPath);
            }
        }

    }
}
