/*
 * Role window whose tab grid is given this window's type at Start and shows whichever tab the
 * caller asks for. It also forwards shield level-up notifications to a shield panel, which must
 * first be registered through F_SetShieldPanel.
 */
using UnityEngine;
using Core.Panel;
using MU.UI.Common;
using MU.Define;

namespace MU.UI.RoleInfo
{
    // 角色窗口=>主角/盾灵
    public class WinRoleInfo : BaseWindow
    {
        [SerializeField]
        private TabPanelGrid m_TabBtnList = null;

        private PanelShield m_ShielPanel = null;
        
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinRole;
        }

        override protected void Start()
        {
            base.Start();
            // The tab grid is told which window owns it before it is used. The grid's handler is
            // added to V_OnEffectFinish, so it is called when the window's open effect ends.
            m_TabBtnList.TabListFormWinType = F_GetWinType();
            V_Isloaded = false;
            EventDelegate.Add(V_OnEffectFinish, m_TabBtnList.F_WinAnimIsEnd);
        }

        override protected void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void F_OnCloseToDo()
        {
            //..引导
            Scence.Battle.GuideMgr.GetInstance().F_HideUIGuide(Define.EM_GuideType.CloseAddPoint, true);

            base.F_OnCloseToDo();
        }

        public override bool F_CheckCanOpen()
        {
            ShowTopWindowEffect();
            return true;
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabBtnList.F_SetStartToShowTab(pTabIndex, -1);
        }

        public void F_SetShieldPanel(PanelShield panel)
        {
            m_ShielPanel = panel;
        }

        public void F_OnUpLvShield(int oldlv,int lv,  int oldval, int val)
        {
            // Until a panel is registered, level-up notifications are silently dropped.
            if (null != m_ShielPanel)
            {
                m_ShielPanel.F_OnUpLvShield(oldlv, lv, oldval, val); 
            }
        }
    }
}
