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

		/// <summary>The body of the frame with that message id the game server received, or null.</summary>
		static byte[] Received(List<KeyValuePair<int, byte[]>> pFrames, int pId)
		{
			lock (pFrames)
			{
				foreach (KeyValuePair<int, byte[]> f in pFrames)
				{
					if (f.Key == pId) return f.Value;
				}
			}
			return null;
		}

		[Fact]
		public void FirstSceneStartsToLoginWindowThenLoginListsRolesAndTheClickedRoleIsSelected()
		{
			RunToRoleWindow((roleWin, frames) =>
			{
				// A touch on the second role's slot chooses it; starting sends ReqSelectCharacter with its id (after
				// the window's short cooldown).
				UICamera.Notify(roleWin.Find("m_SelRoleList/Role2/v_Collider").gameObject, "OnClick", null);
				Assert.True(roleWin.Find("m_SelRoleList/Role2/v_RoleDespHighLight").gameObject.activeSelf);
				Assert.False(roleWin.Find("m_SelRoleList/Role1/v_RoleDespHighLight").gameObject.activeSelf);
				Assert.True(RunUntil(() =>
				{
					UICamera.Notify(roleWin.Find("ChooseRole_Panel/StartGameBtn").gameObject, "OnClick", null);
					return Received(frames, 100202) != null;
				}, 10));
				ReqSelectCharacterMessage select = new ReqSelectCharacterMessage();
				select.read(Received(frames, 100202));
				Assert.Equal(10003L, select.playerId);
			});
		}

		[Fact]
		public void RoleWindowCreateAlertsOnEmptyOrTooLongNameAndSendsReqCreateCharacterForValidOne()
		{
			RunToRoleWindow((roleWin, frames) =>
			{
				// The empty third slot opens create mode on the first class; the player types into the name input,
				// whose label is the window's name label (InputTxt), and confirms with the create button.
				UICamera.Notify(roleWin.Find("m_SelRoleList/Role3/v_Collider").gameObject, "OnClick", null);
				Assert.True(roleWin.Find("CreateRole_Panel").gameObject.activeSelf);
				Transform nameRow = roleWin.Find("CreateRole_Panel/m_UsernameGO");
				UIInput input = nameRow.Find("InputTxt/m_Input").GetComponent<UIInput>();
				GameObject confirm = roleWin.Find("CreateRole_Panel/m_CreateBtnObj/m_CreateConfirmButton").gameObject;
				int sent;
				lock (frames) sent = frames.Count;

				// The random-name button fills the input from q_namecfg.
				input.value = "";
				UICamera.Notify(nameRow.Find("RandomNameBtn").gameObject, "OnClick", null);
				Assert.NotEqual(string.Empty, nameRow.Find("InputTxt").GetComponent<UILabel>().text);

				// Config 796 bounds the name to 2..12 (a CJK character counts 2): each bad name shows the alert.
				foreach (string bad in new[] { "", "Abcdefghijklm", "勇者勇者勇者勇" })
				{
					input.value = bad;
					UICamera.Notify(confirm, "OnClick", null);
					BaseAlert alert = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemOneAlert);
					Assert.NotNull(alert);
					Assert.Equal(Localization.Get("selectCharacter_loginCharacterFailed_error1"), alert.transform.Find("m_txt_desc").GetComponent<UILabel>().text);
					UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemOneAlert);
					EngineLoop.RunFrame();
				}

				// A valid name (4 + 4 = 8) sends ReqCreateCharacter with it and the class's job, and is the first
				// frame since create mode opened (the heartbeat, 100206 every 5 s, aside): the bad names sent nothing.
				input.value = "勇者Hero";
				Predicate<KeyValuePair<int, byte[]>> sentSince = f => f.Key != 100206;
				Assert.True(RunUntil(() =>
				{
					UICamera.Notify(confirm, "OnClick", null);
					lock (frames) return frames.FindIndex(sent, sentSince) >= 0;
				}, 10));
				ReqCreateCharacterMessage create = new ReqCreateCharacterMessage();
				lock (frames)
				{
					KeyValuePair<int, byte[]> first = frames[frames.FindIndex(sent, sentSince)];
					Assert.Equal(100203, first.Key);
					create.read(first.Value);
				}
				Assert.Equal("勇者Hero", create.name);
				Assert.Equal((byte)((int)RoleType.RoleType_SM + 1), create.job);
			});
		}

		/// <summary>
		/// Builds the first scene as host/ does, logs in as "tester" against a loopback CDN and game server that
		/// lists two roles, then runs pAtRoleWindow on the open role window with the frames (id, body) the server
		/// receives. Logs out and cleans up afterwards.
		/// </summary>
		static void FreshTables()
		{
			typeof(DBMgr).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		}

		internal static void RunToRoleWindow(Action<Transform, List<KeyValuePair<int, byte[]>>> pAtRoleWindow)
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

			// The game server's side: answer the login with two roles; keep what the client sends.
			List<KeyValuePair<int, byte[]>> frames = new List<KeyValuePair<int, byte[]>>();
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
						lock (frames) frames.Add(new KeyValuePair<int, byte[]>(id, body));
						if (id == 100201)
						{
							ResCharacterInfosMessage roles = new ResCharacterInfosMessage { characters = new List<CharacterInfo>(), level = 12, zone = "1", uid = "10001" };
							CharacterInfo hero = new CharacterInfo { playerId = 10001, name = "s1.Hero", level = 12, job = 101, equips = new List<EquipInfo>() };
							CharacterInfo mira = new CharacterInfo { playerId = 10003, name = "s1.Mira", level = 8, job = 201, equips = new List<EquipInfo>() };
							for (int i = 0; i < 12; i++) hero.equips.Add(new EquipInfo());
							for (int i = 0; i < 12; i++) mira.equips.Add(new EquipInfo());
							roles.characters.Add(hero);
							roles.characters.Add(mira);
							byte[] frame = ByteSocket.F_EncodeFrame(roles);
							s.Write(frame, 0, frame.Length);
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
				// The start loads every table once, as in a fresh process: earlier tests' tables are dropped.
				FreshTables();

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
				ReqLoginMessage login = new ReqLoginMessage();
				login.read(Received(frames, 100201));
				Assert.Equal("tester", login.name);
				Assert.Equal(1, login.serverId);
				lock (frames) Assert.Equal(new[] { 1, 100201 }, new[] { frames[0].Key, frames[1].Key });
				Transform roleWin = UIManager.GetInstance().F_GetWindowByType(EM_WinType.SelRoleView).transform;
				Assert.True(RunUntil(() => roleWin.Find("m_SelRoleList/Role1/v_RoleName").GetComponent<UILabel>().text == "Hero", 5));
				pAtRoleWindow(roleWin, frames);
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
				FreshTables();
				UIManager.GetInstance().F_CloseOpenWin();
				EngineLoop.RunFrame();
				if (root != null) UnityEngine.Object.DestroyImmediate(root);
				EngineLoop.RunFrame();
			}
		}
	}
}
