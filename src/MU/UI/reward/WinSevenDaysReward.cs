/*
 * Shows the seven-day reward window. Opening plays the top-window effect and always succeeds.
 * Start and the close routine only pass through to the base window.
 */
using UnityEngine;
using MU.Define;

namespace MU.UI.reward
{
    public class WinSevenDaysReward : Core.Panel.BaseWindow
    {
        #region function
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinSevenDaysReward;
        }

        protected override void Start()
        {
            base.Start();
        }

        public override bool F_CheckCanOpen()
        {
            ShowTopWindowEffect();
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }
        #endregion
    }
}
