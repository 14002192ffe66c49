// Start-up and login tests. Rename to StartupTests.cs once GameEnter, SelectServerMgr and
// WebXmlConfig are in the build (sync.sh): until then they would break the test project.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using MU.Data.Net;
using MU.Scence.GameLogin;
using MU.Scence.GameLogin.Model;
using Xunit;

public class StartupTests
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

	// Step A: the shipped version XML names the art list and the chs edition's config file.
	[Fact]
	public void ShippedVersionXmlParsesIntoWebXmlConfig()
	{
		WebXmlConfig cfg = new WebXmlConfig(File.ReadAllText(Repo("Assets/Cdn/ver_1.xml")));
		Assert.Equal("ab.xml", cfg.V_Ab.V_Path);
		Assert.Equal(string.Empty, cfg.V_Ab80.V_Path);
		Assert.Equal("cfg.bytes", cfg.V_MultiLanguageDic[VersionType.chs].V_Config.V_Path);
		Assert.Equal(1, cfg.V_MultiLanguageDic[VersionType.chs].V_Config.V_Ver);
	}

	// Step D: the shipped server list fills the model and picks the logged-in server.
	[Fact]
	public void ServerListJsonFillsTheSelectServerModel()
	{
		SelectServerMgr mgr = SelectServerMgr.GetInstance();
		mgr.V_SelectServerMode.V_CurServerItem = null;
		Assert.Equal(string.Empty, mgr.F_ParseServerList(File.ReadAllText(Repo("Assets/Cdn/serverlist.json"))));
		Assert.Equal(2, mgr.V_SelectServerMode.V_ServerList.servers.Count);
		Assert.Equal(1, mgr.V_SelectServerMode.V_CurServerItem.serverId);
		Assert.Equal(9100, mgr.V_SelectServerMode.V_CurServerItem.port);
	}

	[Fact]
	public void AnUnreadableServerListKeepsTheOldOneAndReportsAnError()
	{
		SelectServerMgr mgr = SelectServerMgr.GetInstance();
		mgr.F_ParseServerList(File.ReadAllText(Repo("Assets/Cdn/serverlist.json")));
		ServerListDataMode before = mgr.V_SelectServerMode.V_ServerList;
		Assert.NotEqual(string.Empty, mgr.F_ParseServerList("not json"));
		Assert.Same(before, mgr.V_SelectServerMode.V_ServerList);
	}

	// A server in maintenance (state 4) or not chosen refuses the login.
	[Fact]
	public void MaintenanceOrMissingServerIsRefused()
	{
		SelectServerModel model = new SelectServerModel();
		Assert.False(model.F_CheckSelectedServer());
		model.V_CurServerItem = new ServerItem { serverId = 2, state = 4 };
		Assert.False(model.F_CheckSelectedServer());
		model.V_CurServerItem = new ServerItem { serverId = 1, state = 3 };
		Assert.True(model.F_CheckSelectedServer());
	}

	// The login button's call connects to the chosen server (a loopback listener here).
	[Fact]
	public void UserLoginConnectsToTheChosenServer()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		try
		{
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem = new ServerItem { serverId = 1, domain = "127.0.0.1", port = port, state = 3, name = "s1" };
			LoginMgr.GetInstance().V_NetLogic.F_UserLogin("tester", true, "", "");
			var accept = listener.AcceptTcpClientAsync();
			Assert.True(accept.Wait(5000));
			accept.Result.Dispose();
		}
		finally
		{
			// Closed on purpose, so the reset of this connection starts no relink under later tests.
			Core.Net.Sockets.SocketManager.GetInstance().F_CloseSocketCon(false);
			listener.Stop();
		}
	}

	// Role select: with no role the window opens in create mode; three roles fill the account.
	[Fact]
	public void AccountRoleSlotsDecideCreateOrChoose()
	{
		AccoutModle account = new AccoutModle();
		account.F_SetRoleList(new System.Collections.Generic.List<CharacterInfo>());
		Assert.Equal(-1L, account.F_GetSelectRoleID(0));
		Assert.True(account.F_GetIsCreateRole());
		var roles = new System.Collections.Generic.List<CharacterInfo>();
		for (int i = 0; i < AccoutModle.MAX_ROLE_NUM; i++)
		{
			roles.Add(new CharacterInfo { playerId = 100 + i });
		}
		account.F_SetRoleList(roles);
		Assert.Equal(100L, account.F_GetSelectRoleID(0));
		account.F_SetSelectChrIdx(2);
		Assert.Equal(102L, account.F_GetSelectRoleID(0));
		Assert.False(account.F_GetIsCreateRole());
	}
}
