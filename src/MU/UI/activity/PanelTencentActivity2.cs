/*
 * A tab panel whose one handler, OnClickChargeBtn, jumps to another panel through
 * Util.F_FastToOtherPanel.
 */
using UnityEngine;
using Core.Timer;
using Core.Panel;
using static Core.MVC.Notifier;
using MU.Define;
using MU.Data.Config;
using MU.Data.Net;
using MU.Scence.Battle;
using MU.Manager;
using MU.Common;

namespace MU.UI.activity
{
    public class PanelTencentActivity2 : Core.Panel.BaseTabPanel
    {
        public PanelTencentActivity2()
            : base() { }

        /// <summary>
        /// Meant to be wired as a button handler.
        /// </summary>
        public void OnClickChargeBtn()
        {
            Util.F_FastToOtherPanel(200, 12, -1);
        }
    }
}
