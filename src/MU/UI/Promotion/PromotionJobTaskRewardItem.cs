/*
 * One reward icon slot in a task row, built on ItemIconBase. F_Refresh marks the slot shown and
 * clears it for null info. Otherwise it draws the item by model id, plus a bind marker and
 * enhancement level. Equipment is wrapped in a CEquipItem so F_ShowInfo can open an item tip.
 */
using UnityEngine;
using MU.Data.Net;
using MU.Scence.Battle;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Common;
using MU.Data.Config;
using MU.Tool;
using MU.Base;
using MU.UI.Base;

namespace MU.UI.Promotion
{   
    /// <summary>
    /// Content : 任务奖励-物品Item
    /// </summary> 
    public class PromotionJobTaskRewardItem : ItemIconBase
    {
        [SerializeField]
        private UILabel m_Strengthlv;
        [SerializeField]
        private UISprite m_BindIcon;

        private CItemBase m_GoodItem;
        private ItemInfo m_ItemInfo;

        private void Clear()
        {
           
            V_IsShow = false;
        }

        public void F_SetVisible(bool bVisible) {
            this.gameObject.SetActive(bVisible);
        }

        public void F_ShowInfo()
        {
            if (m_GoodItem != null)
                UtilTip.F_ShowTip(m_GoodItem, EM_ItemTipType.ItemOnlyShow);
        }

        public override void F_Refresh(ItemInfo Info)
        {
            // V_IsShow is set first; for null info, Clear sets it back to false.
            V_IsShow = true;
            m_ItemInfo = Info;

            if (m_ItemInfo == null)
            {
                Clear();
                return;
            }

            base.F_Refresh(Info.itemModelId);

            m_BindIcon.gameObject.SetActive(m_ItemInfo.isBind == 1 ? true : false);
            // An enhancement of 0 leaves the label blank, while 5 shows "5".
            m_Strengthlv.text = m_ItemInfo.intensify == 0 ? string.Empty : m_ItemInfo.intensify.ToString();

            if (UtilItem.GetItemIsEquip(m_ItemInfo.itemModelId))
            {
                // Only equipment creates m_GoodItem. For other items it keeps its previous value,
                // which is null on a fresh slot, and F_ShowInfo then shows nothing.
                m_GoodItem = new CEquipItem(m_ItemInfo);
            }
        }
    }
}
