/*
 * Shows one equipment entry in the strengthening list. It binds an item, writes the item's name
 * with the strength level spliced in, and toggles a highlight. On click it reports its ID to the
 * owning PanelEquipStrength, which must first be supplied through F_SetParent or clicks do
 * nothing.
 */
using UnityEngine;
using MU;
using MU.Manager;
using MU.Data.Config;
using MU.Property;
using MU.Bag;
using MU.Data;
using MU.Common;
using MU.UI.Base;

public class EquipMakeItemView : ItemIconBase
{
    [SerializeField]
    private UILabel m_NameLabel;

    [SerializeField]
    private GameObject m_SelectBg;

    private long m_ID = 0;

    private bool m_IsSelect = false;

    private MU.UI.EquipMake.PanelEquipStrength m_Parent;

    private CEquipItem m_Item;

    public CEquipItem V_Item
    {
        get
        {
            return m_Item;            
        }
        set
        {
            m_Item = value;
        }
    }

    /// <summary>
    /// The item must be non-null. The ID is stored first so later clicks have something to report,
    /// then the name is rebuilt from F_GetName with the item's strength level.
    /// </summary>
    public void F_RefreshAll(CEquipItem item)
    {
        m_ID = item.V_ID;
        m_Item = item;
        F_Refresh(item);
        F_RefreshStrengthLv(item.V_StrengLv);
    }

    public void F_RefreshStrengthLv(int lv)
    {
        string name = F_GetName();
        if (string.IsNullOrEmpty(name) == false && lv > 0)
        {
            int index = name.Length;
            if (index > 2)
            {
                // Inserts "+lv" three characters before the end of the name. For example, a
                // 7-character name with lv 5 gets "+5" after its fourth character. Names shorter
                // than 3 characters, or lv 0, are shown unchanged.
                name = name.Insert(index - 3, string.Format("+{0}", lv));
            }
        }

        m_NameLabel.text = name;
    }

    public void F_SetSelect(bool isSelect)
    {
        if (m_IsSelect == isSelect)
        {
            return;
        }

        m_IsSelect = isSelect;
        m_SelectBg.SetActive(isSelect);
    }

    public void F_SetParent(MU.UI.EquipMake.PanelEquipStrength parent)
    {
        m_Parent = parent;
    }

    public bool F_IsFullLv()
    {
        if (m_Item != null)
        {
            return m_Item.V_StrengLv >= m_Item.V_Cfg.q_max_strength;
        }

        return false;
    }

    public void Release()
    {
        V_Item = null;
        DestroyImmediate(gameObject);
	}

	protected override void OnClick()
	{
        // An ID of 0 means no item has been bound yet.
        if (m_ID == 0)
        {
            return;
        }

        if (null != m_Parent)
        {
            m_Parent.F_SetSelectItem(m_ID, false);
        }
	}
}
