using Core.Panel;
using MU.Define;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// The map window: a tab list whose tabs are the local map and the world map. The world map
    /// tab (PanelWorldMap) hands itself over when it is shown; the guide marks its click through
    /// F_GuideClick.
    /// </summary>
    public class WinMapUI : BaseWindow
    {
        [SerializeField]
        private Common.TabPanelGrid m_TabBtnList;

        private PanelWorldMap m_WorldMap;

        public bool V_GuideClick = false;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMapUI;
        }

        public override bool F_CheckCanOpen()
        {
            ShowTopWindowEffect();
            return true;
        }

        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(V_OnEffectFinish, OnEffFinish);
        }

        private void OnEffFinish()
        {
            m_TabBtnList.F_WinAnimIsEnd();
        }

        /// <summary>
        /// 打开左侧指定的页签
        /// </summary>
        public override void F_ShowIndexTab(int pTabIndex)
        {
            base.F_ShowIndexTab(pTabIndex);
            m_TabBtnList.F_SetStartToShowTab(pTabIndex);
        }

        public void F_GuideClick()
        {
            V_GuideClick = true;
        }

        /// <summary>
        /// The world map tab now shown in this window.
        /// </summary>
        public void F_SetWorldMap(PanelWorldMap pWorldMap)
        {
            m_WorldMap = pWorldMap;
        }

        public PanelWorldMap V_WorldMap
        {
            get { return m_WorldMap; }
        }
    }
}
