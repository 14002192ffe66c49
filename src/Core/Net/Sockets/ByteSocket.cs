using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using MU.Define;
using MU.Manager;
using UnityEngine;

namespace Core.Net.Sockets
{
	/// <summary>
	/// The game's TCP connection to a game server (SocketManager holds the main one; LightSocket,
	/// the cross-server one, derives from it).
	///
	/// Wire framing, the same in both directions, every number big-endian like Bean:
	///   int    length  number of bytes that follow this int (4 + body length)
	///   int    id      the message id, Message.getId()
	///   byte[] body    the message's fields as its own writing() puts them through Bean
	/// A frame whose length is below 4 or above MaxFrameLength is a protocol error and closes the
	/// connection. F_EncodeFrame / F_ReadFrame are that framing; the game server stand-in uses
	/// them too, so there is one copy of the wire code.
	///
	/// Threads: connecting and reading run on a background thread per connection. Everything the
	/// game sees (decoded messages reaching MessagePool.F_SendHandler, the SocketConnect and
	/// SocketError events, the login that follows a connect) happens on the main thread, from the
	/// per-frame call registered with EnterFrameManager. Sending writes on the caller's thread.
	/// </summary>
	public partial class ByteSocket
	{
		/// <summary>Largest accepted value of a frame's length field.</summary>
		public const int MaxFrameLength = 8 * 1024 * 1024;

		/// <summary>How long a connect may take before it fails with SocketError.TimedOut.</summary>
		public const int ConnectTimeoutMs = 10000;

		/// <summary>True while the main connection is being made (AutoRelink does not start another then).</summary>
		public static bool V_ImLinking;

		private enum EM_SocketEventKind
		{
			Connected,
			Frame,
			Error
		}

		private class SocketEvent
		{
			public int Generation;
			public EM_SocketEventKind Kind;
			public int Id;
			public byte[] Body;
			public SocketError Code;
		}

		private readonly object m_Lock = new object();
		private readonly object m_SendLock = new object();
		private readonly Queue<SocketEvent> m_Events = new Queue<SocketEvent>();
		// Each connection gets a new generation; events of an older one are ignored.
		private int m_Generation;
		// Frames of this generation are still handled after its connection was closed (F_Close with pKeepPending).
		private int m_KeptGeneration = -1;
		private TcpClient m_Client;
		private NetworkStream m_Stream;
		private bool m_Connected;
		private bool m_Linking;
		protected bool m_IsLogin;
		protected bool m_ForceQuit;
		// Ids that go over the cross-server connection while it is up (F_RefreshRirect).
		private readonly List<int> m_RedirectIds = new List<int>();

		/// <summary>Host and port of the last F_Connect.</summary>
		public string V_CurrentIp { get; protected set; }
		public int V_CurrentPort { get; protected set; }

		public ByteSocket()
		{
			EnterFrameManager.GetInstance().Register(this.F_OnEnterFrame);
		}

		/// <summary>Messages read from this connection carry this in Message.V_IsFromMainServer.</summary>
		protected virtual bool V_IsMainServer
		{
			get { return true; }
		}

		#region framing

		/// <summary>One frame: length, id, body (see the class comment).</summary>
		public static byte[] F_EncodeFrame(int pId, byte[] pBody)
		{
			if (pBody == null)
			{
				pBody = new byte[0];
			}
			byte[] frame = new byte[8 + pBody.Length];
			F_PutInt(frame, 0, 4 + pBody.Length);
			F_PutInt(frame, 4, pId);
			Buffer.BlockCopy(pBody, 0, frame, 8, pBody.Length);
			return frame;
		}

		/// <summary>The frame of a message: its id and the body its writing() produces.</summary>
		public static byte[] F_EncodeFrame(Message pMsg)
		{
			return F_EncodeFrame(pMsg.getId(), pMsg.write());
		}

