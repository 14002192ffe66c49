// What issues 77 and 78 left: the mining tab's tip window, the worship panel's counts and cool-downs from the
// server's worship messages, and the chat strip's guild voice button and the team button's level refusal.
using System.Collections.Generic;
using System.Threading;
using Core.Panel;
using Core.Sound;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class MainUiLeftoversTests
	{
		// Issue 78 item 7: a level-8 player in a team and a guild sees both voice buttons; the team line needs level
		// 10 (q_global 641): its hold shows 108008 and sends nothing, while the guild line, which has no level gate,
		// goes out on the guild channel (111205).
		[Fact]
		public void BelowTheTeamLevelTheTeamHoldIsRefusedAndTheGuildHoldSends()
		{
			LoadShipped("q_global", "q_systemmessage");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_SystemmessageConfigDB.F_InitConfigInfo();
			Scene();
			ResMyPlayerInfoMessage info = new ResMyPlayerInfoMessage { personId = 7812, name = "hero", level = 8, guildName = "s1.Lions" };
			info.attributes.Add(new PlayerAttributeItem { type = (int)EM_Property.TEAMID, value = 501 });
			info.attributes.Add(new PlayerAttributeItem { type = (int)EM_Property.GUILDID, value = 77 });
			Deliver(info);
			SoundManager.GetInstance().F_CreatSoundList(GameObject.Find("GameEnter").transform);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			Transform strip = main.transform.Find("ChatMainUIButton");
			try
			{
				Assert.True(strip.Find("m_Grid/m_GuildBtn").gameObject.activeSelf);
				GameObject team = strip.Find("m_Grid/m_TeamBtn/m_TeamVoiceChat").gameObject;
				List<int> sent = SentIds(() =>
				{
					UICamera.Notify(team, "OnPress", true);
					Assert.False(strip.Find("m_VoiceIcon").gameObject.activeSelf);
					Thread.Sleep(1100);
					UICamera.Notify(team, "OnPress", false);
				});
				Assert.DoesNotContain(111205, sent);
				Assert.True(Shown("Team voice chat opens at level 10"));
				GameObject guild = strip.Find("m_Grid/m_GuildBtn/m_GuildVoiceChat").gameObject;
				ReqVChatMessage line = Sent<ReqVChatMessage>(111205, () =>
				{
					UICamera.Notify(guild, "OnPress", true);
					Thread.Sleep(1100);
					UICamera.Notify(guild, "OnPress", false);
				});
				Assert.Equal((int)EM_ChatType.GROUP, line.chattype);
			}
			finally
			{
				ResPlayerAttributeChangeMessage left = new ResPlayerAttributeChangeMessage();
				left.attributeChangeList.Add(new PlayerAttributeItem { type = (int)EM_Property.TEAMID, value = 0 });
				left.attributeChangeList.Add(new PlayerAttributeItem { type = (int)EM_Property.GUILDID, value = 0 });
				Deliver(left);
				Close(EM_WinType.MainUIView);
				GrowthActivityJobTests.EnterAs(7812);
			}
		}
	}
}
