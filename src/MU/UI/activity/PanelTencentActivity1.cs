/*
 * Declares an empty tab panel class that adds nothing to BaseTabPanel beyond a constructor calling
 * its base.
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
    public class PanelTencentActivity1 : Core.Panel.BaseTabPanel
    {
        public PanelTencentActivity1()
            : base() { }
    }
}
