/*
 * Shows a small recall tip window. Opening plays the second-level window effect and always
 * succeeds, and the OK button runs the window's close routine.
 */
using UnityEngine;
using MU.Define;

namespace MU.UI.reward
{
    public class WinComradRecallTip : Core.Panel.BaseWindow
    {
        #region function
        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinComradRecallTip;
        }

        /// <summary>
        /// Calls F_OnCloseToDo directly.
        /// </summary>
        public void F_Ok()
        {
            F_OnCloseToDo();
        }
        #endregion
    }
}
