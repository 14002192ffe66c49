/*
 * A tip window with no content logic of its own; its OK button closes it.
 */
using UnityEngine;
using MU.Define;

using static Core.MVC.Notifier;
using Core.Panel;
using MU.Data;

using MU.Data.Config;

using MU.Common;
using MU.Scence;
using MU.Scence.Battle;

using MU.Manager;
using MU.Tool;




namespace MU.UI
{
    public class WinShieldTip : BaseWindow
    {
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinShieldTip;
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
         /// OK uses the base close path, the same as the close button.
         /// </summary>
         public void OnOk()
         {
             OnClickCloseBtn();
         }
    }
}
