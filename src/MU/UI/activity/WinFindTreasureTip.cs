/*
 * Tip window for the treasure hunt that can always open. Its OK button closes it through the base
 * close handling, and its close override only calls the base.
 */
using MU.Define;
using UnityEngine;

namespace MU.UI.activity
{
    public class WinFindTreasureTip : Core.Panel.BaseWindow
    {
        #region OverRide

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinFindTreasureTip;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        #endregion
        
        public void OnClickOKBtn()
        {
            base.OnClickCloseBtn();
        }
    }
}
