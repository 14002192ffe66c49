/*
 * Minimal confirmation window that always allows opening and closes through the standard close
 * path.
 */
using UnityEngine;
using Core.Panel;
using MU.Property;
using MU.Manager;
using MU.Data.Config;
using MU.Bag;
using MU.Entity;
using MU.Scence.Battle;
using MU.Define;

namespace MU.UI.Skillbook
{
    public class WinEragonTip : BaseWindow
    {
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinEragonTip;
        }
        public override bool F_CheckCanOpen()
        {
            return true;
        }


        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }
        /// <summary>
        /// Confirming does nothing beyond closing the window.
        /// </summary>
        public void OnOk()
        {
            OnClickCloseBtn();
        }
    }
}
