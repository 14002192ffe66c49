/*
 * Item icon that also writes the item's name into a label after the base refresh.
 */
using MU.Property;
using MU.UI.Base;
using UnityEngine;

public class QuickUseItemIcon : ItemIconBase
{
    [SerializeField]
    private UILabel m_NameLabel;

    public override void F_Refresh(CItemBase pItem)
    {
        base.F_Refresh(pItem);
        m_NameLabel.text = F_GetName();
    }
}
