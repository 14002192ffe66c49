/*
 * VIP investment tip window with no state of its own. It always allows opening, plays no show
 * effect, and its OK button closes it the same way the close button does.
 */
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using UnityEngine;
using MU.UI.Base;

namespace MU.UI.activity
{
    /// <summary>
    /// vip投资提示
    /// </summary>
    public class WinVIPInvestTip : BaseWindow
    {
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinVIPInvestTip;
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
        /// OK reuses OnClickCloseBtn, so confirming and closing behave the same.
        /// </summary>
        public void OnClickOKBtn()
        {
            OnClickCloseBtn();
        }
    }
}
