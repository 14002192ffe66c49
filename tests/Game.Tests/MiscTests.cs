using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using MU.Base.DB;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using UnityEngine;
using Xunit;

public class MiscTests
{
	// The mail list (124101) as the mail model gets it: each summary becomes a CBaseMail whose
	// read and attachment flags are true only for the byte 1.
	[Fact]
	public void MailListSummariesBecomeClientMails()
	{
		var sent = new ResMailQueryListToClientMessage();
		sent.mailSummaryList.Add(new MailSummaryInfo { mailid = 9000000001L, szSenderName = "系统", szTitle = "奖励", btRead = 1, btAccessory = 0, nSendTime = 1700000000 });
		sent.mailSummaryList.Add(new MailSummaryInfo { mailid = 2, szSenderName = "a", szTitle = "b", btRead = 2, btAccessory = 1, nSendTime = 5 });

		var got = new ResMailQueryListToClientMessage();
		Assert.True(got.read(sent.write()));
		Assert.Equal(2, got.mailSummaryList.Count);

		var first = new CBaseMail(got.mailSummaryList[0]);
		Assert.Equal(9000000001L, first.V_Mailid);
		Assert.Equal("系统", first.V_SenderName);
		Assert.Equal("奖励", first.V_Title);
		Assert.True(first.V_Read);
		Assert.False(first.V_Accessory);
		Assert.Equal(1700000000, first.V_SendTime);

		var second = new CBaseMail(got.mailSummaryList[1]);
		Assert.False(second.V_Read);
		Assert.True(second.V_Accessory);
	}

