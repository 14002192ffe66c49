/*
 * Popup that opens with the second-level window effect and reports its window type. Unlike the
 * similar tip windows, its Start binds no close button.
 */
using Core;
using Core.Panel;
using Core.Timer;
using MU.Data.Config;
using MU.Define;
using System;
using UnityEngine;
using Object = System.Object;
using String = System.String;

namespace MU.UI
{
    public class WinLostWorldTips : Core.Panel.BaseWindow
    {
        public WinLostWorldTips() { }
        protected override void Start()
        {
            base.Start();
        }

        /// <summary>
        /// The window has no tabs, so this does nothing.
        /// </summary>
        public override void F_ShowIndexTab(int pTabIndex)
        {
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        /// <summary>
        /// 获取类型
        /// </summary>
        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinLostWorldTips;
        }
    }
}
