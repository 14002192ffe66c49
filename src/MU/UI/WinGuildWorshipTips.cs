/*
 * Declares a tip window that can always open and reports its own window type; it has no other
 * behavior.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;

namespace MU.UI
{

    public class WinGuildWorshipTips : BaseWindow
    {
        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildWorshipTips;
        }

    }
}
