using System;
using System.Text;
using MU.Base.DB;
using MU.Common;
using MU.Data.Net;
using UnityEngine;
using Xunit;

public class MiscTests
{
	// The flop panel's data (129201): its cards carry nested award beans, read through the
	// readBean<T>(0f) form the message classes use.
	[Fact]
	public void FlopDataDecodesItsCardsWithTheirAwards()
	{
		var sent = new ResFlopDataMessage { activeTimeString = "2026-12-01|2026-12-31", count = 2, cost = 50 };
		sent.fu_awardsInfo.Add(new AwardsInfo { rewards = "1001_2" });
		sent.flopInfos.Add(new CardInfo { index = 3, state = 1, fuZi = 7, awardsInfo = new AwardsInfo { rewards = "2002_1" } });

		var got = new ResFlopDataMessage();
		Assert.True(got.read(sent.write()));

		Assert.Equal(129201, got.getId());
		Assert.Equal(50, got.cost);
		Assert.Equal("1001_2", Assert.Single(got.fu_awardsInfo).rewards);
		var card = Assert.Single(got.flopInfos);
		Assert.Equal(3, card.index);
		Assert.Equal(7, card.fuZi);
		Assert.Equal("2002_1", card.awardsInfo.rewards);
	}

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

	// A recorded voice clip goes to the translation service as 16-bit PCM WAV of the recorded
	// part only (the cut length); 0 takes the whole clip.
	[Fact]
	public void VoiceClipIsEncodedAsWavOfTheRecordedPart()
	{
		AudioClip clip = AudioClip.Create("voice", 16000, 1, 8000, false);

		byte[] cut = UtilVoice.EncodeToWAV(clip, 4000);
		Assert.Equal("RIFF", Encoding.ASCII.GetString(cut, 0, 4));
		Assert.Equal("WAVE", Encoding.ASCII.GetString(cut, 8, 4));
		Assert.Equal(8000, BitConverter.ToInt32(cut, 24));
		Assert.Equal(4000 * 2, BitConverter.ToInt32(cut, 40));
		Assert.Equal(44 + 4000 * 2, cut.Length);

		byte[] whole = UtilVoice.EncodeToWAV(clip, 0);
		Assert.Equal(44 + 16000 * 2, whole.Length);
		Assert.Equal(36 + 16000 * 2, BitConverter.ToInt32(whole, 4));
	}
}
