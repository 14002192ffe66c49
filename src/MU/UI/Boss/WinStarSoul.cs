/*
 * Star-soul window. It reports its own window type and plays the top-window effect before opening.
 * Tab requests go to a tab grid, which is hooked to the window's effect-finish delegate list.
 */
using Core.MVC;
using Core.Panel;
using MU.Define;
using MU.UI.Common;
using UnityEngine;

namespace MU.UI.Boss
{
    public class WinStarSoul : BaseWindow
    {
        [SerializeField]
        TabPanelGrid m_TabBtnList = null;

        protected override void Start()
        {
            base.Start();

            // base.Start runs first, then the grid's F_WinAnimIsEnd is added to V_OnEffectFinish,
            // so the grid is called whenever that delegate list is executed.
            EventDelegate.Add(V_OnEffectFinish, m_TabBtnList.F_WinAnimIsEnd);
        }

        /// <summary>
        /// 取得UI 类型
        /// </summary>
        /// <returns> UI类型 </returns>
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinStarSoul;//UI类型 
        }

        public override bool F_CheckCanOpen()
        {
            // Opening is never refused; this check only triggers the top-window effect.
            ShowTopWindowEffect();
            return true;
        }


        /// <summary>
        /// 切换选项卡
        /// </summary>
        /// <param name="pTabIndex"></param>
        public override void F_ShowIndexTab(int pTabIndex)
        {
            // Tab selection is handed straight to the grid with the requested index.
            m_TabBtnList.F_SetStartToShowTab(pTabIndex, -1);
        }
    }
}
