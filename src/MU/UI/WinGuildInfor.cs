/*
 * Minimal guild info window whose only behaviour is wiring its invite button to the base window's
 * close handler.
 */
using UnityEngine;
using MU.Define;
using MU.UI;

namespace MU.UI
{
    class WinGuildInfor : Core.Panel.BaseWindow
    {
        protected override void Start()
        {
            base.Start();

            // The button is found by child path at Start, so renaming or moving
            // NearPlayerBtns/Btn_Invite makes GetComponent fail here.
            EventDelegate.Add(transform.FindChild("NearPlayerBtns/Btn_Invite").GetComponent<UIButton>().onClick, OnClickCloseBtn);
        }
        /// <summary>
        /// Tab requests are ignored; this window has no tabs to switch.
        /// </summary>
        public override void F_ShowIndexTab(int pTabIndex)
        {

        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildInfor;
        }

    }
}
