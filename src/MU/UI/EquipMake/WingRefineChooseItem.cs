/*
 * One row in the wing chooser. F_RefreshAll stores the id and fills the icon, count and name from
 * the bag item. A click sends a wear request with the config kind and closes the chooser window.
 */
namespace MU.UI.EquipMake
{
    using Core.Panel;
    using MU;
    using MU.Bag;
    using MU.Common;
    using MU.Define;
    using MU.Property;
    using MU.Scence.Battle;
    using MU.UI;
    using MU.UI.Base;
    using UnityEngine;

    public class WingRefineChooseItem : ItemIconBase
    {
        [SerializeField]
        private UILabel m_Strengthlv;
        [SerializeField]
        private UISprite m_BindIcon;
        [SerializeField]
        private UILabel m_NameLabel;
        /// <summary>
        /// 0 means no item, and a click then does nothing. F_ClearInfo resets it to 0.
        /// </summary>
        private long m_ItemID;

        public WingRefineChooseItem()
        {
        }

        public void F_ClearInfo()
        {
            this.m_ItemID = 0L;
        }

        public void F_RefreshAll(long id)
        {
            this.m_ItemID = id;
            CItemBase item = BagMgr.GetInstance().V_BagModel.F_GetPackItem(id);
            // An id missing from the bag is still stored, but the display is not updated.
            if (item != null)
            {
                base.F_Refresh(item);
                base.F_SetNum((int) item.V_Num);
                this.SetName(base.F_GetName());
            }
        }

        protected override void OnClick()
        {
            // Both an id and a config are needed, because the wear request sends the config's
            // q_kind.
            if ((this.m_ItemID != 0L) && (this.m_Cfg != null))
            {
                BattleMgr.GetInstance().V_NetLogic.F_ReqWearEquip(this.m_ItemID, this.m_Cfg.q_kind);
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinWingRefineChoose);
            }
        }

        private void SetName(string txt)
        {
            if (null != this.m_NameLabel)
            {
                this.m_NameLabel.text = txt;
            }
        }
    }
}
