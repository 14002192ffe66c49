/*
 * Base item tip window. SetItem clears the view, takes the item, then fills name, sell price and
 * icon from the item's config and records its maximum count. Subclasses extend the virtual
 * ClearInfo, RefreshInfo and SetName steps.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Property;
using MU.Tool;

namespace MU.UI
{
    public class ItemTipsBase : BaseWindow
    {
        [SerializeField]
        protected UILabel m_label_titleName;

        [SerializeField]
        protected UILabel m_label_cash;

        [SerializeField]
        protected UILabel m_label_lostTime;

        [SerializeField]
        private UISprite m_Sp_Icon;

        protected CItemBase mCItem;

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.ItemInfo;
        }

        /// <summary>
        /// The order is clear, assign, refresh, so RefreshInfo always reads the newly given item.
        /// </summary>
        public virtual void SetItem(object pObj, params object[] pArgs)
        {
            ClearInfo();
            // A pObj that is not a CItemBase gives null here.
            mCItem = pObj as CItemBase;
            RefreshInfo();
        }

        protected virtual void RefreshInfo()
        {
            string lItemName = mCItem.V_Cfg.q_name;
            string lQualityColor = MU.Common.Util.GetColorStr(mCItem.V_Cfg.q_quality_lv);
            SetName(lItemName, lQualityColor);

            // Unity's bool conversion skips the price when the label is unassigned or destroyed.
            if (m_label_cash)
            {
                int lSellingPrice = mCItem.V_Cfg.q_sell_price;
                string lCashLabel = Localization.Get("ItemTip_CastColor");
                m_label_cash.text = string.Format(lCashLabel, lSellingPrice);
            }

            //设置icon
            string lItemIcon = mCItem.V_Cfg.q_item_icon;
            SetIcon(mCItem.F_GetIconPath(), lItemIcon);

            //记录最大可拥有数量
            if (mCItem.V_MaxNum <= 0)
                mCItem.V_MaxNum = mCItem.V_Cfg.q_max;
        }

        protected virtual void ClearInfo()
        {
        }

        protected virtual void SetName(string name, string color)
        {
            if (m_label_titleName != null)
                m_label_titleName.text = string.Format(color, name);
        }

        private void SetIcon(string pIconPath, string pIconName)
        {
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Sp_Icon, pIconPath, true, string.Empty, null);
        }
    }
}
