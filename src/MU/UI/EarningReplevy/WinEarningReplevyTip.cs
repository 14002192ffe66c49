/*
 * Defines a plain confirmation tip window. It reports its window type, and when asked whether it
 * can open it plays the second-level window effect and always allows it. Its only button closes
 * the window through the base close handler.
 */
using Core.Panel;
using MU.Scence.Battle;
using MU.Define;
using UnityEngine;
using MU.Scence;

namespace MU.UI.EarningReplevy
{
    public class WinEarningReplevyTip : BaseWindow
    {
        [SerializeField]
        UIButton m_SureBtn;

        protected override void Start()
        {
            base.Start();

            // The handler is attached in Start, so the button does nothing before Start has run.
            EventDelegate.Add(m_SureBtn.onClick, OkBtnHandler);
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinEarningReplevyTip;
        }

        public override bool F_CheckCanOpen()
        {
            // The open effect is started here, inside the check, before true is returned.
            ShowSecondLevelWindowEffect();

            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        private void OkBtnHandler()
        {
            OnClickCloseBtn();
        }
    }
}
