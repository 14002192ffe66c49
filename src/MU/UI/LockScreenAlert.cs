using System;
using Core.Panel;
using MU.Define;

namespace MU.UI
{
    /// <summary>
    /// The lock screen (锁屏弹框). Written from its callers: its slide handle, LockScreenBtn, clears
    /// SystemSettingModel.V_bLockScreen and closes it. No code shows it.
    /// </summary>
    public class LockScreenAlert : BaseAlert
    {
        public override EM_AlertType F_GetAlertType()
        {
            return EM_AlertType.LockScreenAlert;
        }

        public override void F_OpenAlertPar(object[] pPar, Action<EM_AlertType, object[]> pCloseCallBackFun)
        {
            m_CloseCallBack = pCloseCallBackFun;
        }
    }
}
