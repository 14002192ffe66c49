/*
 * Popup that can always open and closes through the standard close path when its OK handler runs;
 * close cleanup is left to the base window.
 */
using UnityEngine;
using Core.Panel;
using MU.Scence;
using MU.Common;

namespace MU.UI.activity
{
    /// <summary>
    /// 感谢老友提示弹窗
    /// </summary>
    public class WinThanksOldFriendTip : Core.Panel.BaseWindow
    {

        public WinThanksOldFriendTip()
        {

        }

        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinThanksOldFriendTip;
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
            // OK only routes to the window's normal close, so no choice is recorded.
            OnClickCloseBtn();
        }
    }//Class_over
}
