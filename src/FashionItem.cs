/*
 * Shows one costume item as an icon. F_InitItem(int) looks the item up by model id and hands it to
 * F_InitItem(CItem). That method refreshes the base icon, writes the owned/required count and
 * toggles the owned marker. A null item only sets the icon sprite name to "null". The owning panel
 * can set V_ShowTip so that a click skips the base click handling.
 */
using MU.Data.Config;
using MU.UI.Base;
using UnityEngine;

public class FashionItem : ItemIconBase
{
    [SerializeField]
    private UISprite m_SpHasGot;

    public bool V_ShowTip;
    
    /// <summary>
    /// Reads the base class's m_Cfg; the count and owned-marker code needs it non-null.
    /// </summary>
    private CItem m_CItem
    {
        get { return m_Cfg; }
    }

    public void F_InitItem(CItem item)
    {
        if (item != null)
        {
            F_Refresh(item);
            F_UpdateNum();
            ShowHasGot();
        }
        else
        {
            m_Icon.spriteName = "null";
        }
    }

    public void F_InitItem(int modelid)
    {
        CItem item = MU.Manager.DBMgr.GetInstance().V_ItemConfigDB.GetItemConfigInfo(modelid);
        F_InitItem(item);
    }

    public void F_UpdateNum()
    {
        if (m_NumLabel && m_CItem != null)
        {
            int curNum = MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_CItem.q_id);
            // Exactly one copy is required, so the label reads e.g. "2/1" in green when the item
            // is owned and "0/1" in red when it is not.
            int requireNum = 1;
            if (curNum >= requireNum)
            {
                m_NumLabel.text = string.Format("[1eff00]{0}/{1}[-]", curNum, requireNum);
            }
            else
            {
                m_NumLabel.text = string.Format("[ff0000]{0}/{1}[-]", curNum, requireNum);
            }
        }
    }

    /// <summary>
    /// Hides the quality frame and the glow behind the icon (a locked costume shows neither).
    /// </summary>
    public void HideQualityMark()
    {
        if (m_QualitySpr != null)
        {
            m_QualitySpr.gameObject.SetActive(false);
        }
        if (m_EffectBgSpr != null)
        {
            m_EffectBgSpr.gameObject.SetActive(false);
        }
    }

    private void ShowHasGot()
    {
        if (m_SpHasGot)
        {
            // The fashion attribute lookup result is used without a check, so the item needs a
            // matching row. The marker is shown when the fashion manager reports that row's id as
            // wearable.
            CFashionAttribute config =  MU.Manager.DBMgr.GetInstance().V_FashionAttributeDB.GetFashionAttributeByItemModel(m_CItem.q_id);
            m_SpHasGot.gameObject.SetActive(MU.Scence.Battle.FashionMgr.GetInstance().Model.IfFashionCanWearByItemid(config.q_id));
        }
    }

    protected override void OnClick()
    {
        if (!V_ShowTip)
        {
            base.OnClick();
        }
    }



}
