namespace MU.UI.Bag
{
    using System;
    using MU;
    using MU.Define;
    using MU.Property;
    using MU.Scence.Battle;
    using MU.UI.Base;
    using UnityEngine;

    public class BagEquipItem : ItemIconBase
    {
        [SerializeField]
        private bool isShowButton = true;
        [SerializeField]
        private UISprite m_sp_OverDue;
        private CEquipItem m_EquipItem;

        /// <summary>
        /// Returns the base item's ID only when an item is set and the icon sprite name is not the
        /// literal string "null"; otherwise returns 0.
        /// </summary>
        public long F_GetID()
        {
            if ((this.m_BaseItem != null) && !(this.m_Icon.spriteName == "null"))
            {
                return this.m_BaseItem.V_ID;
            }
            return 0L;
        }

        public void F_Refresh(CEquipItem pItem)
        {
            base.F_Refresh(pItem);
            if (pItem != null)
            {
                this.m_EquipItem = pItem;
                // The overdue marker is optional; when assigned, it shows once the lost time is at
                // or before the server time, e.g. lost time 100 and server time 120 give -20, so
                // it shows.
                if (this.m_sp_OverDue)
                {
                    int num = pItem.V_LostTime - BattleMgr.V_ServerTime;
                    this.m_sp_OverDue.gameObject.SetActive(num <= 0);
                }
            }
            else
            {
                // Clearing the item also hides the marker, so a reused slot shows no stale overdue
                // state.
                this.m_EquipItem = null;
                if (this.m_sp_OverDue)
                {
                    this.m_sp_OverDue.gameObject.SetActive(false);
                }
            }
        }

        protected override void OnClick()
        {
            if (this.m_EquipItem != null)
            {
                // With an item set, showing the tip depends on isShowButton, but the click
                // callback fires either way.
                if (this.isShowButton)
                {
                    UtilTip.F_ShowTip(this.m_EquipItem, new object[] { 
                        EM_ItemTipType.FromBagEquip, true, true, BattleMgr.GetInstance().V_UserModel.V_Job, BattleMgr.GetInstance().V_UserModel.V_Level
                     });
                }
                if (this.m_OnClickedCallback != null)
                {
                    this.m_OnClickedCallback();
                }
            }
        }

        public event Action m_OnClickedCallback;
    }
}
