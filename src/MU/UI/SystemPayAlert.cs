using System;
using Core.Panel;
using MU.Define;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// The recharge reminder (充值提醒弹框) that UIManager.F_ShowBuyGoldPanel shows when the player's
    /// gold does not cover a cost. Written from its callers, in the manner of SystemTwoAlert: confirm
    /// closes it and opens the charge page of WinChargeActivity (as WinFirstCharge's charge button
    /// does), cancel closes it; the close callback gets {true} or {false}.
    /// </summary>
    public class SystemPayAlert : BaseAlert
    {
        [SerializeField]
        private UILabel m_txt_desc;
        [SerializeField]
        private UIButton m_btn_sure;
        [SerializeField]
        private UIButton m_btn_cancel;

        protected override void Awake()
        {
            base.Awake();
            ShowThirdLevelWindowEffect();
            m_txt_desc.text = Localization.Get("design_alert_pay");
        }

        protected override void Start()
        {
            EventDelegate.Add(m_btn_sure.onClick, OnClickSure);
            EventDelegate.Add(m_btn_cancel.onClick, OnClickCancel);
            base.Start();
        }

        public override EM_AlertType F_GetAlertType()
        {
            return EM_AlertType.SystemPayAlert;
        }

        public override void F_OpenAlertPar(object[] pPar, Action<EM_AlertType, object[]> pCloseCallBackFun)
        {
            if (pCloseCallBackFun != null)
            {
                m_CloseCallBack += pCloseCallBackFun;
            }
        }

        private void OnClickSure()
        {
            OnClickCloseBtn();
            m_RetStr = new object[] { true };
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinChargeActivity, true, delegate (BaseWindow view)
            {
                MU.UI.activity.WinChargeActivity win = view as MU.UI.activity.WinChargeActivity;
                if (null != win)
                {
                    win.F_ShowCharge();
                }
            });
        }

        private void OnClickCancel()
        {
            OnClickCloseBtn();
            m_RetStr = new object[] { false };
        }
    }
}
