/*
 * Shows the magic hollow tip window with no behaviour of its own. Each lifecycle override just
 * calls the base class, the window type is WinMagicHollowTip, and F_CheckCanOpen always allows
 * opening.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Common;
using MU.Data.Config;
using MU.Scence.Battle;
using MU.Data.Net;
using Core.Timer;
using MU.UI.Common;

namespace MU.UI
{
    public class WinMagicHollowTips : Core.Panel.BaseWindow
    {
        public WinMagicHollowTips() { }
        protected override void Awake()
        {
            base.Awake();
        }

        protected override void Start()
        {
            base.Start();
        }
        
        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMagicHollowTip;
        }

        /// <summary>
        /// Unlike the main hollow window, this check starts no open effect.
        /// </summary>
        public override bool F_CheckCanOpen()
        {
            return true;
        }
    }
}
