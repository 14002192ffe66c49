// Faults that no test caught, each through the program's own path: a fallen
// puppet's summon button, the lock page's refusal of a short password.
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class FaultCatchTests
	{
		// A fallen puppet (status 2): the main UI's summon button reads Fallen; its touch says the puppet has fallen
		// and asks nothing of the server.
		[Fact]
		public void AFallenPuppetsButtonSaysSoAndSendsNoSummon()
		{
			EnterAs(9881);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Deliver(new ResPuppetAdoptPanelMessage { name = "s1.Ann", endTime = 4102444800000, entrustTime = 4102444800000 });
				Deliver(new ResPuppetStatusMessage { status = 2 });
				Assert.Equal("Fallen", Text(main, "SummonPuppetBtn/m_Label"));
				Assert.Empty(SentIds(() => Click(main, "SummonPuppetBtn")));
				Assert.True(Shown("Your puppet has fallen"));
			}
			finally
			{
				PuppetMgr.GetInstance().V_Model.F_Release();
			}
		}

		// The locked bag's unlock: a 4-digit password keyed on the password window's keypad is refused with 223003,
		// and no unlock (123004) is sent.
		[Fact]
		public void TheUnlockRefusesAFourDigitPassword()
		{
			GrowthGuildSlipTests.LoadShippedTables("q_global", "q_item", "q_systemmessage");
			EnterAs(9882);
			Deliver(new ResLockStateChangeMessage { question = 2, enable = true });
			WinBag bag = Open<WinBag>(EM_WinType.WinBag);
			try
			{
				Until(() => bag.V_IsEffectFinish);
				Click(bag, "m_TabBtnList/m_AllTabBtn/Lock/TabBtn");
				Until(() => bag.transform.Find("PanelLock").gameObject.activeInHierarchy);
				Frames(4);
				Click(bag, "PanelLock/m_GOLock/m_btnUnlockPassword");
				WinPassword pass = WaitFor<WinPassword>(EM_WinType.WinPassword);
				Click(pass, "m_UnlockPassword/m_TriggerPassword_Unlock");
				const string KEYS = "m_UnlockPassword/m_TriggerPassword_Unlock/KeyBordTips(Clone)/";
				Until(() => pass.transform.Find(KEYS + "m_BtnOk") != null);
				foreach (string key in new[] { "m_Btn1", "m_Btn2", "m_Btn3", "m_Btn4", "m_BtnOk" })
				{
					Click(pass, KEYS + key);
				}
				Assert.DoesNotContain(123004, SentIds(() => Click(pass, "m_UnlockPassword/m_btnUnlockPassword")));
				Assert.True(Shown("The password must be 6 to 8 digits"));
			}
			finally
			{
				Deliver(new ResLockStateChangeMessage { question = 0, enable = false });
				Click(bag, "m_TabBtnList/m_AllTabBtn/Bag/TabBtn");
				Frames(2);
				Close(EM_WinType.WinPassword, EM_WinType.WinBag);
			}
		}
	}
}
