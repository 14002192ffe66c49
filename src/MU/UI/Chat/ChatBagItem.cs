/*
 * Shows one bag or equipped item as a clickable icon for inserting into chat. F_InitItem keeps the
 * item object and callback, fills the icon and count from the item, and toggles the worn marker; a
 * click hands that same object back through the callback.
 */
using UnityEngine;

namespace MU.UI.Chat
{
    public class ChatBagItem : MU.UI.Base.ItemIconBase
    {
        [SerializeField]
        private UISprite m_DressIcon;

        private object m_Item;
        ChatBagPanel.ClickChatBagItemCallBack m_ClickCallBack;

        protected override void OnClick()
        {
            if (m_ClickCallBack != null)
            {
                m_ClickCallBack(m_Item);
            }
        }

        public void F_SetScrollView(UIScrollView sView)
        {
            UIDragScrollView hDrag = this.gameObject.GetComponent<UIDragScrollView>();
            hDrag.scrollView = sView;
        }

        public void F_InitItem(InsertBagItem pItem, ChatBagPanel.ClickChatBagItemCallBack cb)
        {
            m_Item = pItem.v_Item;
            m_ClickCallBack = cb;
            // The stored object must be a CItemBase, or this cast throws.
            MU.Property.CItemBase pData = (MU.Property.CItemBase)m_Item;
            F_Refresh(pData);
            F_SetNum((int)pData.V_Num);
            if(pItem.v_bWear)
            {
                m_DressIcon.gameObject.SetActive(true);
            }
            else
            {
                m_DressIcon.gameObject.SetActive(false);
            }
        }

    }
}
