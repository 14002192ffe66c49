/*
 * Star-soul equipment window with tabs. In Start it tags the tab grid with this window's type and
 * hooks each tab toggle, so the clicked tab sets the soul model's current index. It also links the
 * grid to the effect-finish delegate list. Opening always succeeds after the top-window effect,
 * and F_ShowIndexTab selects a tab by index.
 */
using Core.Panel;
using MU.Define;
using MU.UI.Common;
using System.Collections.Generic;
using UnityEngine;
using MU.Scence.Battle;

namespace MU.UI.Soul
{
    public class WinSoulEquip : BaseWindow
    {
        [SerializeField]
        TabPanelGrid m_TabBtnList = null;
        List<TabBtnInfo> m_btnList;

        /// <summary>
        /// 取得UI 类型
        /// </summary>
        /// <returns> UI类型 </returns>
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinSoulEquip;
        }

        protected override void Start()
        {
            base.Start();
            m_TabBtnList.TabListFormWinType = F_GetWinType();
            m_btnList = m_TabBtnList.F_GetTabBtnList();
            // A tab whose toggle reference is missing is skipped with a warning, and the loop
            // carries on with the rest.
            for (int index = 0; index < m_btnList.Count; index++)
            {
                if (m_btnList[index].TabBtn != null)
                {
                    EventDelegate.Add(m_btnList[index].TabBtn.onChange, OnClickTabBtn);
                }
                else
                {
                    Debuger.LogWarning("tab按钮引用丢失，序号为：" + index);
                }
            }
            V_Isloaded = false;
            EventDelegate.Add(V_OnEffectFinish, m_TabBtnList.F_WinAnimIsEnd);
        }

        void OnClickTabBtn()
        {
            // The clicked toggle is found by reference in m_btnList; if current is null or matches
            // no tab, V_CurIndex is left as it was.
            if (MyUIToggle.current != null)
            {
                for (int i = 0; i < m_btnList.Count; i++)
                {
                    if (m_btnList[i].TabBtn == MyUIToggle.current)
                    {
                        // The tab's data is offset by 11, so a toggle with data 12 sets V_CurIndex
                        // to 1.
                        SoulEquipMgr.GetInstance().V_Model.V_CurIndex = m_btnList[i].TabBtn.data - 11;
                        // Stops at the first tab whose toggle matches.
                        break;
                    }
                }
            }
        }


        protected override void OnDestroy()
        {
            base.OnDestroy();
        }


        /// <summary>
        /// 关闭界面前的处理
        /// </summary>
        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        public override bool F_CheckCanOpen()
        {
            ShowTopWindowEffect();
            return true;
        }

        /// <summary>
        /// 切换界面
        /// </summary>
        /// <param name="pTabIndex"></param>
        public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabBtnList.F_SetStartToShowTab(pTabIndex, -1);
        }
    }
}
