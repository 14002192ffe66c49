using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Core.Net.Sockets;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// What several test classes share: the frame loop, touches and labels in a window, the scene and
	/// config tables the start-up builds, and the messages the client sends to a loopback server.
	/// </summary>
	internal static class Support
	{
		/// <summary>What GameEnter's Update drives (the asset loads and the frame listeners), then the engine's frame.</summary>
		internal static void Frames(int n)
		{
			for (int i = 0; i < n; i++)
			{
				EnterFrameManager.GetInstance().F_Update();
				EngineLoop.RunFrame();
			}
		}

		internal static void Click(Component win, string path)
		{
			Transform t = win.transform.Find(path);
			Assert.NotNull(t);
			UICamera.Notify(t.gameObject, "OnClick", null);
		}

		internal static string Text(Component win, string path)
		{
			return win.transform.Find(path).GetComponent<UILabel>().text;
		}

		/// <summary>Encodes a message the way the server sends it and hands it to its registered handler.</summary>
		internal static void Deliver(Message sent)
		{
			BattleMgr.GetInstance().F_InitScenceMgr();
			Message got = MessagePool.GetInstance().F_GetMessage(sent.getId());
			Assert.NotNull(got);
			Assert.Equal(sent.GetType(), got.GetType());
			Assert.True(got.read(sent.write()));
			MessagePool.GetInstance().F_SendHandler(sent.getId(), got);
		}

		/// <summary>
		/// The scene GameEnter builds: the entity views (AllViewMgr) and the UI root (CWinList on
		/// AllUIViewRoot) UIManager opens windows under, kept across scene loads as GameEnter keeps it.
		/// </summary>
		internal static Core.Panel.CWinList Scene()
		{
			UnityEngine.GameObject root = UnityEngine.GameObject.Find("GameEnter") ?? new UnityEngine.GameObject("GameEnter");
			UnityEngine.Object.DontDestroyOnLoad(root);
			UnityEngine.Transform uiRootTrans = root.transform.Find("AllUIViewRoot");
			UnityEngine.GameObject uiRoot = uiRootTrans != null ? uiRootTrans.gameObject : new UnityEngine.GameObject("AllUIViewRoot");
			uiRoot.transform.parent = root.transform;
			Core.Panel.CWinList winList = uiRoot.GetComponent<Core.Panel.CWinList>() ?? uiRoot.AddComponent<Core.Panel.CWinList>();
			if (Core.Panel.CWinList.m_WinPathDic.Count == 0)
			{
				winList.F_InitWinInfo();
			}
			Core.Panel.UIManager.GetInstance().F_SetWinList(winList);
			if (BattleMgr.GetInstance().V_AllViewMgr == null)
			{
				BattleMgr.GetInstance().V_AllViewMgr = root.GetComponent<AllViewMgr>() ?? root.AddComponent<AllViewMgr>();
			}
			return winList;
		}

		/// <summary>A shipped text table of Assets/Config, named for LoadTables.</summary>
		internal static string[] Shipped(string pTable)
		{
			List<string> lines = new List<string> { pTable };
			lines.AddRange(File.ReadAllLines(Path.Combine(Application.dataPath, "Config", pTable + ".txt")));
			return lines.ToArray();
		}

		/// <summary>The shipped tables of these names, packed and loaded as the start-up does.</summary>
		internal static void LoadShipped(params string[] pNames)
		{
			LoadTables(Array.ConvertAll(pNames, Shipped));
		}

		/// <summary>Runs frames (and the timers GameEnter ticks) for up to five seconds, until pDone (a file or web load waits for the thread pool).</summary>
		internal static void Until(Func<bool> pDone)
		{
			DateTime end = DateTime.Now.AddSeconds(5);
			while (!pDone() && DateTime.Now < end)
			{
				Frames(1);
				Core.Timer.TimerHeap.Tick();
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// Whether a label under the UI root (a system tip line, a window) shows the text, running frames for up to
		/// two seconds: SystemTips shows a queued tip line 0.2 s of frame time after the one before.
		/// </summary>
		internal static bool Shown(string text)
		{
			DateTime end = DateTime.Now.AddSeconds(2);
			do
			{
				Frames(1);
				foreach (UILabel l in GameObject.Find("GameEnter").GetComponentsInChildren<UILabel>(true))
				{
					if (l.text != null && l.text.Contains(text)) return true;
				}
				Thread.Sleep(10);
			}
			while (DateTime.Now < end);
			return false;
		}

		/// <summary>
		/// Runs frames until the window of the type is up (at most 600: the loader starts three loads every fifth frame,
		/// after those earlier windows and icons asked for), then four more for its Start.
		/// </summary>
		internal static T WaitFor<T>(MU.Define.EM_WinType pType) where T : Core.Panel.BaseWindow
		{
			Core.Panel.BaseWindow win = null;
			for (int i = 0; i < 600 && win == null; i++)
			{
				Frames(1);
				win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(pType);
			}
			Frames(4);
			return Assert.IsAssignableFrom<T>(win);
		}

		/// <summary>Opens the window anew (closing it first) and waits for it.</summary>
		internal static T Open<T>(MU.Define.EM_WinType pType) where T : Core.Panel.BaseWindow
		{
			Core.Panel.UIManager.GetInstance().F_CloseWin(pType);
			Frames(2);
			Core.Panel.UIManager.GetInstance().F_ShowWin(pType);
			return WaitFor<T>(pType);
		}

		internal static void Close(params MU.Define.EM_WinType[] pTypes)
		{
			foreach (MU.Define.EM_WinType t in pTypes)
			{
				Core.Panel.UIManager.GetInstance().F_CloseWin(t);
			}
			Frames(2);
		}

		/// <summary>
		/// Packs small config tables (name, header line, rows) and loads them through CfgManager as
		/// the start-up does; the caller then initialises the holders it needs.
		/// </summary>
		internal static void LoadTables(params string[][] tables)
		{
			string dir = Path.Combine(Path.GetTempPath(), "jt2-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, "tables"));
			try
			{
				foreach (string[] t in tables)
				{
					File.WriteAllLines(Path.Combine(dir, "tables", t[0] + ".txt"), t[1..]);
				}
				string file = Path.Combine(dir, "cfg.bytes");
				ConfigPacker.Pack(Path.Combine(dir, "tables"), file);
				bool loaded = false;
				CfgManager.GetInstance().loadCfg(file, () => loaded = true);
				Assert.True(loaded);
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		/// <summary>Runs pAct with SocketManager connected to a loopback server, then pRead on what the server receives.</summary>
		internal static void Connected(Action pAct, Action<NetworkStream> pRead, bool pLogin = false)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try
			{
				SocketManager.GetInstance().F_InitSocketCon("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, pLogin, true);
				using (TcpClient server = listener.AcceptTcpClient())
				{
					DateTime end = DateTime.Now.AddSeconds(5);
					while (!SocketManager.GetInstance().F_IsSocketConnect())
					{
						Assert.True(DateTime.Now < end, "timed out");
						EnterFrameManager.GetInstance().F_Update();
						Thread.Sleep(5);
					}
					pAct();
					pRead(server.GetStream());
				}
			}
			finally
			{
				SocketManager.GetInstance().F_CloseSocketCon(false);
				listener.Stop();
			}
		}

		/// <summary>
		/// Runs request with SocketManager connected to a loopback server (logged in or not) and returns
		/// the first frame with the given id, read back into its message class.
		/// </summary>
		internal static T Sent<T>(int id, Action request, bool pLogin = false) where T : Message, new()
		{
			T msg = new T();
			Connected(request, stream =>
			{
				stream.ReadTimeout = 5000;
				int got;
				byte[] body;
				List<int> seen = new List<int>();
				do
				{
					bool read;
					try
					{
						read = ByteSocket.F_ReadFrame(stream, out got, out body);
					}
					catch (IOException)
					{
						read = false;
						got = 0;
						body = null;
					}
					Assert.True(read, "no " + id + " after " + string.Join(",", seen));
					seen.Add(got);
				}
				while (got != id);
				Assert.True(msg.read(body));
			}, pLogin);
			return msg;
		}

		/// <summary>Runs pSend with SocketManager connected to a loopback server and returns the first T it wrote.</summary>
		internal static T Sent<T>(Action pSend) where T : Message, new()
		{
			return Sent<T>(new T().getId(), pSend);
		}

		/// <summary>The messages pAct wrote: those that arrive within pWaitMs of the last one.</summary>
		internal static List<KeyValuePair<int, byte[]>> SentAll(Action pAct, int pWaitMs = 500)
		{
			List<KeyValuePair<int, byte[]>> got = new List<KeyValuePair<int, byte[]>>();
			Connected(pAct, stream =>
			{
				stream.ReadTimeout = pWaitMs;
				try
				{
					int id;
					byte[] body;
					while (ByteSocket.F_ReadFrame(stream, out id, out body))
					{
						got.Add(new KeyValuePair<int, byte[]>(id, body));
					}
				}
				catch (IOException)
				{
				}
			});
			return got;
		}

		/// <summary>
		/// The ids of the messages pAct wrote, in the order sent; what the connection sends by itself is
		/// left out (the client version 1 and the session 100211 on connecting, the heartbeat 100206).
		/// </summary>
		internal static List<int> SentIds(Action pAct, int pWaitMs = 400)
		{
			List<int> ids = SentAll(pAct, pWaitMs).ConvertAll(kv => kv.Key);
			ids.RemoveAll(i => i == 1 || i == 100211 || i == 100206);
			return ids;
		}
	}
}
