/*
 * Builds a ring-replacement preview for an item about to be worn. F_Refresh adds one grid entry
 * for the main ring slot and then one for the second ring slot. A slot that already holds a ring
 * gets a ring entry showing that ring, and an empty slot gets an empty entry. Both kinds of entry
 * carry the source item, while the bag grid position is handed only to ring entries.
 */
using UnityEngine;
using MU;
using Core.Panel;
using MU.Define;
using MU.Property;
using MU.UI;
using MU.Scence.Battle;

//戒指替换预览界面
public class WinRingWearTips : BaseWindow
{
    public UIGrid m_Grid;

    public CEquipItem m_SrcEquipItem;

    public GameObject m_EmptyPrefab;
    public GameObject m_RingPrefab;

    /// <summary>
    /// Bag grid position of the source item, passed only to ring entries.
    /// </summary>
    public int m_SrcGridPos;

    public override EM_WinType F_GetWinType()
    {
        return EM_WinType.WinRingWearTips;
    }

    public override bool F_CheckCanOpen()
    {
        return true;
    }

    public void F_Refresh(CEquipItem vSrcEquipItem, int vGridPos)
    {
        m_SrcEquipItem = vSrcEquipItem;
        m_SrcGridPos = vGridPos;

        // Main ring first, then second, so the two entries are added to the grid in that order.
        if(TryCreatRingItem(EM_EquWearType.MainRing) == false)
        {
            //空物品Tip
            CreateEmptyItem(EM_EquWearType.MainRing);
        }

        if (TryCreatRingItem(EM_EquWearType.SecondRing) == false)
        {
            //空物品Tip
            CreateEmptyItem(EM_EquWearType.SecondRing);
        }
    }

    /// <summary>
    /// Returns false without creating anything when the slot has nothing equipped, so the caller
    /// falls back to an empty entry.
    /// </summary>
    bool TryCreatRingItem(EM_EquWearType vType)
    {
        CEquipItem dEquipItem = BattleMgr.GetInstance().V_UserModel.F_GetEquipItem(vType);
        if (dEquipItem != null)
        {
            GameObject newItem = GameObject.Instantiate(m_RingPrefab);
            newItem.SetActive(true);
            m_Grid.AddChild(newItem.transform);
            newItem.transform.localScale = Vector3.one;

            WinRingWearTips_Ring dItemTips = newItem.GetComponent<WinRingWearTips_Ring>();
            // A prefab lacking the ring component still counts as created and stays unconfigured.
            if (dItemTips != null)
            {
                dItemTips.SetEquipType(vType, dEquipItem, m_SrcEquipItem, m_SrcGridPos);
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Lets the player wear the source item into a slot that has no ring equipped.
    /// </summary>
    void CreateEmptyItem(EM_EquWearType vType)
    {
        GameObject newItem = GameObject.Instantiate(m_EmptyPrefab);
        newItem.SetActive(true);
        m_Grid.AddChild(newItem.transform);
        newItem.transform.localScale = Vector3.one;

        WinRingWearTips_Empty dItemTips = newItem.GetComponent<WinRingWearTips_Empty>();
        if (dItemTips != null)
        {
            dItemTips.SetEquipType(vType, m_SrcEquipItem);
        }

        m_Grid.AddChild(newItem.transform);
    }
}
