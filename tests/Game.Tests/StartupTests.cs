// Start-up and login: the version XML the resource check reads, and the server list's and chosen
// server's refusals.
using System;
using System.IO;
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
}
