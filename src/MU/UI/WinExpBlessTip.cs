/*
 * Tip window that shows the localized experience-blessing explanation and closes from either of
 * its two buttons.
 */
using UnityEngine;

using Core.Panel;
using MU.Define;
using MU.Common;

namespace MU.UI
{
    public class WinExpBlessTip : BaseWindow
    {
		[SerializeField]
		UILabel m_Shuoming;

        /// <summary>
        /// Sets the explanation text once, when the window starts.
        /// </summary>
        protected override void Start()
        {
            m_Shuoming.text = Localization.Get("design_ExpBless_Shuomingtip");
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinExpBlessTip;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        public void OnOk()
        {
            OnClickCloseBtn();
        }

        public void F_OnClickCloseBtn()
        {
            OnClickCloseBtn();
        }
    }
}
