/*
 * A loopback TcpListener stands in for the game server, and SocketManager or LightSocket connects
 * to it. Frames cross the wire through ByteSocket.F_EncodeFrame and F_ReadFrame. Received frames
 * reach handlers only when a test pumps EnterFrameManager.F_Update. A handler for test id 990001
 * is registered once with MessagePool and records each message and the thread it ran on in static
 * lists. The constructor clears those lists and opens a fresh listener, and Dispose closes the
 * client socket, the accepted server side and the listener.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Core.Net.Sockets;
using MU.Manager;
using Xunit;

namespace Game.Tests
{
	/// <summary>A message only these tests register (id 990001: no game message uses it).</summary>
	public class NetTestPingMessage : Message
	{
		/// <summary>
		/// These fields are written in the order number, text, a short count, then each long.
		/// reading() must take them in exactly that order, or every field after a mismatch is
		/// misread.
		/// </summary>
		public int number { get; set; }
		public string text { get; set; }
		public List<long> values { get; set; } = new List<long>();

		/// <summary>
		/// This id is both the key registered with MessagePool and the id the send test waits for
		/// among the frames it reads.
		/// </summary>
		public override int getId()
		{
			return 990001;
		}

		protected override bool writing()
		{
			writeInt(number);
			writeString(text);
			writeShort(values.Count);
			for (int i = 0; i < values.Count; i++)
			{
				writeLong(values[i]);
			}
			return true;
		}

		protected override bool reading()
		{
			number = readInt();
			text = readString();
			int n = readShort();
			for (int i = 0; i < n; i++)
			{
				values.Add(readLong());
			}
			return true;
		}
	}

	/// <summary>Collects what the game logs through Debuger's store.</summary>
	public class NetTestLog : Debuger.ISaveLog
	{
		/// <summary>
		/// Every access to Lines takes a lock, so adds and Contains never interleave.
		/// </summary>
		public readonly List<string> Lines = new List<string>();
		public void F_AddLog(string vLog) { lock (Lines) { Lines.Add(vLog); } }
		/// <summary>
		/// Only F_AddLog is collected. The other store calls do nothing.
		/// </summary>
		public void F_AddSendMsgLog(string vLog) { }
		public void F_SaveToLocal(bool vLog = true) { }
		public void F_SaveToServer(string vLog) { }
		public bool Contains(string s) { lock (Lines) { return Lines.Exists(l => l.Contains(s)); } }
	}

	// SocketManager is one connection for the whole process: these tests run one at a time.
	[CollectionDefinition("socket", DisableParallelization = true)]
	public class SocketCollection
	{
	}

	[Collection("socket")]
	public class NetworkTests : IDisposable
	{
		/// <summary>
		/// These are static because the handler is registered once per process but must report into
		/// each test's run. The constructor empties them before each test.
		/// </summary>
		private static readonly List<NetTestPingMessage> s_Received = new List<NetTestPingMessage>();
		private static readonly List<int> s_ReceivedThreads = new List<int>();
		/// <summary>
		/// Guards against registering id 990001 a second time when a later test instance is
		/// constructed.
		/// </summary>
		private static bool s_Registered;

		private readonly TcpListener m_Listener;
		private TcpClient m_Server;

		public NetworkTests()
		{
			if (!s_Registered)
			{
				s_Registered = true;
				MessagePool.GetInstance().F_Register(990001, typeof(NetTestPingMessage), msg =>
				{
					s_Received.Add((NetTestPingMessage)msg);
					s_ReceivedThreads.Add(Thread.CurrentThread.ManagedThreadId);
				});
			}
			s_Received.Clear();
			s_ReceivedThreads.Clear();
			// Port 0 lets the operating system pick a free port. Connect reads the chosen port
			// back from LocalEndpoint.
			m_Listener = new TcpListener(IPAddress.Loopback, 0);
			m_Listener.Start();
		}

		public void Dispose()
		{
			SocketManager.GetInstance().F_CloseSocketCon(false);
			if (m_Server != null)
			{
				m_Server.Close();
			}
			m_Listener.Stop();
		}

		// One frame of the game's loop (what GameEnter drives every Update).
		private static void Frame()
		{
			EnterFrameManager.GetInstance().F_Update();
		}

		/// <summary>
		/// Checks the condition before each frame and sleeps 5 ms between frames. The test fails
		/// once timeoutMs (5 seconds by default) passes without the condition becoming true.
		/// </summary>
		private static void RunFramesUntil(Func<bool> done, int timeoutMs = 5000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
			while (!done())
			{
				Assert.True(DateTime.Now < end, "timed out");
				Frame();
				Thread.Sleep(5);
			}
		}

		// Connects SocketManager to the loopback listener and accepts the connection.
		private NetworkStream Connect()
		{
			int port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
			SocketManager.GetInstance().F_InitSocketCon("127.0.0.1", port, false, true);
			// Blocks until the game's connection attempt arrives. Frames are then pumped until
			// SocketManager reports the socket as connected.
			m_Server = m_Listener.AcceptTcpClient();
			RunFramesUntil(() => SocketManager.GetInstance().F_IsSocketConnect());
			return m_Server.GetStream();
		}

		private static NetTestPingMessage Ping(int number)
		{
			NetTestPingMessage msg = new NetTestPingMessage();
			msg.number = number;
			// The non-ASCII character checks the string round trip. 1L << 40 exceeds the int range
			// and -7 is negative, so both test the full 64-bit long encoding.
			msg.text = "héllo";
			msg.values.Add(1L << 40);
			msg.values.Add(-7);
			return msg;
		}

		[Fact]
		public void SentMessageArrivesAsTheFrameTheServerStandInReads()
		{
			NetworkStream server = Connect();
			SocketManager.GetInstance().F_SendMsg(Ping(42));

			// Whatever the connect path sent first (version report, login), the ping comes as one frame.
			server.ReadTimeout = 5000;
			int id;
			byte[] body;
			do
			{
				// A false return means the stream ended before the ping arrived, which fails the
				// test.
				Assert.True(ByteSocket.F_ReadFrame(server, out id, out body));
			}
			while (id != 990001);
			NetTestPingMessage got = new NetTestPingMessage();
			got.read(body);
			Assert.Equal(42, got.number);
			Assert.Equal("héllo", got.text);
			Assert.Equal(new List<long> { 1L << 40, -7 }, got.values);
			// The frame body must equal the message's own write() output byte for byte.
			Assert.Equal(Ping(42).write(), body);
		}

		[Fact]
		public void ReceivedFrameReachesItsHandlerOnTheMainThreadWithItsFields()
		{
			NetworkStream server = Connect();
			byte[] frame = ByteSocket.F_EncodeFrame(Ping(7));
			server.Write(frame, 0, frame.Length);

			RunFramesUntil(() => s_Received.Count == 1);
			// The handler must run on the thread that pumped Frame(), not on the socket's receive
			// thread.
			Assert.Equal(Thread.CurrentThread.ManagedThreadId, s_ReceivedThreads[0]);
			Assert.Equal(7, s_Received[0].number);
			Assert.Equal("héllo", s_Received[0].text);
			Assert.Equal(new List<long> { 1L << 40, -7 }, s_Received[0].values);
			Assert.True(s_Received[0].V_IsFromMainServer);
		}

		[Fact]
		public void UnknownIdIsDroppedWithMessagePoolsWarning()
		{
			NetTestLog log = new NetTestLog();
			Debuger.ISaveLog old = Debuger.m_Log;
			Debuger.m_Log = log;
			try
			{
				NetworkStream server = Connect();
				// An unregistered id with a three-byte body is sent ahead of a valid ping on the
				// same stream.
				byte[] unknown = ByteSocket.F_EncodeFrame(990099, new byte[] { 1, 2, 3 });
				byte[] known = ByteSocket.F_EncodeFrame(Ping(8));
				server.Write(unknown, 0, unknown.Length);
				server.Write(known, 0, known.Length);

				RunFramesUntil(() => s_Received.Count == 1);
				// MessagePool's warning must name the dropped id.
				Assert.True(log.Contains("没有找到消息处理函数，消息id为：990099"));
				Assert.Equal(8, s_Received[0].number);
				// Dropping the unknown frame must neither close the connection nor stop the ping
				// behind it.
				Assert.True(SocketManager.GetInstance().F_IsSocketConnect());
			}
			finally
			{
				Debuger.m_Log = old;
			}
		}

		[Fact]
		public void FrameSplitAcrossTwoReadsIsOneMessage()
		{
			NetworkStream server = Connect();
			byte[] frame = ByteSocket.F_EncodeFrame(Ping(9));
			int half = 6; // inside the header: length and part of the id
			server.Write(frame, 0, half);
			server.Flush();
			// About 20 frames of 5 ms each run with only part of the header sent, and no message
			// may be dispatched yet.
			for (int i = 0; i < 20; i++)
			{
				Frame();
				Thread.Sleep(5);
			}
			Assert.Empty(s_Received);
			server.Write(frame, half, frame.Length - half);

			RunFramesUntil(() => s_Received.Count == 1);
			Assert.Equal(9, s_Received[0].number);
			Assert.Equal(new List<long> { 1L << 40, -7 }, s_Received[0].values);
			// Extra frames after the message arrives check that the joined frame is dispatched
			// only once.
			for (int i = 0; i < 10; i++)
			{
				Frame();
			}
			Assert.Single(s_Received);
		}

		[Fact]
		public void ServerClosingRaisesSocketErrorOnTheMainThread()
		{
			List<object[]> errors = new List<object[]>();
			int thread = -1;
			Core.MVC.Notifier.StandardDelegate onError = args =>
			{
				errors.Add(args);
				thread = Thread.CurrentThread.ManagedThreadId;
			};
			EventMgr.GetInstance().AddEventHandler("SocketError" /* EM_EventType.SocketError (internal) */, onError);
			// Closed on purpose, as a role change does: the login logic then starts no relink, which would
			// otherwise keep reconnecting under later tests.
			MU.Scence.GameLogin.LoginMgr.GetInstance().V_NetLogic.V_CloseSocketHandle = true;
			try
			{
				Connect();
				m_Server.Close();

				// The connection is reset from the server side, and the error must still be raised
				// on the pumping thread.
				RunFramesUntil(() => errors.Count > 0);
				Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread);
				// The first event argument is the SocketError, compared as an int.
				Assert.Equal((int)SocketError.ConnectionReset, (int)errors[0][0]);
				Assert.False(SocketManager.GetInstance().F_IsSocketConnect());
			}
			finally
			{
				EventMgr.GetInstance().RemoveEventHandler("SocketError" /* EM_EventType.SocketError (internal) */, onError);
				// The login logic reads the flag 50 ms after the error.
				Core.Timer.TimerHeap.F_AddTime(100);
				Core.Timer.TimerHeap.Tick();
				MU.Scence.GameLogin.LoginMgr.GetInstance().V_NetLogic.V_CloseSocketHandle = false;
			}
		}

		[Fact]
		public void CrossServerConnectionMarksItsMessagesAndEndsQuietly()
		{
			List<object[]> errors = new List<object[]>();
			Core.MVC.Notifier.StandardDelegate onError = args => errors.Add(args);
			EventMgr.GetInstance().AddEventHandler("SocketError", onError);
			LightSocket light = LightSocket.F_GetInstance();
			try
			{
				int port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
				// The LightSocket connection is used here instead of SocketManager.
				light.F_Connect("127.0.0.1", port, true, true);
				m_Server = m_Listener.AcceptTcpClient();
				RunFramesUntil(() => light.V_CrossServerState);
				Assert.Equal("127.0.0.1", light.V_CurrentIp);
				Assert.Equal(port, light.V_CurrentPort);

				byte[] frame = ByteSocket.F_EncodeFrame(Ping(5));
				m_Server.GetStream().Write(frame, 0, frame.Length);
				RunFramesUntil(() => s_Received.Count == 1);
				// Messages from the cross-server link are marked as not from the main server.
				Assert.False(s_Received[0].V_IsFromMainServer);

				m_Server.Close();
				// After the server closes, the link state drops, and further frames still raise no
				// SocketError.
				RunFramesUntil(() => !light.V_CrossServerState);
				for (int i = 0; i < 10; i++)
				{
					Frame();
				}
				// Losing the cross-server link is not the main connection's error.
				Assert.Empty(errors);
			}
			finally
			{
				// Closed in finally so a failed test does not leave the shared LightSocket
				// connected.
				light.F_Close(false, false);
				EventMgr.GetInstance().RemoveEventHandler("SocketError", onError);
			}
		}

		[Fact]
		public void OversizedFrameLengthIsRefused()
		{
			// A length field starting with 0x7f is refused with InvalidDataException.
			byte[] bad = new byte[] { 0x7f, 0, 0, 0, 0, 0, 0, 1 };
			Assert.Throws<InvalidDataException>(() => ByteSocket.F_ReadFrame(new MemoryStream(bad), out _, out _));
			// A header that promises more bytes than the stream holds throws EndOfStreamException.
			byte[] cut = new byte[] { 0, 0, 0, 8, 0, 0 };
			Assert.Throws<EndOfStreamException>(() => ByteSocket.F_ReadFrame(new MemoryStream(cut), out _, out _));
			// An empty stream returns false rather than throwing, which is the end-of-stream case
			// the send test treats as failure.
			Assert.False(ByteSocket.F_ReadFrame(new MemoryStream(new byte[0]), out _, out _));
		}
	}
}
