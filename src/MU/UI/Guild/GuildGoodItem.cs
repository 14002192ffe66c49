/*
 * Icon cell for an ItemInfo entry. F_Init shows it with the item's count and an icon from its
 * model id, or hides it when given null.
 */
namespace MU.UI.Guild
{
    using MU.Data.Net;
    using MU.UI;
    using MU.UI.Base;

    public class GuildGoodItem : ItemIconBase
    {
        private ItemInfo m_ItemInfo;

        private void Clear()
        {
        }

        /// <summary>
        /// The count is cast to int for the count label; the icon is looked up by itemModelId
        /// rather than by the item object.
        /// </summary>
        public void F_Init(ItemInfo Info)
        {
            this.m_ItemInfo = Info;
            if (this.m_ItemInfo == null)
            {
                base.gameObject.SetActive(false);
            }
            else
            {
                base.gameObject.SetActive(true);
                base.F_SetNum((int) this.m_ItemInfo.num);
                base.F_Refresh(this.m_ItemInfo.itemModelId);
            }
        }

        public void F_SetVisible(bool bVisible)
        {
            base.gameObject.SetActive(bVisible);
        }

        /// <summary>
        /// Replaces the count label text set by F_Init with the caller's own text.
        /// </summary>
        public void SetNumText(string Tex)
        {
            base.m_NumLabel.text = Tex;
        }

        private ItemInfo V_ItemInfo
        {
            get
            {
                return this.m_ItemInfo;
            }
        }
    }
}
