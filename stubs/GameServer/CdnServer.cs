// Stands in for the game server and the resource CDN: the CDN half. Serves the files of one folder
// over HTTP on 127.0.0.1 (GET and HEAD; the query string, e.g. "?guid=...", is ignored).
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace GameServer
{
	public class CdnServer
	{
		private readonly string m_Root;
		private readonly HttpListener m_Listener = new HttpListener();

		public CdnServer(string pRoot, int pPort)
		{
			this.m_Root = Path.GetFullPath(pRoot);
			this.m_Listener.Prefixes.Add("http://127.0.0.1:" + pPort + "/");
		}

		public void F_Start()
		{
			Directory.CreateDirectory(this.m_Root);
			this.m_Listener.Start();
			Thread thread = new Thread(this.F_Loop);
			thread.IsBackground = true;
			thread.Start();
		}

		private void F_Loop()
		{
			while (this.m_Listener.IsListening)
			{
				HttpListenerContext ctx;
				try
				{
					ctx = this.m_Listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(_ => this.F_Serve(ctx));
			}
		}

		private void F_Serve(HttpListenerContext pCtx)
		{
			HttpListenerResponse res = pCtx.Response;
			try
			{
				string rel = Uri.UnescapeDataString(pCtx.Request.Url.AbsolutePath).TrimStart('/');
				string path = Path.GetFullPath(Path.Combine(this.m_Root, rel));
				bool inside = path.StartsWith(this.m_Root + Path.DirectorySeparatorChar, StringComparison.Ordinal);
				if (!inside || !File.Exists(path))
				{
					res.StatusCode = 404;
					Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " [cdn] 404 " + rel);
					return;
				}
				byte[] data = File.ReadAllBytes(path);
				res.StatusCode = 200;
				res.ContentType = "application/octet-stream";
				res.ContentLength64 = data.Length;
				if (pCtx.Request.HttpMethod != "HEAD")
				{
					res.OutputStream.Write(data, 0, data.Length);
				}
				Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " [cdn] " + pCtx.Request.HttpMethod + " " + rel + " " + data.Length + " bytes");
			}
			catch (Exception e)
			{
				Console.WriteLine("[cdn] " + e.Message);
				res.StatusCode = 500;
			}
			finally
			{
				res.Close();
			}
		}
	}
}
