/*
 * Main totem window with tabbed panels. The totem and strength panels register themselves through
 * F_SetTotemPanel and F_SetStrengthPanel, and only the first registration of each is kept. Other
 * views use this window to ask whether strength equipment may be selected and to jump to the
 * strength tab for a given item. The static F_IsTotemStrengthPanelActive checks whether that panel
 * is visible.
 */
using UnityEngine;
using MU.Scence.Battle;
using MU.UI.Common;
using Core.Panel;
using MU.Common;
using Core.MVC;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Data.Config;
using MU.UI.Base;
using MU.Tool;
namespace MU.UI.Totem
{
    public class WinTotem : BaseWindow
    {
        [SerializeField]
        TabPanelGrid m_TabBtnList = null;

        PanelTotemStrength m_TotemStrengthPanel = null;
        PanelTotem m_TotemPanel = null;

        protected override void Start()
        {
            base.Start();
            // Tells the tab list when the window's opening effect has finished.
            EventDelegate.Add(V_OnEffectFinish, m_TabBtnList.F_WinAnimIsEnd);
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTotem;
        }

        public override bool F_CheckCanOpen()
        {
            ShowTopWindowEffect();
            return true;
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabBtnList.F_SetStartToShowTab(pTabIndex);
        }

        public void F_SetStrengthPanel(PanelTotemStrength panel)
        {
            if (m_TotemStrengthPanel == null)
            {
                m_TotemStrengthPanel = panel;
            }
        }

        public void F_SetTotemPanel(PanelTotem panel)
        {
            if (m_TotemPanel == null)
            {
                m_TotemPanel = panel;
            }
        }

        public bool F_CanSelectdStrengthEquip()
        {
            if (m_TotemStrengthPanel != null)
            {
                return m_TotemStrengthPanel.F_CanSelectedEquip();
            }
            // Without a registered strength panel, selection is refused.
            return false;
        }

        public void F_OpenStrengthTab(long lId)
        {
            // The item id is stored in the model first. Then the equipment window is closed if it
            // is open, and F_LastTab moves to the last tab.
            TotemMgr.GetInstance().V_Model.V_WantOpenStrengthItemId = lId;
            BaseWindow totemEquipWindow = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinTotemEquipView);
            if (totemEquipWindow != null)
            {
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinTotemEquipView);
            }
            m_TabBtnList.F_LastTab();
        }

        public static bool F_IsTotemStrengthPanelActive()
        {
            BaseWindow totemWin = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinTotem);
            if (totemWin != null)
            {
                WinTotem win = totemWin as WinTotem;
                // activeSelf checks only the panel's own flag, not whether its parents are active.
                if (win.m_TotemStrengthPanel != null && win.m_TotemStrengthPanel.gameObject.activeSelf)
                    return true;
            }
            return false;
        }
    }
}
