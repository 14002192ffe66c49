// 法印 ITEM

using Core.MVC;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.TalismanUI
{
/// <summary>
/// One equipped-talisman slot. PanelTalisman assigns its index, and it redraws itself from the
/// model on TalismanSlotUpdate events. The display is one of three states: locked, empty, or filled
/// with icon and effects.
/// </summary>
public class TalismanSlotItem : View
{
    [SerializeField]
    private ItemIconBase m_Icon;

    /// <summary>
    /// 点击按钮事件
    /// </summary>
    [SerializeField]
    private UIButton m_ClickBtn = null;

    /// <summary>
    /// 锁的标识
    /// </summary>
    [SerializeField]
    private GameObject m_LockObj = null;
    /// <summary>
    /// 装备放入后（削弱）的持续特效
    /// </summary>
    [SerializeField]
    private GameObject m_EquipedHoldEff = null;
    /// <summary>
    /// 装备放入时的闪光特效
    /// </summary>
    [SerializeField]
    private GameObject m_EquipedFlashEff = null;


    /// <summary>
    /// It stays -1 until F_InitSlot runs, and SlotUpdate ignores every event until then.
    /// </summary>
    private int mSlot = -1;  // 第几个法印


    protected override void Awake()
    {
        base.Awake();

        Init(TalismanMgr.GetInstance().V_Model);

        BindModel(EM_TalismanEvent.TalismanSlotUpdate, SlotUpdate);

        EventDelegate.Add(m_ClickBtn.onClick, ClickIcon);

        // The flash starts hidden. It plays only when SlotUpdate restarts it for a filled slot.
        m_EquipedFlashEff.SetActive(false);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    void OnDisable()
    {
        m_EquipedFlashEff.SetActive(false);
    }

    public void F_InitSlot(int slot)
    {
        mSlot = slot;
        // Passing two arguments suppresses the flash, so the first draw of an already filled slot
        // does not flash.
        SlotUpdate(mSlot, 0);
    }
    /// <summary>
    /// 刷新法印插槽
    /// </summary>
    private void SlotUpdate(params object[] args)
    {
        if (mSlot == -1)
            return;

        // The first argument is the slot index to redraw. -1 means every slot.
        int updateSlot = (int)args[0];

        bool isFlashEff = false;
        // Any second argument skips the flash. Single-argument events on a filled slot replay it.
        if (args.Length > 1)//意味着来自拥有自行渲染数据的调用源
            isFlashEff = true;

        if (updateSlot == -1 || updateSlot == mSlot)
        {
            var talismanSlot = TalismanMgr.GetInstance().V_Model.V_TalismanSlot;
            if (mSlot < 0 || mSlot >= talismanSlot.Count)
                return;

            TalismanHole hole = talismanSlot[mSlot];
            // This local is true when the hole is not open, and that case shows the lock.
            bool available = !hole.available;       // 是不是还未开放
            bool isEmpty = hole.talisman.id <= 0;   // 装备栏是不是空的


            if (available)
            {
                m_LockObj.SetActive(true);
                m_Icon.gameObject.SetActive(false);
                m_EquipedHoldEff.SetActive(false);
            }
            else if (isEmpty)
            {
                m_LockObj.SetActive(false);
                m_Icon.gameObject.SetActive(false);
                m_EquipedHoldEff.SetActive(false);
            }
            else
            {
                m_LockObj.SetActive(false);
                m_Icon.gameObject.SetActive(true);
                m_EquipedHoldEff.SetActive(true);

                if (!isFlashEff)
                {
                    m_EquipedFlashEff.SetActive(false);
                    // Switching the flash off and then on restarts it even if it is already
                    // active.
                    m_EquipedFlashEff.SetActive(true);
                }

                int itemId = hole.talisman.itemId;
                CTalisman citem = DBMgr.GetInstance().V_TalismanDB.F_GetTalisman(itemId);
                if (citem != null)
                {
                    m_Icon.F_Refresh(itemId);
                }
            }
        }
    }
    /// <summary>
    /// 显示已装备的法宝的tips
    /// </summary>
    private void ClickIcon()
    {
        if (mSlot >= 0)
        {
            TalismanHole hole = TalismanMgr.GetInstance().V_Model.F_GetOneSlotInfo(mSlot);
            if (hole != null && !hole.available)
            {
                // Locked slots show a system message whose id is offset by slot index. For
                // example, slot 2 gives 70013.
                int SysMsgId = 70011 + mSlot;
                UIManager.GetInstance().F_ShowSystemMsgTips(SysMsgId);
                return;
            }
            // Only open holes holding a talisman open the tip, in slot mode with -1.
            if (hole != null && hole.available && hole.talisman.id > 0)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinTalismanTip, true, (view) =>
                {
                    WinTalismanTip tip = view as WinTalismanTip;
                    if (tip != null)
                    {
                        tip.F_Refreh(hole.talisman, EM_TalismanTipType.InSlot, -1);
                    }
                }, true, false, false);
            }
        }
    }
}
}