		/// <summary>
		/// Reads one whole frame, however the bytes arrive. Returns false when the stream ends
		/// cleanly before a frame starts; throws EndOfStreamException when it ends inside one and
		/// InvalidDataException for a length out of range.
		/// </summary>
		public static bool F_ReadFrame(Stream pStream, out int pId, out byte[] pBody)
		{
			pId = 0;
			pBody = null;
			byte[] head = new byte[4];
			int got = F_ReadFully(pStream, head, 4);
			if (got == 0)
			{
				return false;
			}
			if (got < 4)
			{
				throw new EndOfStreamException("frame header cut after " + got + " bytes");
			}
			int length = F_GetInt(head, 0);
			if (length < 4 || length > MaxFrameLength)
			{
				throw new InvalidDataException("bad frame length " + length);
			}
			byte[] rest = new byte[length];
			if (F_ReadFully(pStream, rest, length) < length)
			{
				throw new EndOfStreamException("frame of " + length + " bytes cut short");
			}
			pId = F_GetInt(rest, 0);
			pBody = new byte[length - 4];
			Buffer.BlockCopy(rest, 4, pBody, 0, pBody.Length);
			return true;
		}

		private static int F_ReadFully(Stream pStream, byte[] pBuf, int pCount)
		{
			int off = 0;
			while (off < pCount)
			{
				int n = pStream.Read(pBuf, off, pCount - off);
				if (n <= 0)
				{
					break;
				}
				off += n;
			}
			return off;
		}

		private static void F_PutInt(byte[] pBuf, int pOff, int pValue)
		{
			pBuf[pOff] = (byte)(pValue >> 24);
			pBuf[pOff + 1] = (byte)(pValue >> 16);
			pBuf[pOff + 2] = (byte)(pValue >> 8);
			pBuf[pOff + 3] = (byte)pValue;
		}

		private static int F_GetInt(byte[] pBuf, int pOff)
		{
			return (pBuf[pOff] << 24) | (pBuf[pOff + 1] << 16) | (pBuf[pOff + 2] << 8) | pBuf[pOff + 3];
		}

		#endregion

		#region connection

		/// <summary>
		/// Connects to pHost:pPort in the background. pIsLogin: the connection starts a login
		/// (LoginNetLogic.F_GetAccountInfo) rather than a relink by session id. pForceQuit: give up
		/// a connect still in progress and start again (otherwise a second call while linking is
		/// ignored). Any current connection is closed first without raising SocketError.
		/// </summary>
		public void F_Connect(string pHost, int pPort, bool pIsLogin = false, bool pForceQuit = false)
		{
			if (this.m_Linking && !pForceQuit)
			{
				Debuger.LogWarning("socket is already connecting to " + this.V_CurrentIp + ":" + this.V_CurrentPort);
				return;
			}
			this.F_Shut(false);
			this.m_IsLogin = pIsLogin;
			this.m_ForceQuit = pForceQuit;
			this.V_CurrentIp = pHost;
			this.V_CurrentPort = pPort;
			this.F_SetLinking(true);
			TcpClient client = new TcpClient();
			client.NoDelay = true;
			int generation;
			lock (this.m_Lock)
			{
				generation = this.m_Generation;
				this.m_Client = client;
			}
			Thread thread = new Thread(() => this.F_Run(client, pHost, pPort, generation));
			thread.IsBackground = true;
			thread.Name = "ByteSocket " + pHost + ":" + pPort;
			thread.Start();
		}

		public bool F_ConnectState()
		{
			return this.m_Connected;
		}

		/// <summary>
		/// Closes the connection. pNeedShowAlert: raise SocketError afterwards, so the error path
		/// (alert or relink) runs as for a lost connection. pKeepPending: messages already received
		/// but not yet handled are still handled on the next frames; otherwise they are dropped.
		/// </summary>
		public virtual void F_Close(bool pNeedShowAlert = false, bool pKeepPending = false)
		{
			bool wasOpen = this.m_Connected || this.m_Linking;
			this.F_Shut(pKeepPending);
			if (pNeedShowAlert && wasOpen)
			{
				this.F_OnSocketError(SocketError.NotConnected);
			}
		}

