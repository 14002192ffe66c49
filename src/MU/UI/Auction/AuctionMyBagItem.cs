/*
 * Runs one cell in the auction bag list: it shows an item icon and count, a step label for items
 * of type 71, and a grey icon for items that cannot be listed. Clicking a suit item or an artifact
 * opens its tip with the PutAway option. Clicking any other item shows a system message instead:
 * 131015 when the item is bound, 131016 otherwise. F_Refresh has to run before a click, because
 * OnClick reads the item it stored.
 */
using UnityEngine;
using MU.Data.Config;
using MU.Property;
using MU.UI.Base;
using MU.Define;
using MU.Common;
using Core.Panel;
using MU.Manager;

namespace MU.UI.Auction
{
    public class AuctionMyBagItem:BaseMonoBehaviour
    {
        [SerializeField]
        ItemIconBase m_baseItem;
        [SerializeField]
        UILabel m_strLvL;
        public long V_PackId
        {
            get
            {
                return m_PackId;
            }
            set
            {
                m_PackId = value;
            }
        }
        private long m_PackId;
        private CItemBase m_BaseItem;

        /// <summary>
        /// Stores the item for OnClick; a null item leaves the cell unchanged. The step label key
        /// is "Artifact_Peiyang_JieShu" with q_equip_steplv appended, so step 3 looks up
        /// "Artifact_Peiyang_JieShu3".
        /// </summary>
        public void F_Refresh(CItemBase pItem)
        {
            m_BaseItem = pItem;
            if (m_BaseItem != null)
            {
                if (m_BaseItem.V_Cfg.q_type == 71 && m_strLvL != null)
                {
                    m_strLvL.text = Localization.Get("Artifact_Peiyang_JieShu" + m_BaseItem.V_Cfg.q_equip_steplv);
                }
                else if (m_strLvL != null)
                {
                    m_strLvL.text = string.Empty;
                }
                m_baseItem.F_Refresh(pItem);
                m_baseItem.F_SetNum((int)m_BaseItem.V_Num);
                // The icon is greyed by the same test that OnClick uses to refuse listing: neither
                // a suit item nor an artifact.
                if (!UtilItem.F_IsSuitItem(pItem) && pItem.V_ItemType != EM_ItemType.Artifact)
                {
                    m_baseItem.F_SetIconGray();
                }
                else
                {
                    m_baseItem.F_SetIconWhite();
                }
            }
        }

        /// <summary>
        /// This is an exact type comparison, so a subclass of CEquipItem is not treated as
        /// equipment here.
        /// </summary>
        private bool isEquipItemType()
        {
            if (m_BaseItem.GetType() == typeof(CEquipItem))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Equipment reads V_IsBind from CEquipItem and every other item from CPackItem. In both
        /// cases a value of 1 counts as bound.
        /// </summary>
        private bool IsBind()
        {
            if (isEquipItemType())
            {
                CEquipItem m_Equip = m_BaseItem as CEquipItem;
                if (m_Equip.V_IsBind == 1)
                {
                    return true;
                }
            }
            else
            {
                CPackItem m_Pack = m_BaseItem as CPackItem;
                if (m_Pack.V_IsBind == 1)
                {
                    return true;
                }
            }
            return false;
        }

        void OnClick()
        {
            // Listable items skip this block and go straight to the PutAway tip below.
            if (!UtilItem.F_IsSuitItem(m_BaseItem) && m_BaseItem.V_ItemType != EM_ItemType.Artifact)
            {
                if (IsBind())
                {//不能出售的物品
                    CSystemmessage cfg_temp = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(131015);
                    if (cfg_temp != null)
                    {
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { cfg_temp.q_system_message }, false, true);
                    }
                    return;
                }
                else
                {//不可上架
                    CSystemmessage cfg_temp = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(131016);
                    if (cfg_temp != null)
                    {
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { cfg_temp.q_system_message }, false, true);
                    }
                    return;
                }
            }
            UtilTip.F_ShowTip(m_BaseItem, new object[] { EM_ItemTipType.PutAway });
        }
    }
}
