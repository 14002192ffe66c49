/*
 * A tip window that holds no state: it may open at any time, and its OK button just closes it the
 * way the close button does.
 */
using UnityEngine;
using MU.UI;
using MU.Define;
using Core.Panel;

namespace MU.UI.activity
{
    public class WinMonthCardInvestTip : BaseWindow
    {
        public WinMonthCardInvestTip()
        {

        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMonthCardInvestTip;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        public void OnClickOKBtn()
        {
            this.OnClickCloseBtn();
        }
    }
}
