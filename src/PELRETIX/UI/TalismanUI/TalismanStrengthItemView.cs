/*
 * One row in the strengthening list of WinTalismanStrength. F_RefreshData stores the slot id and
 * talisman, fills the icon and a quality-coloured name from configs, shows the slot's strength
 * level, and can select itself. Selecting reports the slot id to the parent set by F_SetParent.
 * TalismanSlotUpdate events refresh the level text whenever they match this slot or carry -1.
 */
using UnityEngine;
using MU.Manager;
using MU.Common;
using MU.Scence.Battle;
using MU.Define;
using MU.UI.Base;
using Core.MVC;
using MU.Data.Net;

namespace MU.UI.TalismanUI
{
public class TalismanStrengthItemView : ItemIconBase
{
    #region UI_Field
    [SerializeField]
    private UILabel m_NameLabel;
    [SerializeField]
    private UILabel m_Lv;
    [SerializeField]
    private UIToggle m_Toggle;
    #endregion

    #region CtrlField
    WinTalismanStrength m_Parent = null;
    MU.Data.Net.Talisman m_ItemInfo = null;
    MU.Data.Config.CTalisman m_ItemConfigInfo = null;
    int m_ID = -1;
    #endregion

    #region Public_Functions
    protected override void Start()
    {
        base.Start();
        Init(TalismanMgr.GetInstance().V_Model);
        // The binding is made in Start, so level events only reach this row after Start has run.
        BindModel(EM_TalismanEvent.TalismanSlotUpdate, F_RefreshStrenghtLv);

    }
    public void F_RefreshData(int iId, MU.Data.Net.Talisman cItem, bool select = false)
    {
        // A null talisman leaves the row unchanged. A talisman with no config stops after storing
        // the id and talisman.
        if (cItem == null)
            return;
        m_ID = iId;
        m_ItemInfo = cItem;

        m_ItemConfigInfo = DBMgr.GetInstance().V_TalismanDB.F_GetTalisman(cItem.itemId);
        if (m_ItemConfigInfo == null)
            return;
        MU.Data.Config.CItem itemConfig = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(m_ItemConfigInfo.q_id, 0);

        base.F_Refresh(itemConfig);

        F_RefreshEquip(true);

        string colorStr = Util.GetColorStr(m_ItemConfigInfo.q_quality);
        // The item config's name is preferred, falling back to the talisman config's name when the
        // item config is missing.
        string itemName = itemConfig != null ? itemConfig.q_name : m_ItemConfigInfo.q_name;
        string name = string.Format(colorStr, itemName);
        // Removes the colour-closing markup from the formatted name.
        name = name.Replace("[-]", string.Empty);
        m_NameLabel.text = name;

        F_RefreshStrenghtLv(m_ID);

        if (select)
        {
            F_SelectItem(true);
        }
        else
            m_Toggle.value = false;
    }

    public void F_RefreshStrenghtLv(params object[] param)
    {
        // The first argument is a slot index, with -1 meaning all slots. The level is read from
        // the model by this row's id, not from the talisman.
        var lv = (int)param[0];
        if (lv == -1 || m_ID == lv)
        {
            if (m_ID > -1)
            {
                int iLv = TalismanMgr.GetInstance().V_Model.F_GetSlotStrengthLv(m_ID);
                m_Lv.text = "Lv." + iLv;
            }
        }
    }

    public void F_SetParent(WinTalismanStrength parent)
    {
        m_Parent = parent;
    }

    /// <summary>
    /// Clicks do nothing here. Selection goes through F_SelectItem.
    /// </summary>
    protected override void OnClick()
    {

    }

    public void F_SelectItem(bool bSelect)
    {
        // Needs a valid id and the parent set by F_SetParent. Passing false does not clear the
        // toggle.
        if (bSelect && m_ID >= 0 && (m_Parent != null))
        {
            m_Parent.F_SelectOneSlot(m_ID);
            m_Toggle.value = true;
        }
    }
    #endregion
}
}
