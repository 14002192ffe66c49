/*
 * Plain tip window with no fields of its own. It always allows opening and plays no show effect.
 * The OK button closes it the same way the close button does.
 */
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using MU.UI.Common;
using UnityEngine;

namespace MU.UI.activity
{
    public class WinTreasuresInvestTip : BaseWindow
    {
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTreasuresInvestTip;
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
        /// Routes OK through OnClickCloseBtn so both buttons share one closing path.
        /// </summary>
        public void OnClickOKBtn()
        {
            OnClickCloseBtn();
        }
    }
}
