using System;
using MU.Define;

namespace MU.UI
{
	/// <summary>
	/// The "connecting" alert (EM_AlertType.SocketConectAlert) that AutoRelink keeps up while it
	/// relinks the socket. It has no buttons and takes no parameters; AutoRelink closes it when
	/// the link is back (F_CleanAutoRelink) or when it gives up and offers the manual reconnect.
	/// </summary>
	public class SocketConectAlert : Core.Panel.BaseAlert
	{
		public override EM_AlertType F_GetAlertType()
		{
			return EM_AlertType.SocketConectAlert;
		}

		public override void F_OpenAlertPar(object[] pPar, Action<EM_AlertType, object[]> pCloseCallBackFun)
		{
			if (pCloseCallBackFun != null)
			{
				m_CloseCallBack += pCloseCallBackFun;
			}
		}
	}
}
