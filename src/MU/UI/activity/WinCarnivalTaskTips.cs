/*
 * Small popup that plays the second-level opening effect and closes itself when F_OnOKButtonClick
 * is called.
 */
using Core.Panel;
using static Core.MVC.Notifier;
using MU.Data;
using MU.Define;
using MU.Scence;
using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.activity
{
    public class WinCarnivalTaskTips : BaseWindow
    {
        public WinCarnivalTaskTips() { }
       
        //------------------BaseWindow的方法-----------------------------
        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinCarnivalTaskTips;
        }

        public void F_OnOKButtonClick()
        {
            OnClickCloseBtn();
        }
    }
}
