/*
 * Shows one cost entry in the extra-totem-count window: the owned and required amounts of one item
 * and its icon. A click opens that item's ways-for-achieving tip.
 */
using UnityEngine;
using MU.Scence.Battle;
using Core.Panel;
using MU.Common;
using Core.MVC;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Data.Config;
using MU.Tool;
using MU.Bag;

namespace MU.UI.Totem
{
    public class TotemAddExtraCntItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_CountLbl = null;
        [SerializeField]
        private UISprite m_ItemIcon = null;
        private int m_ItemId = 0;

        public void F_Init(int iItemId, int needItemCnt)
        {
            m_ItemId = iItemId;
            int haveItemCnt = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_ItemId);
            m_CountLbl.text = string.Format("{0}/{1}", haveItemCnt, needItemCnt);
            // Red marks a shortfall; for example, 3 owned of 5 needed shows "3/5" in red, while
            // 5/5 or 7/5 stays white.
            m_CountLbl.color = haveItemCnt >= needItemCnt ? Color.white : Color.red;
            
            // The config is used without a null check, so the item id must exist in the item
            // config.
            CItem CItemCfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(m_ItemId, 0);
            string itemIconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, CItemCfg.q_item_icon);
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_ItemIcon, itemIconPath, true);

        }

        public void F_ClickItem()
        {
            UtilTip.F_ShowTip(new CPackItem(m_ItemId), new object[] { EM_ItemTipType.WaysForAchieving });
        }
    }
}
