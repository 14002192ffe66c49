using System;
using Core.Panel;
using MU.Define;

namespace MU.UI
{
    /// <summary>
    /// The special revive alert (复活特殊弹框). Written from its callers: GuildNetLogic closes it once
    /// the guild boss dungeon is no longer open. No code shows it.
    /// </summary>
    public class SystemSpecialAlert : BaseAlert
    {
        public override EM_AlertType F_GetAlertType()
        {
            return EM_AlertType.SystemSpecialAlert;
        }

        public override void F_OpenAlertPar(object[] pPar, Action<EM_AlertType, object[]> pCloseCallBackFun)
        {
            m_CloseCallBack = pCloseCallBackFun;
        }
    }
}