		/// <summary>Sets the ids that are sent over the cross-server connection while it is up.</summary>
		public void F_RefreshRirect(List<int> pPara)
		{
			this.m_RedirectIds.Clear();
			if (pPara != null)
			{
				this.m_RedirectIds.AddRange(pPara);
			}
		}

		/// <summary>
		/// Sends a message. pCanRedirect: an id listed by F_RefreshRirect goes over the cross-server
		/// connection while that is up. Without a connection the message is dropped with a warning.
		/// </summary>
		public virtual void F_Send(Message pMsg, bool pCanRedirect = true)
		{
			if (pMsg == null)
			{
				return;
			}
			int id = pMsg.getId();
			if (pCanRedirect && this.V_IsMainServer && this.m_RedirectIds.Contains(id) && LightSocket.F_GetInstance().V_CrossServerState)
			{
				LightSocket.F_GetInstance().F_Send(pMsg, false);
				return;
			}
			if (!this.m_Connected)
			{
				Debuger.LogWarning("socket not connected, message " + id + " not sent");
				return;
			}
			this.F_Write(pMsg);
		}

		protected void F_Write(Message pMsg)
		{
			int id = pMsg.getId();
			byte[] body = pMsg.write();
			byte[] frame = F_EncodeFrame(id, body);
			NetworkStream stream;
			int generation;
			lock (this.m_Lock)
			{
				stream = this.m_Stream;
				generation = this.m_Generation;
			}
			if (stream == null)
			{
				return;
			}
			if (this.V_IsMainServer)
			{
				SocketManager.GetInstance().F_DebugProto(id, body);
				SocketManager.GetInstance().v_SendMsgByte += frame.Length;
			}
			try
			{
				lock (this.m_SendLock)
				{
					stream.Write(frame, 0, frame.Length);
				}
			}
			catch (Exception e)
			{
				this.F_Post(generation, EM_SocketEventKind.Error, 0, null, F_ErrorCode(e));
			}
		}

		// Closes the current connection without any event; later events of it are ignored.
		private void F_Shut(bool pKeepPending)
		{
			TcpClient client;
			lock (this.m_Lock)
			{
				this.m_KeptGeneration = pKeepPending ? this.m_Generation : -1;
				this.m_Generation++;
				client = this.m_Client;
				this.m_Client = null;
				this.m_Stream = null;
			}
			this.m_Connected = false;
			this.F_SetLinking(false);
			if (client != null)
			{
				client.Close();
			}
		}

		protected virtual void F_SetLinking(bool pLinking)
		{
			this.m_Linking = pLinking;
			V_ImLinking = pLinking;
		}

		// Background thread: connect, then read frames until the connection ends.
		private void F_Run(TcpClient pClient, string pHost, int pPort, int pGeneration)
		{
			try
			{
				Task connect = pClient.ConnectAsync(pHost, pPort);
				if (!connect.Wait(ConnectTimeoutMs))
				{
					pClient.Close();
					throw new SocketException((int)SocketError.TimedOut);
				}
				NetworkStream stream = pClient.GetStream();
				lock (this.m_Lock)
				{
					if (pGeneration != this.m_Generation)
					{
						pClient.Close();
						return;
					}
					this.m_Stream = stream;
				}
				this.F_Post(pGeneration, EM_SocketEventKind.Connected, 0, null, SocketError.Success);
				int id;
				byte[] body;
				while (F_ReadFrame(stream, out id, out body))
				{
					this.F_Post(pGeneration, EM_SocketEventKind.Frame, id, body, SocketError.Success);
				}
				// The server closed the connection.
				this.F_Post(pGeneration, EM_SocketEventKind.Error, 0, null, SocketError.ConnectionReset);
			}
			catch (Exception e)
			{
				this.F_Post(pGeneration, EM_SocketEventKind.Error, 0, null, F_ErrorCode(e));
			}
		}

