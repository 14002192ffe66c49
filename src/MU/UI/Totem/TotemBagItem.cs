/*
 * Displays a totem or other bag item as an icon that works in one of two modes chosen by
 * F_SetData. In the strength view a click toggles a selection mark: the open WinTotem is first
 * asked whether selection is allowed, then the add or remove handler is called with the item's
 * V_ID. Otherwise a click opens the item tip. F_ForceSelectOrUnSelect and F_SetHightLight set the
 * mark and highlight without calling the handlers, and the effect object is hidden on each enable
 * and shown a second later.
 */
using UnityEngine;
using MU.Scence.Battle;
using Core.Panel;
using MU.Common;
using Core.MVC;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Data.Config;
using MU.UI.Base;
using MU.Bag;
using MU.Tool;
namespace MU.UI.Totem
{
    public class TotemBagItem : ItemIconBase
    {
        [SerializeField]
        private GameObject m_SelectMark = null;
        [SerializeField]
        private UILabel m_StrengthLv = null;
        [SerializeField]
        private GameObject m_Eff = null;
        [SerializeField]
        private GameObject m_HightLight = null;
        private CItemBase m_TotemItem = null;

        private bool m_IsStrengthView = false;

        /// <summary>
        /// Handlers receive the item's V_ID; the add handler returns false to refuse a selection,
        /// and the mark then stays off.
        /// </summary>
        public delegate bool Handle(long i);
        private Handle m_AddHander = null;
        private Handle m_RemoveHander = null;

private void OnEnable()
        {
            if (m_Eff != null)
            {
                m_Eff.SetActive(false);
                // Invoke finds the method by name, so renaming DelayPlayEff would stop the effect
                // from reappearing.
                Invoke("DelayPlayEff", 1);
            }
        }

private void DelayPlayEff()
        {
            if (m_Eff != null)
            {
                m_Eff.SetActive(true);
            }
        }
                


        /// <summary>
        /// 强化界面用的item
        /// </summary>
        public void F_SetData(CItemBase cItem, bool bIsStrengthView = false, Handle aAddHand = null, Handle aRemoveHand = null)
        {
			// This tests the mode stored by the previous call, since the new mode is only stored
			// further down.
			if (m_IsStrengthView)
            {
                m_up = null;
                m_down = null;
            }
			
            base.F_Refresh(cItem);          
            // For a null item, base.F_Refresh still runs, but the stored item, mode and handlers
            // keep their old values.
            if (cItem != null)
            {
                m_TotemItem = cItem;
                m_IsStrengthView = bIsStrengthView;
                m_AddHander = aAddHand;
                m_RemoveHander = aRemoveHand;

                if (m_StrengthLv != null)
                {
                    if (cItem.V_ItemType == EM_ItemType.Totem)
                    {
                        CEquipItem _c = cItem as CEquipItem;
                        // Only totems show a strength suffix; for example, V_StrengLv 3 gives "+3"
                        // and 0 gives an empty label. The cast assumes every Totem-type item is a
                        // CEquipItem.
                        m_StrengthLv.text = _c.V_StrengLv > 0 ? "+" + _c.V_StrengLv.ToString() : string.Empty;
                    }
					else
                    {
                        m_StrengthLv.text = string.Empty;
                    }
                }

                if (m_SelectMark != null)
                {
                    m_SelectMark.SetActive(false);
                }

                if (m_HightLight != null)
                {
                    m_HightLight.SetActive(false);
                }
            }
        }
		
        /// <summary>
        /// 强制设置成选择状态.
        /// 这个是方便处理选含有重复图腾时，打钩时对全部图标打钩，而强化按钮只需要处理一个图标的点击
        /// </summary>
        public void F_ForceSelectOrUnSelect(bool bSelect)
        {
            // Does nothing outside the strength view or before an item is set, and never calls the
            // handlers, so the owner's selection list is not touched here.
            if (m_TotemItem != null && m_IsStrengthView)
            {
                if (bSelect)
                {
                    if (!m_SelectMark.activeSelf)
                    {
                        m_SelectMark.SetActive(true);
                    }
                }
                else
                {
                    if (m_SelectMark.activeSelf)
                    {
                        m_SelectMark.SetActive(false);
                    }                    
                }
            }
        }

        public void F_SetHightLight(bool bHighLight)
        {
            if (m_TotemItem != null)
            {
                if (bHighLight)
                {
                    if (!m_HightLight.activeSelf)
                    {
                        m_HightLight.SetActive(true);
                    }
                }
                else
                {
                    if (m_HightLight.activeSelf)
                    {
                        m_HightLight.SetActive(false);
                    }
                }
            }
        }

        protected override void OnClick()
        {
            if (m_TotemItem != null)
            {               
                if (m_IsStrengthView)
                {
                    BaseWindow totemWin = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinTotem);
                    if (totemWin != null)
                    {
                        WinTotem _win = totemWin as WinTotem;
                        if (_win != null)
                        {
                            // If the WinTotem window is not open, the check is skipped and the
                            // click proceeds. If it is open without a registered strength panel,
                            // F_CanSelectdStrengthEquip returns false and the click is dropped.
                            if (!_win.F_CanSelectdStrengthEquip())
                            {
                                return;
                            }
                        }
                    }

                    if (m_SelectMark.activeSelf)
                    {                       
                        // The mark is cleared before the remove handler runs, and the handler's
                        // return value is ignored.
                        m_SelectMark.SetActive(false);
                        m_RemoveHander(m_TotemItem.V_ID);
                    }
                    else
                    {
                        // 添加失败,主要是超出最大强化次数限制
                        if (!m_AddHander(m_TotemItem.V_ID))
                        {
                            // On refusal the mark stays off, and system message 207005 is shown if
                            // it exists in config.
                            CSystemmessage _cfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(207005);
                            if (_cfg != null)
                            {
                                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { _cfg.q_system_message });
                            }
                        }
                        else
                        {
                            m_SelectMark.SetActive(true);
                        }                        
                    }                    
                }
                else
                {
                    UtilTip.F_ShowTip(m_TotemItem, new object[] { EM_ItemTipType.Totem });
                }
            }
        }
    }
}
