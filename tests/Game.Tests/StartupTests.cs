// Start-up and login: an unreadable server list.
using System;
using System.IO;
using MU.Scence.GameLogin;
using MU.Scence.GameLogin.Model;
using Xunit;

public class StartupTests
{
	/// <summary>
	/// Walks up from the test binary's folder to the first one holding Game.csproj, then joins
	/// pPath to that folder.
	/// </summary>
	static string Repo(string pPath)
	{
		DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory);
		while (d != null && !File.Exists(Path.Combine(d.FullName, "Game.csproj")))
		{
			d = d.Parent;
		}
		return Path.Combine(d.FullName, pPath);
	}

	[Fact]
	public void AnUnreadableServerListKeepsTheOldOneAndReportsAnError()
	{
		SelectServerMgr mgr = SelectServerMgr.GetInstance();
		// Parses the shipped list first, so there is a known list in place before the bad input.
		mgr.F_ParseServerList(File.ReadAllText(Repo("Assets/Cdn/serverlist.json")));
		ServerListDataMode before = mgr.V_SelectServerMode.V_ServerList;
		Assert.NotEqual(string.Empty, mgr.F_ParseServerList("not json"));
		// Assert.Same checks that the held list is the same object as before, not just an equal
		// one.
		Assert.Same(before, mgr.V_SelectServerMode.V_ServerList);
	}
}
