// The start-up job as the program joins it: the first scene built as host/ builds it (GameEnter root,
// AllUIViewRoot, HotGameStart), frames run until the login window is open, then login -> role list ->
// role select. The CDN and the game server are loopback listeners on ephemeral ports in the test.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Core.Net.Sockets;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.GameLogin;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	[Collection("Engine")]
	public class StartupFlowTests
	{
		static string Repo(string pPath)
		{
			DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory);
			while (d != null && !File.Exists(Path.Combine(d.FullName, "Game.csproj")))
			{
				d = d.Parent;
			}
			return Path.Combine(d.FullName, pPath);
		}

		/// <summary>A small HTTP GET server: path -> bytes (404 otherwise).</summary>
		static TcpListener ServeHttp(Dictionary<string, byte[]> pFiles)
		{
			TcpListener http = new TcpListener(IPAddress.Loopback, 0);
			http.Start();
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						using (TcpClient c = http.AcceptTcpClient())
						using (NetworkStream s = c.GetStream())
						{
							StreamReader r = new StreamReader(s, Encoding.ASCII);
							string[] req = (r.ReadLine() ?? "GET / x").Split(' ');
							while (!string.IsNullOrEmpty(r.ReadLine())) { }
							byte[] body;
							string path = req[1].Split('?')[0].TrimStart('/');
							bool found = pFiles.TryGetValue(path, out body);
							body = body ?? new byte[0];
							byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
							s.Write(head, 0, head.Length);
							if (req[0] != "HEAD") s.Write(body, 0, body.Length);
						}
					}
				}
				catch (Exception) { }   // the listener was stopped
			}) { IsBackground = true }.Start();
			return http;
		}

		static bool RunUntil(Func<bool> pDone, int pSeconds)
		{
			DateTime end = DateTime.UtcNow.AddSeconds(pSeconds);
			while (!pDone() && DateTime.UtcNow < end)
			{
				EngineLoop.RunFrame();
				Thread.Sleep(10);
			}
			return pDone();
		}

		[Fact]
		public void FirstSceneStartsToLoginWindowThenLoginListsRolesAndSelectSendsReqSelectCharacter()
		{
			TcpListener game = new TcpListener(IPAddress.Loopback, 0);
			game.Start();
			int gamePort = ((IPEndPoint)game.LocalEndpoint).Port;
			string run = Guid.NewGuid().ToString("N");
			string cfgFile = Path.Combine(Path.GetTempPath(), "cfg-" + run + ".bytes");
			ConfigPacker.Pack(Repo("Assets/Config"), cfgFile);
			Dictionary<string, byte[]> cdn = new Dictionary<string, byte[]>
			{
				// A per-run version XML and config name, so nothing cached by an earlier run is reused.
				{ "ver_new.txt", Encoding.UTF8.GetBytes("ver_" + run + ".xml") },
				{ "ver_" + run + ".xml", Encoding.UTF8.GetBytes(File.ReadAllText(Repo("Assets/Cdn/ver_1.xml")).Replace("cfg.bytes", "cfg_" + run + ".bytes")) },
				{ "cfg_" + run + ".bytes", File.ReadAllBytes(cfgFile) },
				{ "ab.xml", File.ReadAllBytes(Repo("Assets/Cdn/ab.xml")) },
				{ "serverlist.json", Encoding.UTF8.GetBytes(File.ReadAllText(Repo("Assets/Cdn/serverlist.json")).Replace("9100", gamePort.ToString())) },
				{ "playlist.json", File.ReadAllBytes(Repo("Assets/Cdn/playlist.json")) },
				{ "serverstate.json", File.ReadAllBytes(Repo("Assets/Cdn/serverstate.json")) },
			};
			File.Delete(cfgFile);
			TcpListener http = ServeHttp(cdn);
			string url = "http://127.0.0.1:" + ((IPEndPoint)http.LocalEndpoint).Port + "/";

			// The game server's side: answer the login with one role; keep what the client sends.
			List<int> received = new List<int>();
			ReqLoginMessage login = null;
			ReqSelectCharacterMessage select = null;
			TcpClient client = null;
			new Thread(() =>
			{
				try
				{
					client = game.AcceptTcpClient();
					NetworkStream s = client.GetStream();
					int id;
					byte[] body;
					while (ByteSocket.F_ReadFrame(s, out id, out body))
					{
						lock (received) received.Add(id);
						if (id == 100201)
						{
							login = new ReqLoginMessage();
							login.read(body);
							ResCharacterInfosMessage roles = new ResCharacterInfosMessage { characters = new List<CharacterInfo>(), level = 12, zone = "1", uid = "10001" };
							CharacterInfo hero = new CharacterInfo { playerId = 10001, name = "s1.Hero", level = 12, job = 101, equips = new List<EquipInfo>() };
							for (int i = 0; i < 12; i++) hero.equips.Add(new EquipInfo());
							roles.characters.Add(hero);
							byte[] frame = ByteSocket.F_EncodeFrame(roles);
							s.Write(frame, 0, frame.Length);
						}
						else if (id == 100202)
						{
							ReqSelectCharacterMessage m = new ReqSelectCharacterMessage();
							m.read(body);
							select = m;
						}
					}
				}
				catch (Exception) { }   // the test closed the connection
			}) { IsBackground = true }.Start();

			GameObject root = null;
			try
			{
				// A fresh first scene: earlier tests' UI roots go, the window table is filled again by GameEnter.
				foreach (GameObject old in UnityEngine.Object.FindObjectsOfType<GameObject>())
				{
					if (old.transform.parent == null && old.name == "GameEnter") UnityEngine.Object.DestroyImmediate(old);
				}
				CWinList.m_WinPathDic.Clear();

				// What host/ does: the GameEnter root with its UI root and HotGameStart (and the logo it shows).
				root = new GameObject("GameEnter");
				GameObject uiRoot = new GameObject("AllUIViewRoot");
				uiRoot.transform.parent = root.transform;
				uiRoot.AddComponent<UIRoot>();
				GameObject logo = new GameObject("Logo");
				logo.transform.parent = uiRoot.transform;
				root.SetActive(false);
				HotGameStart start = root.AddComponent<HotGameStart>();
				typeof(HotGameStart).GetField("m_Logo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(start, logo.AddComponent<ScreenTexture>());
				root.SetActive(true);

				// HotGameStart adds GameEnter after the logo; its settings then point at this test's CDN.
				Assert.True(RunUntil(() => root.GetComponent<GameEnter>() != null, 15));
				DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.ResDownLoadURL, url);
				DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.ServerListUrl, url + "serverlist.json");
				DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.UserServerUrl, url + "playlist.json");
				DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.ServerState, url + "serverstate.json");
				DBMgr.GetInstance().V_SettingConfigDB.F_SaveSettingToLocal(EM_SettingConstant.ClickStateUrl, url + "clickstate");

				// Version check, config download and load, managers, then the login window with the server list.
				Assert.True(RunUntil(() => UIManager.GetInstance().F_GetWindowByType(EM_WinType.LoginView) != null
					&& SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem != null
					&& SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.port == gamePort, 40));
				Transform loginWin = UIManager.GetInstance().F_GetWindowByType(EM_WinType.LoginView).transform;
				Assert.Equal("s1 Local", loginWin.Find("m_TxtServerName").GetComponent<UILabel>().text);

				// The user's touches: the account, then the login button.
				loginWin.Find("m_InputUser").GetComponent<UIInput>().value = "tester";
				UICamera.Notify(loginWin.Find("m_BtnLogin").gameObject, "OnClick", null);
				Assert.True(RunUntil(() => UIManager.GetInstance().F_GetWindowByType(EM_WinType.SelRoleView) != null, 20));
				Assert.Equal("tester", login.name);
				Assert.Equal(1, login.serverId);
				lock (received) Assert.Equal(new[] { 1, 100201 }, received.GetRange(0, 2).ToArray());
				Transform roleWin = UIManager.GetInstance().F_GetWindowByType(EM_WinType.SelRoleView).transform;
				Assert.True(RunUntil(() => roleWin.Find("m_SelRoleList/Role1/v_RoleName").GetComponent<UILabel>().text == "Hero", 5));

				// Choosing the listed role and starting sends ReqSelectCharacter with its id (after the window's short cooldown).
				Assert.True(RunUntil(() =>
				{
					UICamera.Notify(roleWin.Find("ChooseRole_Panel/StartGameBtn").gameObject, "OnClick", null);
					return select != null;
				}, 10));
				Assert.Equal(10001L, select.playerId);
			}
			finally
			{
				// The user logs out (the game's own clean-up: socket closed without relink, account and role state reset).
				MU.Scence.Battle.BattleMgr.GetInstance().F_LoginOutCleanRes(true);
				if (client != null) client.Close();
				game.Stop();
				http.Stop();
				LoginMgr.GetInstance().V_NetLogic.V_CloseSocketHandle = false;
				Core.Timer.TimerHeap.F_Clear();
				UIManager.GetInstance().F_CloseOpenWin();
				EngineLoop.RunFrame();
				if (root != null) UnityEngine.Object.DestroyImmediate(root);
				EngineLoop.RunFrame();
			}
		}
	}
}
