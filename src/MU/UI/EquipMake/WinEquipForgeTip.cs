using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Common;

namespace MU.UI.EquipMake
{
    public class WinEquipForgeTip : BaseWindow
    {
        /// <summary>
        /// Always returns true, so opening is never refused; the second-level window effect is
        /// shown on each check.
        /// </summary>
        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinEquipForgeTip;
        }

        /// <summary>
        /// Closing is the only action of the OK button.
        /// </summary>
        public void F_Ok()
        {
            this.F_OnCloseToDo();
        }

    }
}
