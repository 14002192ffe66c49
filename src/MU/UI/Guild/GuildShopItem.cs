/*
 * Shows one guild shop entry with its icon, name, remaining stock, contribution cost and a
 * sold-out tip, and handles its buy click. F_Init builds a CPackItem from the shop node and looks
 * up the item config. F_Buy then either shows a system message for a sold-out item or opens the
 * shop item tip with that CPackItem.
 */
using UnityEngine;
using MU.Base.Guild;
using MU.Property;
using MU.Manager;
using MU.Data.Config;
using MU.Common;
using MU.Define;
using Core.Panel;

namespace MU.UI.Guild
{
    public class GuildShopItem : BaseMonoBehaviour
    {
        [SerializeField]
        private GuildGoodItem m_Icon;
        [SerializeField]
        private UILabel m_ItemName;
        [SerializeField]
        private UILabel m_NeedCont;

        [SerializeField]
        private UILabel m_OutStockTips;
  
        private CPackItem m_Item;
        private GuildShopNode m_ShopInfo;

        private bool m_bVisible = false;

        public bool V_bVisible
        {
            get{return m_bVisible;}
            set{
                m_bVisible = value;
                gameObject.SetActive(m_bVisible);
            }
        }

        public void F_SetScrollView(UIScrollView sView)
        {
            UIDragScrollView drag = gameObject.GetComponent<UIDragScrollView>();
            drag.scrollView = sView;
        }

        /// <summary>
        /// If the item config lookup returns null, only m_ShopInfo and m_Item change, and the
        /// labels keep whatever they showed before.
        /// </summary>
        public void F_Init(GuildShopNode Info)
        {
            m_ShopInfo = Info;
            m_Item = new CPackItem(m_ShopInfo.v_ShopInfo.modelId);
            // Remaining stock is the limit minus the bought count; for example, a limit of 5 with
            // 2 bought gives a max of 3, shown as 3/5.
            m_Item.V_MaxNum = m_ShopInfo.v_ShopInfo.limit_count - m_ShopInfo.v_ShopInfo.buy_count;
            CItem item = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(m_Item.V_ModelID, 0);
            
            if (item != null)
            {
                m_Icon.F_Refresh(m_Item.V_ModelID);

                int buyAmount = m_ShopInfo.v_ShopInfo.limit_count - m_ShopInfo.v_ShopInfo.buy_count;
                int maxAmount = m_ShopInfo.v_ShopInfo.limit_count;

                string strAmount = string.Empty;
                // A remaining count of zero or less is wrapped in an NGUI colour tag.
                if (buyAmount <= 0)
                {
                    strAmount = string.Format("[ff0000]{0}[-]/{1}", buyAmount.ToString(), maxAmount.ToString());
                }
                else
                { 
                    strAmount = string.Format("{0}/{1}", buyAmount.ToString(), maxAmount.ToString());
                }
                m_Icon.SetNumText(strAmount);

                string color = Util.GetColorStr(item.q_quality_lv);

                // GetColorStr returns a format string, and the item name is placed into it.
                m_ItemName.text = string.Format(color, item.q_name);
 
                // The sold-out text, taken from global config entry 26, appears only when a limit
                // exists and the bought count equals it exactly.
                if (m_ShopInfo.v_ShopInfo.limit_count > 0)
                {
                    if (m_ShopInfo.v_ShopInfo.buy_count == m_ShopInfo.v_ShopInfo.limit_count)
                    {
                        CGlobal cglobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(26);
 
                        m_OutStockTips.text = cglobal.q_string_value;
                    }
                    else
                    {
                        m_OutStockTips.text = string.Empty;
                    }
                }
                else
                {
                    m_OutStockTips.text = string.Empty;
                }

                m_NeedCont.text = string.Empty + m_ShopInfo.v_ShopInfo.contribution;
            }

        } 

        public void F_Buy()
        {
            // This uses the same sold-out rule as F_Init, so a limit of 0 never blocks buying
            // here.
            if (m_ShopInfo != null && m_ShopInfo.v_ShopInfo.limit_count > 0 && m_ShopInfo.v_ShopInfo.buy_count == m_ShopInfo.v_ShopInfo.limit_count)
            {
                UIManager.GetInstance().F_ShowSystemMsgTips(101090);
            }
            else
            {
                UtilTip.F_ShowTip(m_Item, EM_ItemTipType.Shop, m_ShopInfo.v_ShopInfo);                    
            }
        }
    }
}
