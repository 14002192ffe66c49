using System.Net.Sockets;

namespace Core.Net.Sockets
{
	/// <summary>
	/// The second, cross-server connection. Same framing and threading as ByteSocket; messages read
	/// from it have V_IsFromMainServer = false. Losing it raises no SocketError (the main
	/// connection's error path must not run for it): it only ends the cross-server state.
	/// </summary>
	public partial class LightSocket : ByteSocket
	{
		private static LightSocket m_Instance;

		public static LightSocket F_GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new LightSocket();
			}
			return m_Instance;
		}

		/// <summary>True while the cross-server connection is up.</summary>
		public bool V_CrossServerState { get; set; }

		protected override bool V_IsMainServer
		{
			get { return false; }
		}

		/// <summary>
		/// Sends over the cross-server connection. pCanRedirect: while it is down the message goes
		/// over the main connection instead; otherwise it is dropped (the heartbeat is sent here
		/// every 5 s whether or not a cross-server link exists).
		/// </summary>
		public override void F_Send(Message pMsg, bool pCanRedirect = true)
		{
			if (pMsg == null)
			{
				return;
			}
			if (!this.F_ConnectState())
			{
				if (pCanRedirect)
				{
					SocketManager.GetInstance().F_SendMsg(pMsg, false);
				}
				return;
			}
			this.F_Write(pMsg);
		}

		public override void F_Close(bool pNeedShowAlert = false, bool pKeepPending = false)
		{
			this.V_CrossServerState = false;
			base.F_Close(pNeedShowAlert, pKeepPending);
		}

		// The static ByteSocket.V_ImLinking is the main connection's.
		protected override void F_SetLinking(bool pLinking)
		{
		}

		protected override void F_OnConnectSuccess()
		{
			this.V_CrossServerState = true;
			this.F_LinkedReLogin(this.m_IsLogin);
		}

		protected override void F_OnSocketError(SocketError pCode)
		{
			this.V_CrossServerState = false;
			Debuger.LogWarning("cross-server socket " + this.V_CurrentIp + ":" + this.V_CurrentPort + " error " + pCode);
		}

		/// <summary>
		/// A relink of the cross-server connection re-authenticates with its own session id
		/// (SocketLoginLink.cs: SelNetLogic.F_ReqReLoginAttack).
		/// </summary>
		partial void F_LinkedReLogin(bool pIsLogin);
	}
}