		private static SocketError F_ErrorCode(Exception e)
		{
			while (e != null)
			{
				SocketException se = e as SocketException;
				if (se != null)
				{
					return se.SocketErrorCode;
				}
				if (e is InvalidDataException)
				{
					return SocketError.ProtocolNotSupported;
				}
				if (e is EndOfStreamException)
				{
					return SocketError.ConnectionReset;
				}
				if (e is ObjectDisposedException)
				{
					return SocketError.OperationAborted;
				}
				e = (e is AggregateException) ? ((AggregateException)e).InnerExceptions[0] : e.InnerException;
			}
			return SocketError.SocketError;
		}

		private void F_Post(int pGeneration, EM_SocketEventKind pKind, int pId, byte[] pBody, SocketError pCode)
		{
			SocketEvent ev = new SocketEvent();
			ev.Generation = pGeneration;
			ev.Kind = pKind;
			ev.Id = pId;
			ev.Body = pBody;
			ev.Code = pCode;
			lock (this.m_Lock)
			{
				this.m_Events.Enqueue(ev);
			}
		}

		#endregion

		#region main thread

		/// <summary>Main thread, every frame: hands what the connection thread received to the game.</summary>
		public void F_OnEnterFrame()
		{
			while (true)
			{
				SocketEvent ev;
				bool current;
				lock (this.m_Lock)
				{
					if (this.m_Events.Count == 0)
					{
						return;
					}
					ev = this.m_Events.Dequeue();
					current = ev.Generation == this.m_Generation;
					if (!current && !(ev.Kind == EM_SocketEventKind.Frame && ev.Generation == this.m_KeptGeneration))
					{
						continue;
					}
				}
				try
				{
					switch (ev.Kind)
					{
						case EM_SocketEventKind.Connected:
							this.m_Connected = true;
							this.F_SetLinking(false);
							this.F_OnConnectSuccess();
							break;
						case EM_SocketEventKind.Frame:
							this.F_Dispatch(ev.Id, ev.Body);
							break;
						case EM_SocketEventKind.Error:
							this.F_Shut(false);
							this.F_OnSocketError(ev.Code);
							break;
					}
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
		}

		private void F_Dispatch(int pId, byte[] pBody)
		{
			if (this.V_IsMainServer)
			{
				SocketManager.GetInstance().F_DebugProto(pId, pBody);
				SocketManager.GetInstance().v_ReveiveMsgByte += pBody.Length + 8;
			}
			Message msg = MessagePool.GetInstance().F_GetMessage(pId);
			if (msg == null)
			{
				// No type is registered for this id, and so no handler either (MessagePool fills both
				// together): F_SendHandler only logs its warning and the frame is dropped.
				MessagePool.GetInstance().F_SendHandler(pId, null);
				return;
			}
			msg.V_IsFromMainServer = this.V_IsMainServer;
			msg.read(pBody);
			MessagePool.GetInstance().F_SendHandler(pId, msg);
		}

		/// <summary>
		/// The connection is up: the login (or the relink by session id) goes out first, then
		/// SocketConnect starts the heartbeat and ends any relink.
		/// </summary>
		protected virtual void F_OnConnectSuccess()
		{
			try
			{
				this.F_LinkedLogin(this.m_IsLogin);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			EventMgr.GetInstance().RaiseEvent(EM_EventType.SocketConnect.ToString(), new object[0]);
		}

		/// <summary>The connection failed or was lost: SocketError with the code, as an int.</summary>
		protected virtual void F_OnSocketError(SocketError pCode)
		{
			Debuger.LogWarning("socket " + this.V_CurrentIp + ":" + this.V_CurrentPort + " error " + pCode);
			EventMgr.GetInstance().RaiseEvent(EM_EventType.SocketError.ToString(), new object[] { (int)pCode });
		}

		/// <summary>
		/// Sends the login requests after a connect (SocketLoginLink.cs: LoginNetLogic.F_GetAccountInfo
		/// for a login, SelNetLogic.F_ReqReLogin for a relink).
		/// </summary>
		partial void F_LinkedLogin(bool pIsLogin);

		#endregion
	}
}
