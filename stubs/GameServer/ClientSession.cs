// Stands in for the game server and the resource CDN: one client connection. Frames are read and
// written with the game's own ByteSocket framing; requests are decoded with the game's Message
// classes, logged, and answered with the scenario's replies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Core.Net.Sockets;
using LitJson;

namespace GameServer
{
	public class ClientSession
	{
		private readonly int m_No;
		private readonly TcpClient m_Client;
		private readonly NetworkStream m_Stream;
		private readonly Scenario m_Scenario;
		private readonly object m_WriteLock = new object();
		private volatile bool m_Closed;

		public ClientSession(int pNo, TcpClient pClient, Scenario pScenario)
		{
			this.m_No = pNo;
			this.m_Client = pClient;
			this.m_Client.NoDelay = true;
			this.m_Stream = pClient.GetStream();
			this.m_Scenario = pScenario;
		}

		public void F_Run()
		{
			this.F_Log("connected from " + this.m_Client.Client.RemoteEndPoint);
			try
			{
				this.F_Reply(this.m_Scenario.OnConnect, null);
				int id;
				byte[] body;
				while (!this.m_Closed && ByteSocket.F_ReadFrame(this.m_Stream, out id, out body))
				{
					Message request = null;
					string name;
					this.m_Scenario.RequestClasses.TryGetValue(id, out name);
					Type t = MessageTypes.F_Find(id, name, "Req");
					if (t == null)
					{
						this.F_Log("recv " + id + " (no message class, " + body.Length + " bytes)");
					}
					else
					{
						request = (Message)Activator.CreateInstance(t);
						try
						{
							request.read(body);
							this.F_Log("recv " + id + " " + t.Name + " " + F_ToJson(request));
						}
						catch (Exception e)
						{
							this.F_Log("recv " + id + " " + t.Name + " body does not decode: " + e.Message);
						}
					}
					this.F_Reply(this.m_Scenario.F_RepliesTo(id), request);
				}
				this.F_Log("client closed the connection");
			}
			catch (Exception e)
			{
				if (!this.m_Closed)
				{
					this.F_Log("connection ended: " + e.Message);
				}
			}
			finally
			{
				this.F_Close();
			}
		}

		// Replies with a delay are sent from another thread, so requests keep being read meanwhile.
		private void F_Reply(List<ScenarioReply> pReplies, Message pRequest)
		{
			if (!pReplies.Exists(r => r.DelayMs > 0))
			{
				this.F_Answer(pReplies, pRequest);
				return;
			}
			ThreadPool.QueueUserWorkItem(_ =>
			{
				try
				{
					this.F_Answer(pReplies, pRequest);
				}
				catch (Exception e)
				{
					if (!this.m_Closed)
					{
						this.F_Log("reply failed: " + e.Message);
					}
				}
			});
		}

		private void F_Answer(List<ScenarioReply> pReplies, Message pRequest)
		{
			foreach (ScenarioReply reply in pReplies)
			{
				if (reply.DelayMs > 0)
				{
					Thread.Sleep(reply.DelayMs);
				}
				if (this.m_Closed)
				{
					return;
				}
				if (reply.Close)
				{
					this.F_Log("closing the connection (scenario)");
					this.F_Close();
					return;
				}
				if (reply.Cdn != null)
				{
					foreach (string name in reply.Cdn.Keys)
					{
						CdnServer.F_Publish(name, (string)reply.Cdn[name]);
						this.F_Log("cdn now serves " + name + ": " + (string)reply.Cdn[name]);
					}
					continue;
				}
				Message msg = Scenario.F_Build(reply, pRequest);
				if (msg == null)
				{
					this.F_Log("not sent: no message class for " + reply.Id + " in the Game build");
					continue;
				}
				byte[] frame = ByteSocket.F_EncodeFrame(msg);
				lock (this.m_WriteLock)
				{
					this.m_Stream.Write(frame, 0, frame.Length);
				}
				this.F_Log("send " + msg.getId() + " " + msg.GetType().Name + " " + F_ToJson(msg));
			}
		}

		private void F_Close()
		{
			this.m_Closed = true;
			this.m_Client.Close();
		}

		private static string F_ToJson(Message pMsg)
		{
			try
			{
				return JsonMapper.ToJson(pMsg);
			}
			catch (Exception)
			{
				return "{...}";
			}
		}

		private void F_Log(string pText)
		{
			Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " [" + this.m_No + "] " + pText);
		}
	}
}
