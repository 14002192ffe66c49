/*
 * Investment tip window that can always open; its OK button just runs the base close handler, and
 * closing otherwise defers to the base window.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;

namespace MU.UI.activity
{
    /// <summary>
    /// 投资提示界面。
    /// </summary>
    public class WinInvestTip : BaseWindow
    {
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinInvestTip;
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
            OnClickCloseBtn();
        }
    }
}
