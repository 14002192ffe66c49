/*
 * Item icon used for shield dust decomposition: it shows how many of its model the bag holds, in
 * red when there are none. It keeps that count current through item-change events and reports
 * whether any are held and how much experience the whole stack gives.
 */
using MU.Data.Config;
using MU.Bag;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.UI.Base;
namespace MU.UI
{
  public class ShieldDustDecomposeItem : ItemIconBase
  {
    private int m_Num;
    protected override void Start()
    {
      base.Start();
      EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), OnItemChange);
      RefreshNum();
    }
    protected override void OnDestroy()
    {
      EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), OnItemChange);
      base.OnDestroy();
    }
    protected virtual void RefreshNum()
    {
      // The cached count also drives F_IsNumEnpugh and F_GetExp.
      m_Num = BagMgr.GetInstance().V_BagModel.F_GetItemCount(V_ModelId);
      string _NumStr = m_Num > 0 ? m_Num.ToString() : "[ff0000]0[-]";
      m_NumLabel.text = _NumStr;
    }
    public bool F_IsNumEnpugh()
    {
      return m_Num > 0;
    }
    public int F_GetExp()
    {
      if (null != m_Cfg && !string.IsNullOrEmpty(m_Cfg.q_value))
      {
        // With 5 items and a q_value of "20", this gives 100; a non-numeric q_value makes
        // int.Parse throw.
        return m_Num * int.Parse(m_Cfg.q_value);
      }
      return 0;
    }
    private void OnItemChange(params object[] args)
    {
      // An inactive icon ignores the change and keeps its last count.
      if (!gameObject.activeSelf)
      {
        return;
      }
      // args[2] is read as the model id of the changed item, and events with fewer arguments are
      // skipped.
      if (args.Length > 2)
      {
        int _modelId = (int)args[2];
        if (_modelId == V_ModelId)
        {
          RefreshNum();
        }
      }
    }
    public override void F_ShowTips()
    {
      if (null != m_Cfg)
      {
        CPackItem _PackItem = new CPackItem(m_Cfg);
        UtilTip.F_ShowTip(_PackItem, EM_ItemTipType.WaysForAchieving);
      }
    }
  }
}
