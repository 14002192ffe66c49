// Stands in for the game server and the resource CDN: the CDN half. Serves the files of one folder
// over HTTP on 127.0.0.1 (GET and HEAD; the query string, e.g. "?guid=...", is ignored), plus
// files made when requested (the config file packed from the text tables) and files a scenario publishes
// during the run (a new version list). "translate?q=TEXT" answers
// TEXT unchanged (TranslateMgr's service); voice recognition is the files under voice/ (no text recognised).
// A POST to no file of the folder (a form: the feedback page's, to the address of q_global 849) is logged with its
// fields and taken ({"status":0}, the form service's answer).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace GameServer
{
	public class CdnServer
	{
		private readonly string m_Root;
		private readonly HttpListener m_Listener = new HttpListener();
		private readonly Dictionary<string, Func<byte[]>> m_Packed = new Dictionary<string, Func<byte[]>>();
		// Files a scenario published during the run (a new version list), served before the folder's.
		private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, byte[]> s_Published = new System.Collections.Concurrent.ConcurrentDictionary<string, byte[]>();

		public CdnServer(string pRoot, int pPort)
		{
			this.m_Root = Path.GetFullPath(pRoot);
			this.m_Listener.Prefixes.Add("http://127.0.0.1:" + pPort + "/");
		}

		/// <summary>From now on pName (a path under the root) is served with pText.</summary>
		public static void F_Publish(string pName, string pText)
		{
			s_Published[pName.TrimStart('/')] = System.Text.Encoding.UTF8.GetBytes(pText);
		}

		/// <summary>Serves pName (a path under the root) with what pMake returns at each request.</summary>
		public void F_AddPacked(string pName, Func<byte[]> pMake)
		{
			this.m_Packed[pName.TrimStart('/')] = pMake;
		}

		public void F_Start()
		{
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

		/// <summary>
		/// Stands in for the translation service (TranslateMgr, Google's answer format): the text
		/// comes back unchanged.
		/// </summary>
		private static byte[] F_Translate(string pText)
		{
			LitJson.JsonWriter w = new LitJson.JsonWriter();
			w.WriteObjectStart();
			w.WritePropertyName("data");
			w.WriteObjectStart();
			w.WritePropertyName("translations");
			w.WriteArrayStart();
			w.WriteObjectStart();
			w.WritePropertyName("translatedText");
			w.Write(pText ?? string.Empty);
			w.WriteObjectEnd();
			w.WriteArrayEnd();
			w.WriteObjectEnd();
			w.WriteObjectEnd();
			return System.Text.Encoding.UTF8.GetBytes(w.ToString());
		}

		private void F_Serve(HttpListenerContext pCtx)
		{
			HttpListenerResponse res = pCtx.Response;
			try
			{
				string rel = Uri.UnescapeDataString(pCtx.Request.Url.AbsolutePath).TrimStart('/');
				string path = Path.GetFullPath(Path.Combine(this.m_Root, rel));
				bool inside = path.StartsWith(this.m_Root + Path.DirectorySeparatorChar, StringComparison.Ordinal);
				Func<byte[]> make;
				byte[] data;
				byte[] published;
				if (s_Published.TryGetValue(rel, out published))
				{
					data = published;
				}
				else if (this.m_Packed.TryGetValue(rel, out make))
				{
					data = make();
				}
				else if (inside && File.Exists(path))
				{
					data = File.ReadAllBytes(path);
				}
				else if (rel == "translate")
				{
					data = F_Translate(pCtx.Request.QueryString["q"]);
				}
				else if (pCtx.Request.HttpMethod == "POST")
				{
					// A form posted to no file of the folder (the feedback of q_global 849): logged and taken.
					string form = new StreamReader(pCtx.Request.InputStream, System.Text.Encoding.UTF8).ReadToEnd();
					Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " [cdn] POST " + rel + " " + Uri.UnescapeDataString(form.Replace('+', ' ')));
					data = System.Text.Encoding.UTF8.GetBytes("{\"status\":0}");
				}
				else
				{
					res.StatusCode = 404;
					Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " [cdn] 404 " + rel);
					return;
				}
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
