/*
 * Displays one guild store entry: its item icon, item name, donor name, required score and a
 * selection background. F_Init builds an item object from the entry and fills the labels. A click
 * toggles the entry's selection in manager mode and otherwise opens an exchange tip for the item.
 */
using UnityEngine;
using MU.Base.Guild;
using MU.Base;
using MU.Property;
using Define = MU.Define;
using MU.Guild;
using MU.Scence.Battle;

namespace MU.UI.Guild
{
    public class GuildStoreItem : BaseMonoBehaviour
    {
        [SerializeField] private GuildGoodItem m_Icon;
        [SerializeField] private UILabel m_ItemName;
        [SerializeField] private UILabel m_DonateName;
        [SerializeField] private UILabel m_NeedScore;
        [SerializeField] private GameObject m_SelBack;

        private CItemBase m_Item;
        private bool m_bVisible = false;
        private StoreInfo m_StoreInfo;

        public bool V_bVisible
        {
            get { return m_bVisible; }
            set
            {
                m_bVisible = value;
                this.gameObject.SetActive(m_bVisible);
            }
        }

        /// <summary>
        /// Points this row's UIDragScrollView at the given scroll view so dragging the row scrolls
        /// the list. The component must exist on the same object.
        /// </summary>
        public void F_SetScrollView(UIScrollView sView)
        {
            UIDragScrollView DragScollView = this.gameObject.GetComponent<UIDragScrollView>();
            DragScollView.scrollView = sView;
        }

        public void F_Init(StoreInfo Info)
        {
            m_StoreInfo = Info;
            // Types 1 and 20 are wrapped as equipment items; every other type becomes a pack item.
            if (Info.v_type == 1
                || Info.v_type == 20)
            {
                m_Item = new CEquipItem(Info.v_Item);
            }
            else
            {
                m_Item = new CPackItem(Info.v_Item);
            }
            // A count of 1 or less shows no number.
            if (m_Item.V_Num > 1)
            {
                m_Icon.SetNumText("" + m_Item.V_Num);
            }
            else
            {
                m_Icon.SetNumText("");
            }
            m_Icon.F_Refresh(Info.v_Item);
            m_ItemName.text = m_Icon.F_GetName();
            m_DonateName.text = Info.v_DonateName;
            m_NeedScore.text = "" + Info.v_NeedScore;

            // The background reflects the stored selection only for selectable entries.
            if (Info.v_bCanSel)
            {
                m_SelBack.SetActive(Info.v_bSel);
            }
            else
            {
                m_SelBack.SetActive(false);
            }
        }

        /// <summary>
        /// Changes the background only; the entry's v_bSel is left as it is.
        /// </summary>
        public void F_Sel(bool bSel)
        {
            m_SelBack.SetActive(bSel);
        }

        public void F_Click()
        {
            if (WinGuildStoreView.V_bManager)
            {
                if (m_StoreInfo != null && m_StoreInfo.v_bCanSel)
                {
                    // Toggles both the background and v_bSel on the StoreInfo object, so any
                    // holder of the same entry sees the new selection.
                    if (m_SelBack.activeSelf)
                    {
                        m_SelBack.SetActive(false);
                        m_StoreInfo.v_bSel = false;
                    }
                    else
                    {
                        m_SelBack.SetActive(true);
                        m_StoreInfo.v_bSel = true;
                    }
                }
                return;
            }
            else
            { 
                UtilTip.F_ShowTip(m_Item, Define.EM_ItemTipType.Exchange, m_StoreInfo.v_NeedScore);
               
            }
        }
    }
}
