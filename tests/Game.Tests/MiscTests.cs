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

	// A loopback stand-in for the recognition service, put into the VoiceTokenURL and VoiceServerURL
	// settings until disposed: a GET gets the token, a POST's body goes to answer, which gives the
	// reply's status line and body.
	sealed class VoiceService : IDisposable
	{
		readonly TcpListener m_Http = new TcpListener(IPAddress.Loopback, 0);
		readonly CSettingConfigDB m_Settings = DBMgr.GetInstance().V_SettingConfigDB;
		readonly string m_TokenUrl;
		readonly string m_ServerUrl;

		public VoiceService(string token, Func<string, string[]> answer)
		{
			m_Http.Start();
			string url = "http://127.0.0.1:" + ((IPEndPoint)m_Http.LocalEndpoint).Port + "/voice/";
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						using (TcpClient c = m_Http.AcceptTcpClient())
						using (NetworkStream s = c.GetStream())
						{
							string head = string.Empty;
							while (!head.EndsWith("\r\n\r\n"))
							{
								head += (char)s.ReadByte();
							}
							string[] reply = { "200 OK", "{\"access_token\":\"" + token + "\"}" };
							if (head.StartsWith("POST"))
							{
								int length = int.Parse(Array.Find(head.Split("\r\n"), l => l.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)).Substring(15).Trim());
								byte[] body = new byte[length];
								for (int read = 0; read < length; read += s.Read(body, read, length - read)) { }
								reply = answer(Encoding.UTF8.GetString(body));
							}
							byte[] bytes = Encoding.UTF8.GetBytes("HTTP/1.1 " + reply[0] + "\r\nContent-Length: " + Encoding.UTF8.GetByteCount(reply[1]) + "\r\nConnection: close\r\n\r\n" + reply[1]);
							s.Write(bytes, 0, bytes.Length);
						}
					}
				}
				catch (Exception) { }   // the listener was stopped
			}) { IsBackground = true }.Start();
			m_TokenUrl = m_Settings.F_GetSettingValue(EM_SettingConstant.VoiceTokenURL);
			m_ServerUrl = m_Settings.F_GetSettingValue(EM_SettingConstant.VoiceServerURL);
			m_Settings.F_SaveSettingToLocal(EM_SettingConstant.VoiceTokenURL, url + "token");
			m_Settings.F_SaveSettingToLocal(EM_SettingConstant.VoiceServerURL, url + "server_api");
		}

		public void Dispose()
		{
			m_Settings.F_SaveSettingToLocal(EM_SettingConstant.VoiceTokenURL, m_TokenUrl);
			m_Settings.F_SaveSettingToLocal(EM_SettingConstant.VoiceServerURL, m_ServerUrl);
			m_Http.Stop();
		}
	}

	// Sends the clips with their voice ids, asks for the token and waits (at most 500 frames) for a text.
	static void TranslateClips(long[] voiceIds, VoiceDelegate callback, Func<bool> done)
	{
		VoiceMgr voice = VoiceMgr.GetInstance();
		voice.F_AddCallback(callback);
		foreach (long voiceId in voiceIds)
		{
			int translateId = voice.F_GetTranslateId();
			voice.F_TranslateVoice(translateId, AudioClip.Create("voice", 16000, 1, 8000, false), 4000);
			voice.F_AddVoiceId(translateId, voiceId);
		}
		voice.F_ReqToken();
		for (int i = 0; i < 500 && !done(); i++)
		{
			Game.Tests.Support.Frames(1);
			Thread.Sleep(10);
		}
	}

	// Voice to text: VoiceMgr asks the recognition service (the VoiceTokenURL and VoiceServerURL
	// settings; a loopback listener here) for its token, then posts a recorded clip as 16-bit PCM WAV
	// of the recorded part only (the cut length); the service's text comes back to the callback with
	// the voice id the clip was given.
	[Fact]
	public void RecordedVoiceGoesToTheRecognitionServiceAsWavAndItsTextComesBack()
	{
		string posted = null;
		long gotId = 0;
		string gotText = null;
		using (new VoiceService("t-1", body => { posted = body; return new[] { "200 OK", "{\"result\":[\"hello\"]}" }; }))
		{
			TranslateClips(new long[] { 77 }, (id, text) => { gotId = id; gotText = text; }, () => gotText != null);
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

	// A clip the recognition service fails (it answers HTTP 500) is logged and dropped from the queue, and the
	// translate thread goes on: the next recorded clip is still posted and its text comes back.
	[Fact]
	public void AVoiceClipTheServiceFailsDoesNotStopTheNextClip()
	{
		int posts = 0;
		long gotId = 0;
		string gotText = null;
		using (new VoiceService("t-2", body => ++posts == 1 ? new[] { "500 Internal Server Error", string.Empty } : new[] { "200 OK", "{\"result\":[\"again\"]}" }))
		{
			TranslateClips(new long[] { 81, 82 }, (id, text) => { gotId = id; gotText = text; }, () => gotText != null);
		}

		Assert.Equal(2, posts);
		Assert.Equal(82, gotId);
		Assert.Equal("again", gotText);
	}
}
