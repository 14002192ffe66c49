/*
 * Icon cell for an equipment item offered for guild donation. F_Init stores the item and its score
 * and shows or hides the cell; a click opens a donation tip carrying that score.
 */
namespace MU.UI.Guild
{
    using MU.Define;
    using MU.Property;
    using MU.UI;
    using MU.UI.Base;

    public class GuildDonateItem : ItemIconBase
    {
        private long m_Id;
        private CEquipItem m_Info;
        private int m_iScore;

        private void Clear()
        {
        }

        /// <summary>
        /// A null item hides the cell and sets V_Id to 0. Otherwise the cell is shown, and the
        /// count label and icon are filled from the item.
        /// </summary>
        public void F_Init(CEquipItem Info, int iScore)
        {
            this.m_Info = Info;
            this.m_iScore = iScore;
            this.m_Id = (Info != null) ? Info.V_ID : 0L;
            if (Info == null)
            {
                base.gameObject.SetActive(false);
            }
            else
            {
                base.gameObject.SetActive(true);
                base.F_SetNum((int) Info.V_Num);
                base.F_Refresh(Info);
            }
        }

        public void F_SetVisible(bool bVisible)
        {
            base.gameObject.SetActive(bVisible);
        }

        /// <summary>
        /// The tip receives the Donate tip type and the score stored by F_Init.
        /// </summary>
        protected override void OnClick()
        {
            UtilTip.F_ShowTip(this.m_Info, new object[] { EM_ItemTipType.Donate, this.m_iScore });
        }

        public long V_Id
        {
            get
            {
                return this.m_Id;
            }
        }
    }
}
