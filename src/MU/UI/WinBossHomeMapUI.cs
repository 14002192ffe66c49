/*
 * Window that hands boss home map requests to a PanelBossHomeMap. A map id or light-transfer id
 * asked for before the panel exists is kept in a field and applied when V_PanelMap is assigned.
 * Teammate positions and boss info are passed on only while a panel is set.
 */
using MU.Data.Net;
using Core.Timer;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI
{
    class WinBossHomeMapUI : Core.Panel.BaseWindow
    {
        [SerializeField]
        private Common.TabPanelGrid m_TabBtnList;
        PanelBossHomeMap m_panelMap;
        /// <summary>
        /// Assigning the panel applies any pending map id and light-transfer id.
        /// </summary>
        public PanelBossHomeMap V_PanelMap
        {
            get { return m_panelMap; }
            set 
            {
                m_panelMap = value;
                ShowMap();
                ShowLightTrans();
            }
        }

        /// <summary>
        /// -1 means nothing is pending. Only ids above 0 are applied, and each is reset to -1 once
        /// it has been handed to the panel.
        /// </summary>
        int m_ShowMapId = -1;
        int m_LightTransId = -1;
        public WinBossHomeMapUI() { }

        public bool V_GuideClick = false;
        public void F_GuideClick()
        {
            V_GuideClick = true;
        }

        protected override void Start()
        {
            base.Start();
            // Tells the tab grid when the window's opening effect has finished.
            EventDelegate.Add(V_OnEffectFinish, onEffFinish);
        }
        void onEffFinish()
        {
            m_TabBtnList.F_WinAnimIsEnd();
        }

        /// <summary>
        /// 打开左侧指定的页签
        /// </summary>
        public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabBtnList.F_SetStartToShowTab(pTabIndex);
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
        //通知更新队友的位置
        public void F_RefreshTeamMemberPos(long pId, int pX, int pY, bool pDelete)
        {
            // Unity's object truth test also treats a destroyed panel as absent.
            if (m_panelMap)
            {
                m_panelMap.RefreshrPos(pId, pX, pY, pDelete);
            }
        }

        //通知刷新
        public void RefreshBossHomeInfor(List<BHPanelBean> _beans)
        {
            if (m_panelMap)
            {
                m_panelMap.RefreshBossHomeInfor(_beans);
            }
        }

        public void F_ShowTeamMemberPos(List<TeamMemberInfo> pListMember)
        {
            if (m_panelMap)
            {
                m_panelMap.ShowPos(pListMember);
            }
        }

        /// <summary>
        /// Splits on braces, commas, '#' and '@', drops the empty pieces and parses the rest as
        /// ints, so "{10,20}#{30,40}" gives [10, 20, 30, 40]. A non-numeric piece makes int.Parse
        /// throw.
        /// </summary>
        public static List<int> F_ParseString(string pString)
        {
            List<int> pos = new List<int>();

            string[] param = pString.Split('{', ',', '}', '#', '@');
            for (int i = 0; i < param.Length; ++i)
            {
                if (!string.IsNullOrEmpty(param[i]))
                {
                    pos.Add(int.Parse(param[i]));
                }
            }
            return pos;
        }

        /// <summary>
        /// 获取类型
        /// </summary>
        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinBossHomeMapUI;
        }

        void ShowMap()
        {
            if (m_panelMap != null && m_ShowMapId > 0)
            {
                m_panelMap.F_SetShowMapId(m_ShowMapId);
                m_ShowMapId = -1;
            }
        }

        void ShowLightTrans()
        {
            if (m_panelMap != null && m_LightTransId > 0)
            {
                m_panelMap.V_CurLightTransId = m_LightTransId;
                m_LightTransId = -1;
            }
        }

        public void F_ShowMap(int mapId)
        {
            m_ShowMapId = mapId;
            ShowMap();
        }

        public void F_ShowLightTrans(int id)
        {
            m_LightTransId = id;
            ShowLightTrans();
        }
    }
}
