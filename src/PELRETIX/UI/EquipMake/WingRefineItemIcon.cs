/*
 * Item icon for the wing refine screen; it refreshes both the item and its equipment display in
 * one call.
 */
using UnityEngine;
using MU.UI.Base;

namespace MU.UI.EquipMake
{
    public class WingRefineItemIcon:ItemIconBase
    {
        public WingRefineItemIcon()
        {

        }
        public void F_RefreshAll(Property.CEquipItem item)
        {
            F_Refresh(item);
            F_RefreshEquip();
        }

        /// <summary>
        /// Shows a view-only tip for the wing currently equipped, not for this icon's own item, and
        /// does nothing if no wing is equipped.
        /// </summary>
        protected override void OnClick()
        {
            var wingEquip = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetEquipItem(Define.EM_EquWearType.Wing);
            if (wingEquip != null)
            {
                Define.EM_ItemTipType itemTipType = Define.EM_ItemTipType.ItemOnlyShow;
                UtilTip.F_ShowTip(wingEquip, itemTipType);
            }
        }
    }
}
