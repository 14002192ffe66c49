/*
 * Handles automatic socket reconnection to the selected server. Each F_AutoRelink call shows a
 * connecting alert and retries, for two attempts. After that it shows a one-button network-down
 * alert whose button resets everything and reconnects with force-quit. m_IsAlertShow and the
 * socket's linking flag together mark a relink in progress, so F_StartAutoReLink ignores repeated
 * triggers while either is set.
 */
using Core.Net.Sockets;
using Core.Panel;
using Core.Timer;
using MU.Define;
using MU.UI;
using MU.UI.Chat;

namespace MU.Scence.GameLogin.Logic
{
	public class AutoRelink
	{
		private const int m_RelinkDeltaTime = 2000;

		private const int m_MaxRelinkNum = 2;

		/// <summary>
		/// Counts attempts since the last clean: calls one and two reconnect, and call three shows
		/// the network-down alert instead.
		/// </summary>
		private int m_CurRelinkNum;

		private uint m_TimerId;

		/// <summary>
		/// True while the network-down alert waits for the user; cleared by its button or
		/// F_ResetAlertShow.
		/// </summary>
		private bool m_IsAlertShow;

		public AutoRelink()
		{
		}

		public void F_StartAutoReLink()
		{
			if (this.F_IsRelinking())
			{
				return;
			}
			BaseAlert baseAlert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SocketConectAlert);
			if (baseAlert == null)
			{
				UIManager.GetInstance().F_ShowAlert(EM_AlertType.SocketConectAlert, null, null, null, false, false);
			}
			this.F_AutoRelink();
		}

		public void F_CleanAutoRelink()
		{
			this.m_CurRelinkNum = 0;
			if (this.m_TimerId != 0u)
			{
				TimerHeap.DelTimer(this.m_TimerId);
				this.m_TimerId = 0u;
			}
			UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SocketConectAlert);
		}

		public bool F_IsRelinking()
		{
			return this.m_IsAlertShow || ByteSocket.V_ImLinking;
		}

		public void F_AutoRelink()
		{
			if (this.m_CurRelinkNum < 2)
			{
				BaseAlert baseAlert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SocketConectAlert);
				if (baseAlert == null)
				{
					UIManager.GetInstance().F_ShowAlert(EM_AlertType.SocketConectAlert, null, null, null, false, false);
				}
				this.F_SocketReLink(false);
				this.m_CurRelinkNum++;
			}
			else
			{
				this.m_IsAlertShow = true;
				UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SocketConectAlert);
				UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemOneAlert, null, delegate(BaseAlert view)
				{
					SystemOneAlert systemOneAlert = (SystemOneAlert)view;
					systemOneAlert.F_Refresh(Localization.Get("login_netDown"), string.Empty);
					systemOneAlert.F_ChangeBtnDesc(Localization.Get("login_ReConnect"));
				}, delegate(EM_AlertType type, object[] b)
				{
					this.m_IsAlertShow = false;
					ChatManager.GetInstance().V_Radio.F_Stop();
					// Cleaning first zeroes the counter, so a later failure again gets two
					// automatic attempts.
					this.F_CleanAutoRelink();
					this.F_SocketReLink(true);
				}, false, false);
			}
		}

		public void F_ResetAlertShow()
		{
			this.m_IsAlertShow = false;
		}

		private void F_SocketReLink(bool pforceQuit = false)
		{
			// With no selected server nothing is sent, though the caller still counts the attempt.
			if (!SelectServerMgr.GetInstance().V_SelectServerMode.F_CheckSelectedServer())
			{
				return;
			}
			SocketManager.GetInstance().F_InitSocketCon(SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.domain, SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.port, false, pforceQuit);
		}
	}
}
