// Start-up and login jobs as the program joins them: the server list's group tabs, the server's
// version-update notice (103229) checked against the CDN and the update's confirm, the late download's
// tip starting and stopping the download, the refused logins (no server chosen, the server's reason), and
// the relink after the server drops the socket. The CDN and the game server are loopback listeners in the test.
// Prefabs used (Assets/prefabs.txt): UI/Window/Login/WinSelectServer, UI/Window/Alert/HotUpdate,
// UI/Window/Tip/WinDownResTip.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Core.Net.Sockets;
using Core.Panel;
using MU;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.GameLogin;
using MU.Scence.GameLogin.Logic;
using MU.Scence.GameLogin.Model;
using MU.Scence.GameSelCharacter;
using MU.Scence.GameResDownLoad;
using MU.Scence.GameResDownLoad.Model;
using MU.Tool;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("Engine")]
	public class StartupLoginJobTests
	{
		private const long LATE_SIZE = 4L * 1024 * 1024;

		private static string Repo(string pPath)
		{
			DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory);
			while (d != null && !File.Exists(Path.Combine(d.FullName, "Game.csproj")))
			{
				d = d.Parent;
			}
			return Path.Combine(d.FullName, pPath);
		}

		private static bool RunUntil(Func<bool> pDone, int pSeconds)
		{
			DateTime end = DateTime.UtcNow.AddSeconds(pSeconds);
			while (!pDone() && DateTime.UtcNow < end)
			{
				EngineLoop.RunFrame();
				Thread.Sleep(10);
			}
			return pDone();
		}

		private static void Click(Transform pWin, string pPath)
		{
			UICamera.Notify(pWin.Find(pPath).gameObject, "OnClick", null);
		}

		/// <summary>
		/// A loopback CDN: path -> bytes (404 otherwise), each served path noted in pServed. "late.zip" is
		/// LATE_SIZE bytes sent slowly, in 16 KB pieces, until the client hangs up.
		/// </summary>
		private static TcpListener ServeCdn(Dictionary<string, byte[]> pFiles, List<string> pServed)
		{
			TcpListener http = new TcpListener(IPAddress.Loopback, 0);
			http.Start();
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						TcpClient c = http.AcceptTcpClient();
						new Thread(() =>
						{
							try
							{
								using (c)
								using (NetworkStream s = c.GetStream())
								{
									StreamReader r = new StreamReader(s, Encoding.ASCII);
									string path = (r.ReadLine() ?? "GET / x").Split(' ')[1].Split('?')[0].TrimStart('/');
									while (!string.IsNullOrEmpty(r.ReadLine())) { }
									lock (pServed) pServed.Add(path);
									byte[] body;
									bool slow = path == "late.zip";
									bool found;
									lock (pFiles) found = pFiles.TryGetValue(path, out body) || slow;
									long length = slow ? LATE_SIZE : (body ?? new byte[0]).Length;
									byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Length: " + (found ? length : 0) + "\r\nConnection: close\r\n\r\n");
									s.Write(head, 0, head.Length);
									if (!slow)
									{
										if (found) s.Write(body, 0, body.Length);
										return;
									}
									byte[] piece = new byte[16 * 1024];
									for (long sent = 0; sent < length; sent += piece.Length)
									{
										s.Write(piece, 0, piece.Length);
										Thread.Sleep(20);
									}
								}
							}
							catch (Exception) { }   // the client hung up
						}) { IsBackground = true }.Start();
					}
				}
				catch (Exception) { }   // the listener was stopped
			}) { IsBackground = true }.Start();
			return http;
		}

		private static bool Served(List<string> pServed, string pPath)
		{
			lock (pServed) return pServed.Contains(pPath);
		}

		/// <summary>
		/// Runs pAct with the chosen server a loopback listener, the game server's side; afterwards the
		/// socket is closed as a logout closes it, and the error path's timers run out without a relink.
		/// </summary>
		private static void OnGameServer(Action<TcpListener> pAct)
		{
			// The settings the start-up reads (urlConfig).
			DBMgr.GetInstance().F_CreateSettingConfigDB();
			TcpListener game = new TcpListener(IPAddress.Loopback, 0);
			game.Start();
			SelectServerModel model = SelectServerMgr.GetInstance().V_SelectServerMode;
			ServerItem kept = model.V_CurServerItem;
			model.V_CurServerItem = new ServerItem { serverId = 1, state = 1, domain = "127.0.0.1", port = ((IPEndPoint)game.LocalEndpoint).Port };
			LoginNetLogic net = LoginMgr.GetInstance().V_NetLogic;
			try
			{
				pAct(game);
			}
			finally
			{
				net.V_CloseSocketHandle = true;
				SocketManager.GetInstance().F_CloseSocketCon(false);
				net.F_StopCheckNet();
				for (int i = 0; i < 3; i++)
				{
					Core.Timer.TimerHeap.F_AddTime(2000);
					Core.Timer.TimerHeap.Tick();
				}
				net.V_CloseSocketHandle = false;
				model.V_CurServerItem = kept;
				UIManager.GetInstance().F_CloseAllAlert();
				Close(EM_WinType.LoginView);
				game.Stop();
			}
		}

		/// <summary>Accepts the client's connection; the frames (id, body) it sends are read into pFrames as they come.</summary>
		private static TcpClient Accept(TcpListener pGame, List<KeyValuePair<int, byte[]>> pFrames)
		{
			Until(() => pGame.Pending());
			Assert.True(pGame.Pending(), "no connection");
			TcpClient c = pGame.AcceptTcpClient();
			new Thread(() =>
			{
				try
				{
					int id;
					byte[] body;
					while (ByteSocket.F_ReadFrame(c.GetStream(), out id, out body))
					{
						lock (pFrames) pFrames.Add(new KeyValuePair<int, byte[]>(id, body));
					}
				}
				catch (Exception) { }   // the connection was closed
			}) { IsBackground = true }.Start();
			return c;
		}

		/// <summary>The body of the first frame with that id the server received, or null.</summary>
		private static byte[] Got(List<KeyValuePair<int, byte[]>> pFrames, int pId)
		{
			lock (pFrames) return pFrames.Find(f => f.Key == pId).Value;
		}

		private static void Reply(TcpClient pClient, params Message[] pMsgs)
		{
			foreach (Message m in pMsgs)
			{
				byte[] frame = ByteSocket.F_EncodeFrame(m);
				pClient.GetStream().Write(frame, 0, frame.Length);
			}
		}

		[Fact]
		public void RefusedLoginShowsTheReasonsText()
		{
			Scene();
			OnGameServer(game =>
			{
				// With no server chosen the login button refuses the login with its tip.
				Transform win = Open<UI.Login.WinLoginView>(EM_WinType.LoginView).transform;
				SelectServerModel model = SelectServerMgr.GetInstance().V_SelectServerMode;
				ServerItem chosen = model.V_CurServerItem;
				model.V_CurServerItem = null;
				win.Find("m_InputUser").GetComponent<UIInput>().value = "tester";
				Click(win, "m_BtnLogin");
				Func<bool> tip = () => Array.Exists(UIManager.GetInstance().F_GetTipsByType(EM_TipsType.SystemTips)?.GetComponentsInChildren<UILabel>(true) ?? new UILabel[0], l => l.text == "请选择服务器");
				Until(tip);
				Assert.True(tip(), "no tip for the login with no server");
				model.V_CurServerItem = chosen;

				// The login window's button logs in (F_UserLogin): the account goes out (100201), refused for reason 3.
				List<KeyValuePair<int, byte[]>> frames = new List<KeyValuePair<int, byte[]>>();
				LoginMgr.GetInstance().V_NetLogic.F_UserLogin("tester", true);
				using (TcpClient c = Accept(game, frames))
				{
					Until(() => Got(frames, 100201) != null);
					ReqLoginMessage login = new ReqLoginMessage();
					Assert.True(login.read(Got(frames, 100201)));
					Assert.Equal("tester", login.name);
					Reply(c, new ResLoginFailedMessage { reason = 3 });
					Until(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemOneAlert) != null);
					BaseAlert alert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemOneAlert);
					Assert.Equal("登录失败（原因3），请稍后重试", Text(alert, "m_txt_desc"));
				}
			});
		}

		[Fact]
		public void DroppedSocketRelinksBySessionAndARefusedRelinkGoesBackToTheLoginWindow()
		{
			// In the game (past role select) with the session id the role's login gave.
			Scene();
			SelCharacterMgr.GetInstance().F_InitScenceMgr();
			GameResDownLoadMgr.GetInstance().V_IsInLogin = false;
			Deliver(new ResMyPlayerInfoMessage { personId = 10001, name = "Hero", level = 12 });
			Deliver(new ResSessionIdUpdateMessage { sessionId = "session-10001" });
			int map = SceneMgr.GetInstance().V_CurrentMapId;
			MU.Entity.UserModel user = BattleMgr.GetInstance().V_UserModel;
			OnGameServer(game =>
			{
				SocketManager.GetInstance().F_InitSocketCon("127.0.0.1", ((IPEndPoint)game.LocalEndpoint).Port, false, true);
				List<KeyValuePair<int, byte[]>> frames = new List<KeyValuePair<int, byte[]>>();
				TcpClient conn = Accept(game, frames);
				Until(() => SocketManager.GetInstance().F_IsSocketConnect());
				for (int drop = 0; drop < 2; drop++)
				{
					// The server drops the socket: AutoRelink connects again and logs in by the session (100211).
					conn.Close();
					frames = new List<KeyValuePair<int, byte[]>>();
					conn = Accept(game, frames);
					Until(() => Got(frames, 100211) != null);
					ReqLoginForSessionIDMessage relink = new ReqLoginForSessionIDMessage();
					Assert.True(relink.read(Got(frames, 100211)));
					Assert.Equal("session-10001", relink.sessionId);
					if (drop == 0)
					{
						// Accepted on the same map: the load is only finished (101207, 101219), the player kept.
						Reply(conn, new ResSessionIDFailedMessage { success = true }, new ResLoginSuccessMessage { mapId = map, serverId = 1, extraPram = 1 });
						Until(() => Got(frames, 101219) != null);
						Assert.NotNull(Got(frames, 101219));
						Assert.NotNull(Got(frames, 101207));
						Assert.Null(Got(frames, 100204));
						Assert.Same(user, BattleMgr.GetInstance().V_UserModel);
						Assert.Equal("Hero", user.V_Name);
						// The error path's guard clears 1950 ms after the drop.
						Core.Timer.TimerHeap.F_AddTime(2000);
						Core.Timer.TimerHeap.Tick();
					}
				}

				// The second relink is refused: its alert's OK logs out to the login window.
				Reply(conn, new ResSessionIDFailedMessage { success = false });
				Until(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemOneAlert) != null);
				BaseAlert alert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemOneAlert);
				Assert.Equal("Your session has expired. Please log in again", Text(alert, "m_txt_desc"));
				Click(alert.transform, "m_btn_sure");
				WaitFor<UI.Login.WinLoginView>(EM_WinType.LoginView);
				Assert.False(SocketManager.GetInstance().F_IsSocketConnect());
				conn.Close();
			});
		}

		[Fact]
		public void ServerListTabListsItsGroupAndPickingAServerMakesItCurrent()
		{
			Scene();
			SelectServerModel model = SelectServerMgr.GetInstance().V_SelectServerMode;
			// The shipped list (2 servers) picks the logged-in server, s1 on this machine's port.
			model.V_CurServerItem = null;
			Assert.Equal(string.Empty, SelectServerMgr.GetInstance().F_ParseServerList(File.ReadAllText(Repo("Assets/Cdn/serverlist.json"))));
			Assert.Equal(2, model.V_ServerList.servers.Count);
			ServerItem s1 = model.V_CurServerItem;
			Assert.Equal(1, s1.serverId);
			Assert.Equal(9100, s1.port);
			model.V_CurSelGrop = null;
			try
			{
				BaseWindow win = null;
				UIManager.GetInstance().F_ShowWin(EM_WinType.WinSelectSever, false, w => win = w, false);
				Assert.True(RunUntil(() => win != null && win.transform.Find("m_ServerGrid/server0") != null, 5));
				for (int i = 0; i < 3; i++) EngineLoop.RunFrame();
				Transform t = win.transform;

				// It opens on the first tab, the logged-in servers; the tabs starting up switch nothing.
				Assert.Equal("s1 Local", t.Find("m_ServerGrid/server0/m_ServerName").GetComponent<UILabel>().text);
				Assert.True(t.Find("m_ServerGrid/server1") == null || !t.Find("m_ServerGrid/server1").gameObject.activeSelf);

				// The "1-10" tab's toggle lists its servers, the one in maintenance among them.
				Transform groupTab = null;
				foreach (Transform tog in t.Find("m_TogGrid"))
				{
					if (tog.gameObject.activeSelf && tog.Find("m_TxtGroupActive").GetComponent<UILabel>().text == "1-10") groupTab = tog;
				}
				Click(groupTab, "m_TogBtn");
				Assert.Equal("1-10", model.V_CurSelGrop);
				Assert.True(t.Find("m_ServerGrid/server1").gameObject.activeSelf);
				Assert.Equal("s2 Maintenance", t.Find("m_ServerGrid/server1/m_ServerName").GetComponent<UILabel>().text);

				// Picking it makes it the current server (which the login then refuses) and closes the list.
				Click(t, "m_ServerGrid/server1");
				Assert.Equal(2, model.V_CurServerItem.serverId);
				Assert.False(model.F_CheckSelectedServer());
				Assert.True(RunUntil(() => UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSelectSever) == null, 5));
			}
			finally
			{
				model.F_SetCurServerItem(s1);
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinSelectSever);
				EngineLoop.RunFrame();
			}
		}

		[Fact]
		public void VersionNoticeOffersTheUpdateOnlyWhenTheCdnHasANewerVersion()
		{
			Scene();
			// As GameEnter starts: the edition (chs) picks the config entry of the version lists; the login net
			// logic registers the start-up messages, the version-update notice among them.
			VersionManager.Init();
			LoginMgr.GetInstance();
			LoadShipped("q_systemmessage");
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			string run = Guid.NewGuid().ToString("N");
			Dictionary<string, byte[]> files = new Dictionary<string, byte[]>
			{
				{ "ver_new.txt", Encoding.UTF8.GetBytes("ver_a" + run + ".xml") },
				{ "ver_a" + run + ".xml", Encoding.UTF8.GetBytes(File.ReadAllText(Repo("Assets/Cdn/ver_1.xml")).Replace("ab.xml", "ab_" + run + ".xml")) },
				{ "ver_b" + run + ".xml", File.ReadAllBytes(Repo("Assets/Cdn/ver_2.xml")) },
				{ "ab_" + run + ".xml", File.ReadAllBytes(Repo("Assets/Cdn/ab.xml")) },
				{ "ab.xml", File.ReadAllBytes(Repo("Assets/Cdn/ab.xml")) },
			};
			List<string> served = new List<string>();
			TcpListener http = ServeCdn(files, served);
			CSettingConfigDB settings = DBMgr.GetInstance().V_SettingConfigDB;
			string url = settings.F_GetSettingValue(EM_SettingConstant.ResDownLoadURL);
			string cfgVer = settings.F_GetSettingValue(EM_SettingConstant.ConfigVer);
			settings.F_SaveSettingToLocal(EM_SettingConstant.ResDownLoadURL, "http://127.0.0.1:" + ((IPEndPoint)http.LocalEndpoint).Port + "/");
			settings.F_SaveSettingToLocal(EM_SettingConstant.ConfigVer, "1");
			ResVersionUpdateMessage notice = new ResVersionUpdateMessage { updateInfo = "New dungeons", type = 1 };
			try
			{
				// The CDN still lists config version 1, the one the client has: once the check has read the lists
				// (the art list last), nothing is offered.
				Support.Deliver(notice);
				Assert.True(RunUntil(() => Served(served, "ab_" + run + ".xml"), 10));
				DateTime settle = DateTime.UtcNow.AddMilliseconds(300);
				RunUntil(() => DateTime.UtcNow > settle, 1);
				OnlineHotUpdateMgr.GetInstance().OpenHotUpdateDetail();
				Assert.Null(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.HotUpdate));

				// A newer version list on the CDN: the next notice's check offers it, and the update icon's
				// click opens the alert with its size and the notice's text.
				lock (files) files["ver_new.txt"] = Encoding.UTF8.GetBytes("ver_b" + run + ".xml");
				Support.Deliver(notice);
				Assert.True(RunUntil(() =>
				{
					OnlineHotUpdateMgr.GetInstance().OpenHotUpdateDetail();
					return UIManager.GetInstance().F_GetAlertByType(EM_AlertType.HotUpdate) != null;
				}, 10));
				BaseAlert alert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.HotUpdate);
				Assert.Equal(string.Format(Localization.Get("design_update_title_2"), "1.00KB", "New dungeons"), alert.transform.Find("m_ContentLabel").GetComponent<UILabel>().text);

				// Its OK asks again (189002); confirming drops the update and logs out to the login window.
				Frames(2);
				Click(alert.transform, "m_OkBtn");
				Assert.True(RunUntil(() => UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert) != null, 5));
				BaseAlert again = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert);
				Assert.Equal("The game restarts to download the update. Update now?", Text(again, "m_txt_desc"));
				Frames(2);
				Click(again.transform, "m_btn_sure");
				WaitFor<UI.Login.WinLoginView>(EM_WinType.LoginView);
				OnlineHotUpdateMgr.GetInstance().OpenHotUpdateDetail();
				Assert.Null(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.HotUpdate));
			}
			finally
			{
				LoginMgr.GetInstance().V_NetLogic.V_CloseSocketHandle = false;
				Close(EM_WinType.LoginView);
				OnlineHotUpdateMgr.GetInstance().F_ClearUpdateIcon();
				UIManager.GetInstance().F_CloseAllAlert();
				settings.F_SaveSettingToLocal(EM_SettingConstant.ResDownLoadURL, url);
				settings.F_SaveSettingToLocal(EM_SettingConstant.ConfigVer, cfgVer);
				http.Stop();
				EngineLoop.RunFrame();
			}
		}

		[Fact]
		public void LateDownloadTipStartsTheDownloadAndItsStopButtonStopsIt()
		{
			Scene();
			GameResDownLoadMgr mgr = GameResDownLoadMgr.GetInstance();
			GameResDownLoadModel model = mgr.V_DownLoadModel;
			CSettingConfigDB settings = DBMgr.GetInstance().V_SettingConfigDB;
			EM_SettingConstant[] keys = { EM_SettingConstant.BuildType, EM_SettingConstant.ResDownLoadURL, EM_SettingConstant.ArtVer80 };
			string[] kept = Array.ConvertAll(keys, k => settings.F_GetSettingValue(k));
			WebXmlConfig web = model.V_WebXmlConfig;
			List<string> served = new List<string>();
			TcpListener http = ServeCdn(new Dictionary<string, byte[]>(), served);
			string saved = PathHelper.GetInstance().F_PathCombineRes("late.zip");
			File.Delete(saved);
			Func<long> savedSize = () => File.Exists(saved) ? new FileInfo(saved).Length : 0L;

			// An asset-bundle build (the only kind with late resources) that has not taken them yet; the
			// server's late list holds one package.
			settings.F_SaveSettingToLocal(EM_SettingConstant.BuildType, ((int)EM_BuildType.DldjmAssetBuild).ToString());
			settings.F_SaveSettingToLocal(EM_SettingConstant.ResDownLoadURL, "http://127.0.0.1:" + ((IPEndPoint)http.LocalEndpoint).Port + "/");
			settings.F_SaveSettingToLocal(EM_SettingConstant.ArtVer80, "0");
			model.V_WebXmlConfig = new WebXmlConfig(File.ReadAllText(Repo("Assets/Cdn/ver_1.xml")));
			model.V_Ab80XmlConfig = new AbXmlConfig("<abinfo><abitem ver=\"1\" path=\"late.zip|" + LATE_SIZE + "\" size=\"" + LATE_SIZE + "\"/></abinfo>");
			model.ClearLoader();
			try
			{
				BaseWindow tip = null;
				UIManager.GetInstance().F_ShowWin(EM_WinType.DownResTip, false, w => tip = w, false);
				Assert.True(RunUntil(() => tip != null, 5));
				EngineLoop.RunFrame();
				Assert.Equal(string.Format(Localization.Get("design_down_desc7"), "4.00MB"), tip.transform.Find("m_TotalSizeLab").GetComponent<UILabel>().text);

				// On Wi-Fi the tip's continue button starts the download of the package.
				Click(tip.transform, "ContinueBtn");
				Assert.IsType<ArtLoader>(model.V_CurLoader);
				Assert.True(RunUntil(() => savedSize() > 0, 10));

				// The stop button (on the tip the main UI's button opens again) ends it: the loader goes and the
				// file stops growing short of its size.
				UIManager.GetInstance().F_ShowWin(EM_WinType.DownResTip, false, w => tip = w, false);
				EngineLoop.RunFrame();
				Click(tip.transform, "StopBtn");
				Assert.Null(model.V_CurLoader);
				Thread.Sleep(300);
				long stopped = savedSize();
				Thread.Sleep(500);
				Assert.Equal(stopped, savedSize());
				Assert.True(stopped < LATE_SIZE);
			}
			finally
			{
				model.ClearLoader();
				for (int i = 0; i < keys.Length; i++)
				{
					settings.F_SaveSettingToLocal(keys[i], kept[i]);
				}
				model.V_WebXmlConfig = web;
				model.V_Ab80XmlConfig = null;
				mgr.m_IsStop = false;
				HttpManager.V_StopLateDown = false;
				UIManager.GetInstance().F_CloseWin(EM_WinType.DownResTip);
				http.Stop();
				EngineLoop.RunFrame();
				Thread.Sleep(100);
				File.Delete(saved);
			}
		}
	}
}
