/*
 * A plain info window opened from the welfare hall's tip button, which closes when its confirm
 * button is clicked.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
namespace MU.UI.activity
{
    public class WinWelfareHallTip : BaseWindow
    {
        [SerializeField]
        private UIButton m_SureBtn;//确定按钮

        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_SureBtn.onClick, OkBtnHandler);
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinWelfareHallTip;
        }
        public override bool F_CheckCanOpen()
        {
            // Plays the second-level window effect and always allows the window to open.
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


        /// <summary>
        /// Closes through the base window's usual close path.
        /// </summary>
        private void OkBtnHandler()
        {
            base.OnClickCloseBtn();
        }

    }
}
