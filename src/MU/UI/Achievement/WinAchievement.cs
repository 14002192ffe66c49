/*
 * Hosts the achievement panel as a window of type WinAchievements. It holds the default
 * achievement id that PanelAchievement reads when it starts. Once the panel has been registered
 * through F_SetAchievePanel, later changes to that id are passed straight to it.
 */
using UnityEngine;
using MU.Define;

namespace MU.UI.Achievement
{
    public class WinAchievement : Core.Panel.BaseWindow
    {
        [SerializeField] private Common.TabPanelGrid m_TabBtnList = null;

        private int m_DefaultSelect = -1;
        [HideInInspector]
        public int V_DefaultSelectId
        {
            get
            {
                // A zero or negative value means no id was set, so the window's tab value is used
                // instead; the result is also kept for later reads.
                if( m_DefaultSelect <= 0 )
                    m_DefaultSelect = m_TabValue;
                return m_DefaultSelect;
            }
            set
            {
                m_DefaultSelect = value;
                // Before a panel is registered, the value is only stored and picked up by the
                // panel's Start.
                if (null != m_AchievePanel)
                    m_AchievePanel.F_SetDefaultSelect(m_DefaultSelect);
            }
        }
        
        //面板
        private PanelAchievement m_AchievePanel = null;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinAchievements;
        }

        protected override void Start()
        {
            base.Start();
            // The tab list is told which window owns it, so it can build the tabs for this window
            // type.
            m_TabBtnList.TabListFormWinType = F_GetWinType();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override bool F_CheckCanOpen()
        {
            ShowTopWindowEffect();
            return true;
        }

        //Tab切换时的调用
        public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabBtnList.F_SetStartToShowTab(pTabIndex, -1);
        }

        public void F_SetAchievePanel(PanelAchievement panel)
        {
            m_AchievePanel = panel;
        }
    }
}
