/*
 * Shows an item icon with an owned/required count and opens an item tip on click. F_RefreshItem
 * fills the icon through the base refresh, then writes the count label, red when fewer are owned
 * than needed. OnClick chooses the tip by whether the config is equipment and whether a bag item
 * instance is present.
 */
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.UI;
using MU.UI.Base;
using UnityEngine;

/// <summary>
/// 筋骨皮肉物品
/// </summary>
public class ExtendCostItem : ItemIconBase {
    public void F_RefreshItem(int itemId, int mynum, int costnum) {
        F_Refresh(itemId);
        if (mynum < costnum) {
            // Example: 3 owned of 5 needed shows a red 3 followed by /5; 5 of 5 shows plain 5/5.
            m_NumLabel.text = string.Format("[ff0000]{0}[-]/{1}", mynum, costnum);
        } else {
            m_NumLabel.text = string.Format("{0}/{1}", mynum, costnum);
        }
    }

    protected override void OnClick() {
        if (null != m_Cfg) {
            // 装备
            if (UtilItem.F_IsEquip(m_Cfg)) {
                if (null != m_BaseItem) {
                    UtilTip.F_ShowTip(m_BaseItem, EM_ItemTipType.FromBagEquip, false, false);
                }
                else {
                    CEquipItem item = new CEquipItem(m_Cfg);
                    UtilTip.F_ShowTip(item, EM_ItemTipType.EquipShow);
                }
            }
            // 材料类
            else {
                if(null != m_BaseItem) {
                    UtilTip.F_ShowTip(m_BaseItem, EM_ItemTipType.FromBagEquip, false, false);
                }
                else {
                    CPackItem mPackItem = new CPackItem(m_Cfg);
                    UtilTip.F_ShowTip(mPackItem, EM_ItemTipType.WaysForAchieving);
                }
            }

        }
    }
}
