// Stands in for the game server and the resource CDN. A console program on 127.0.0.1:
// the game socket, framed by the game's own ByteSocket code with its own Message classes, answered
// from a scenario file; and the CDN folder served over HTTP. It holds no game rules.
//
//   dotnet run --project stubs/GameServer [-- SCENARIO.json] [--port N] [--http-port N] [--cdn DIR]
//
// Settings (command line first, then environment, then default):
//   scenario   first plain argument | GAMESERVER_SCENARIO  | stubs/GameServer/scenarios/login.json
//   --port     socket port          | GAMESERVER_PORT      | 9100
//   --http-port CDN port            | GAMESERVER_HTTP_PORT | 9101
//   --cdn      CDN folder           | GAMESERVER_CDN       | Assets/Cdn
//   --config-tables  text tables     | GAMESERVER_CONFIG_TABLES | Assets/Config
//   --config-file    their CDN name  | GAMESERVER_CONFIG_FILE   | cfg.bytes (the config path of Assets/Cdn/ver_1.xml)
// The config file is packed from the text tables (ConfigPacker) when it is requested; it is never
// written into the repository.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string projectDir = F_ProjectDir();
			string scenarioPath = Environment.GetEnvironmentVariable("GAMESERVER_SCENARIO");
			string port = Environment.GetEnvironmentVariable("GAMESERVER_PORT");
			string httpPort = Environment.GetEnvironmentVariable("GAMESERVER_HTTP_PORT");
			string cdn = Environment.GetEnvironmentVariable("GAMESERVER_CDN");
			string tables = Environment.GetEnvironmentVariable("GAMESERVER_CONFIG_TABLES");
			string configFile = Environment.GetEnvironmentVariable("GAMESERVER_CONFIG_FILE");
			for (int i = 0; i < args.Length; i++)
			{
				string a = args[i];
				if (a == "--port" && i + 1 < args.Length)
				{
					port = args[++i];
				}
				else if (a == "--http-port" && i + 1 < args.Length)
				{
					httpPort = args[++i];
				}
				else if (a == "--cdn" && i + 1 < args.Length)
				{
					cdn = args[++i];
				}
				else if (a == "--config-tables" && i + 1 < args.Length)
				{
					tables = args[++i];
				}
				else if (a == "--config-file" && i + 1 < args.Length)
				{
					configFile = args[++i];
				}
				else if (!a.StartsWith("--", StringComparison.Ordinal))
				{
					scenarioPath = a;
				}
				else
				{
					Console.Error.WriteLine("usage: GameServer [SCENARIO.json] [--port N] [--http-port N] [--cdn DIR] [--config-tables DIR] [--config-file NAME]");
					return 2;
				}
			}
			if (string.IsNullOrEmpty(scenarioPath))
			{
				scenarioPath = Path.Combine(projectDir, "scenarios", "login.json");
			}
			string repo = Path.GetFullPath(Path.Combine(projectDir, "..", ".."));
			if (string.IsNullOrEmpty(cdn))
			{
				cdn = Path.Combine(repo, "Assets", "Cdn");
			}
			if (string.IsNullOrEmpty(tables))
			{
				tables = Path.Combine(repo, "Assets", "Config");
			}
			if (string.IsNullOrEmpty(configFile))
			{
				configFile = "cfg.bytes";
			}
			int socketPort = string.IsNullOrEmpty(port) ? 9100 : int.Parse(port);
			int cdnPort = string.IsNullOrEmpty(httpPort) ? 9101 : int.Parse(httpPort);
			Scenario.V_Port = socketPort;

			Scenario scenario = Scenario.F_Load(scenarioPath);
			Console.WriteLine("scenario " + Path.GetFullPath(scenarioPath));

			CdnServer cdnServer = new CdnServer(cdn, cdnPort);
			if (Directory.Exists(tables))
			{
				string tableDir = tables;
				cdnServer.F_AddPacked(configFile, () => ConfigPacker.Pack(tableDir));
			}
			cdnServer.F_Start();
			Console.WriteLine("cdn http://127.0.0.1:" + cdnPort + "/ from " + Path.GetFullPath(cdn)
				+ (Directory.Exists(tables) ? "; " + configFile + " packed from " + Path.GetFullPath(tables) : ""));

			TcpListener listener = new TcpListener(IPAddress.Loopback, socketPort);
			listener.Start();
			Console.WriteLine("game socket 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
			int next = 0;
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				ClientSession session = new ClientSession(++next, client, scenario);
				Thread thread = new Thread(session.F_Run);
				thread.IsBackground = true;
				thread.Start();
			}
		}

		// The folder holding GameServer.csproj, found upward from the program (bin/...) or the
		// current folder.
		private static string F_ProjectDir()
		{
			foreach (string start in new string[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
			{
				DirectoryInfo d = new DirectoryInfo(start);
				while (d != null)
				{
					if (File.Exists(Path.Combine(d.FullName, "GameServer.csproj")))
					{
						return d.FullName;
					}
					if (File.Exists(Path.Combine(d.FullName, "stubs", "GameServer", "GameServer.csproj")))
					{
						return Path.Combine(d.FullName, "stubs", "GameServer");
					}
					d = d.Parent;
				}
			}
			return Directory.GetCurrentDirectory();
		}
	}
}
