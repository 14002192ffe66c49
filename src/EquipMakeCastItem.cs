/*
 * Shows one material needed for equipment making, built on CastItemIconBase. F_RefreshEx fills the
 * slot from an item model id, and F_ClearInfos empties it and shows the lock mark again.
 * F_RefreshNumTxt writes the owned and needed counts in colour, and a click opens an
 * acquisition-ways tip.
 */
using UnityEngine;
using MU.Define;
using MU.Property;
using MU.UI.Base;

/// <summary>
/// 装备制作的消耗材料条目
/// </summary>
public class EquipMakeCastItem : CastItemIconBase
{
    //底图
    [SerializeField]
    private GameObject m_LockMark;


    /// <summary>点击事件</summary>
    protected override void OnClick()
    {
        F_ShowTips();
    }

    /// <summary>设置</summary>
    public void F_RefreshEx(int modelId)
    {
        // The lock mark is optional in the prefab, so it is null-checked before use.
        if (null != m_LockMark)
        {
            m_LockMark.SetActive(false);
        }
        base.F_Refresh(modelId);
    }

    /// <summary>清空信息</summary>
    public void F_ClearInfos()
    {
        // With the config cleared, F_ShowTips does nothing until the slot is refreshed again.
        m_BaseItem = null;
        m_Cfg = null;
        m_NumLabel.text = string.Empty;
        if (null != m_LockMark)
        {
            m_LockMark.SetActive(true);
        }
    }

    /// <summary>
    /// 刷新数量文字的显示
    /// </summary>
    public void F_RefreshNumTxt()
    {
        string numTxt = string.Empty;

        // Equal counts count as enough. For example, 3 of 3 prints "3/3" all in white, while 2 of
        // 3 puts the 2 in red.
        if (V_Num < V_NeedNum)
        {
            //数量不足红色显示
            numTxt = string.Format("[f42200]{0}[-]/[fffffe]{1}[-]", V_Num, V_NeedNum);
        }
        else
        {
            //数量足够则白色显示
            numTxt = string.Format("[fffffe]{0}/{1}[-]", V_Num, V_NeedNum);
        }
        m_NumLabel.text = numTxt;
    }

    /// <summary>info</summary>
    public override void F_ShowTips()
    {
        if (m_Cfg != null)
        {
            // The tip takes a pack item, so the config is wrapped in a new CPackItem before it is
            // shown.
            CPackItem cPackitem = new CPackItem(m_Cfg);
            MU.UI.UtilTip.F_ShowTip(cPackitem, EM_ItemTipType.WaysForAchieving);
        }
    }
}