	// Voice to text: VoiceMgr asks the recognition service (the VoiceTokenURL and VoiceServerURL
	// settings; a loopback listener here) for its token, then posts a recorded clip as 16-bit PCM WAV
	// of the recorded part only (the cut length); the service's text comes back to the callback with
	// the voice id the clip was given.
	[Fact]
	public void RecordedVoiceGoesToTheRecognitionServiceAsWavAndItsTextComesBack()
	{
		TcpListener http = new TcpListener(IPAddress.Loopback, 0);
		http.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)http.LocalEndpoint).Port + "/voice/";
		string posted = null;
		new Thread(() =>
		{
			try
			{
				while (true)
				{
					using (TcpClient c = http.AcceptTcpClient())
					using (NetworkStream s = c.GetStream())
					{
						string head = string.Empty;
						while (!head.EndsWith("\r\n\r\n"))
						{
							head += (char)s.ReadByte();
						}
						string answer = "{\"access_token\":\"t-1\"}";
						if (head.StartsWith("POST"))
						{
							int length = int.Parse(Array.Find(head.Split("\r\n"), l => l.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)).Substring(15).Trim());
							byte[] body = new byte[length];
							for (int read = 0; read < length; read += s.Read(body, read, length - read)) { }
							posted = Encoding.UTF8.GetString(body);
							answer = "{\"result\":[\"hello\"]}";
						}
						byte[] reply = Encoding.UTF8.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + Encoding.UTF8.GetByteCount(answer) + "\r\nConnection: close\r\n\r\n" + answer);
						s.Write(reply, 0, reply.Length);
					}
				}
			}
			catch (Exception) { }   // the listener was stopped
		}) { IsBackground = true }.Start();
		CSettingConfigDB settings = DBMgr.GetInstance().V_SettingConfigDB;
		string tokenUrl = settings.F_GetSettingValue(EM_SettingConstant.VoiceTokenURL);
		string serverUrl = settings.F_GetSettingValue(EM_SettingConstant.VoiceServerURL);
		settings.F_SaveSettingToLocal(EM_SettingConstant.VoiceTokenURL, url + "token");
		settings.F_SaveSettingToLocal(EM_SettingConstant.VoiceServerURL, url + "server_api");
		try
		{
			VoiceMgr voice = VoiceMgr.GetInstance();
			long gotId = 0;
			string gotText = null;
			voice.F_AddCallback((id, text) => { gotId = id; gotText = text; });
			int translateId = voice.F_GetTranslateId();
			voice.F_TranslateVoice(translateId, AudioClip.Create("voice", 16000, 1, 8000, false), 4000);
			voice.F_AddVoiceId(translateId, 77);
			voice.F_ReqToken();
			for (int i = 0; i < 500 && gotText == null; i++)
			{
				Game.Tests.Support.Frames(1);
				Thread.Sleep(10);
			}

			Assert.Equal(77, gotId);
			Assert.Equal("hello", gotText);
			JsonElement json = JsonDocument.Parse(posted).RootElement;
			Assert.Equal("wav", json.GetProperty("format").GetString());
			Assert.Equal("t-1", json.GetProperty("token").GetString());
			byte[] wav = Convert.FromBase64String(json.GetProperty("speech").GetString());
			Assert.Equal("RIFF", Encoding.ASCII.GetString(wav, 0, 4));
			Assert.Equal("WAVE", Encoding.ASCII.GetString(wav, 8, 4));
			Assert.Equal(8000, BitConverter.ToInt32(wav, 24));
			Assert.Equal(44 + 4000 * 2, wav.Length);
			Assert.Equal(wav.Length, json.GetProperty("len").GetInt32());
		}
		finally
		{
			settings.F_SaveSettingToLocal(EM_SettingConstant.VoiceTokenURL, tokenUrl);
			settings.F_SaveSettingToLocal(EM_SettingConstant.VoiceServerURL, serverUrl);
			http.Stop();
		}
	}

	// A clip the recognition service fails (it answers HTTP 500) is logged and dropped from the queue, and the
	// translate thread goes on: the next recorded clip is still posted and its text comes back.
	[Fact]
	public void AVoiceClipTheServiceFailsDoesNotStopTheNextClip()
	{
		TcpListener http = new TcpListener(IPAddress.Loopback, 0);
		http.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)http.LocalEndpoint).Port + "/voice/";
		int posts = 0;
		new Thread(() =>
		{
			try
			{
				while (true)
				{
					using (TcpClient c = http.AcceptTcpClient())
					using (NetworkStream s = c.GetStream())
					{
						string head = string.Empty;
						while (!head.EndsWith("\r\n\r\n"))
						{
							head += (char)s.ReadByte();
						}
						string status = "200 OK";
						string answer = "{\"access_token\":\"t-2\"}";
						if (head.StartsWith("POST"))
						{
							int length = int.Parse(Array.Find(head.Split("\r\n"), l => l.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)).Substring(15).Trim());
							byte[] body = new byte[length];
							for (int read = 0; read < length; read += s.Read(body, read, length - read)) { }
							posts++;
							status = posts == 1 ? "500 Internal Server Error" : status;
							answer = posts == 1 ? string.Empty : "{\"result\":[\"again\"]}";
						}
						byte[] reply = Encoding.UTF8.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + Encoding.UTF8.GetByteCount(answer) + "\r\nConnection: close\r\n\r\n" + answer);
						s.Write(reply, 0, reply.Length);
					}
				}
			}
			catch (Exception) { }   // the listener was stopped
		}) { IsBackground = true }.Start();
		CSettingConfigDB settings = DBMgr.GetInstance().V_SettingConfigDB;
		string tokenUrl = settings.F_GetSettingValue(EM_SettingConstant.VoiceTokenURL);
		string serverUrl = settings.F_GetSettingValue(EM_SettingConstant.VoiceServerURL);
		settings.F_SaveSettingToLocal(EM_SettingConstant.VoiceTokenURL, url + "token");
		settings.F_SaveSettingToLocal(EM_SettingConstant.VoiceServerURL, url + "server_api");
		try
		{
			VoiceMgr voice = VoiceMgr.GetInstance();
			long gotId = 0;
			string gotText = null;
			voice.F_AddCallback((id, text) => { gotId = id; gotText = text; });
			int failedId = voice.F_GetTranslateId();
			voice.F_TranslateVoice(failedId, AudioClip.Create("voice", 16000, 1, 8000, false), 4000);
			voice.F_AddVoiceId(failedId, 81);
			int nextId = voice.F_GetTranslateId();
			voice.F_TranslateVoice(nextId, AudioClip.Create("voice", 16000, 1, 8000, false), 4000);
			voice.F_AddVoiceId(nextId, 82);
			voice.F_ReqToken();
			for (int i = 0; i < 500 && gotText == null; i++)
			{
				Game.Tests.Support.Frames(1);
				Thread.Sleep(10);
			}

			Assert.Equal(2, posts);
			Assert.Equal(82, gotId);
			Assert.Equal("again", gotText);
		}
		finally
		{
			settings.F_SaveSettingToLocal(EM_SettingConstant.VoiceTokenURL, tokenUrl);
			settings.F_SaveSettingToLocal(EM_SettingConstant.VoiceServerURL, serverUrl);
			http.Stop();
		}
	}
}
