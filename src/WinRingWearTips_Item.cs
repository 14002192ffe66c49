/*
 * Preview entries: each keeps the item to wear and the target slot, and a click requests wearing
 * it there and closes the preview window. Ring entries also show the ring currently in the slot
 * and open a comparison tip when that ring is clicked.
 */
using UnityEngine;
using Core.Panel;
using MU.Property;
using MU.Define;
using MU.Scence.Battle.Logic;
using MU.Scence.Battle;

//戒指替换预览条目
public class WinRingWearTips_ItemBase : MonoBehaviour
{
    protected CEquipItem m_SrcEquipItem;
    protected EM_EquWearType m_DstEquipType;

    public void SetEquipType(EM_EquWearType vType, CEquipItem vEquipItem)
    {
        m_DstEquipType = vType;
        m_SrcEquipItem = vEquipItem;
        // Called last so subclasses see every field already set.
        OnInit();
    }

    public void OnButtonClicked()
    {
        BattleNetLogic dNetLogic = BattleMgr.GetInstance().V_NetLogic;
        // The slot enum's integer value is sent as the wear position.
        dNetLogic.F_ReqWearEquip(m_SrcEquipItem.V_ID, (int)m_DstEquipType);

        UIManager.GetInstance().F_CloseWin(EM_WinType.WinRingWearTips);
    }

    protected virtual void OnInit()
    { 
    
    }
}

public class WinRingWearTips_Empty : WinRingWearTips_ItemBase
{
}

public class WinRingWearTips_Ring : WinRingWearTips_ItemBase
{
    public MU.UI.Bag.BagEquipItem m_BagEquipItem;

    protected CEquipItem m_DstEquipItem;
    protected int m_GridPos;//被替换的装备所在背包格子位置

    /// <summary>
    /// Sets its own fields before calling the base overload, since that overload triggers OnInit,
    /// which reads the equipped ring.
    /// </summary>
    public void SetEquipType(EM_EquWearType vType, CEquipItem vDstEquipItem, CEquipItem vEquipItem, int vSrcGridPos)
    {
        m_DstEquipItem = vDstEquipItem;
        m_GridPos = vSrcGridPos;
        SetEquipType(vType, vEquipItem);
    }

    protected override void OnInit()
    {
        m_BagEquipItem.F_Refresh(m_DstEquipItem);
    }

    /// <summary>
    /// Subscribes only while enabled, so a disabled entry ignores clicks.
    /// </summary>
    void OnEnable()
    {
        m_BagEquipItem.m_OnClickedCallback += OnBagEquipItemClickedCallback;
    }

    void OnDisable()
    {
        m_BagEquipItem.m_OnClickedCallback -= OnBagEquipItemClickedCallback;
    }

    void OnBagEquipItemClickedCallback()
    {
        MU.UI.UtilTip.F_ShowTip(m_SrcEquipItem, m_DstEquipItem);
    }
}
