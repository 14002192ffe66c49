using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.UI;
using Xunit;
using static Game.Tests.GrowthActivityJobTests;
using static Game.Tests.Support;

namespace Game.Tests
{
	/// <summary>
	/// Growth windows that the game's prefabs join (issue 52): the shield skill window's learning.
	/// </summary>
	[Collection("socket")]
	public class GrowthWindowTests : System.IDisposable
	{
		public void Dispose()
		{
			DBMgr.GetInstance().V_ShieldConfigDB.F_UnLoadNoUseConfigInfo();
		}

		private static void LoadShippedTables(params string[] names)
		{
			LoadShipped(names);
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_ItemConfigDB.F_InitConfigInfo();
		}

		// WinShieldSkill lists q_shield_skill's skills; at shield level 2 the Shield Bash is selected, and learning
		// it (the bag holds its Shield Dust) sends 744005 with its id.
		[Fact]
		public void ShieldSkillWindowListsTheSkillsAndLearnsTheChosenOne()
		{
			LoadShippedTables("q_global", "q_item", "q_shield_skill");
			EnterAs(5202);
			ResItemInfosMessage bag = new ResItemInfosMessage { cellNum = 25 };
			bag.items.Add(new ItemInfo { itemId = 900008, itemModelId = 8001, gridId = 1, num = 4 });
			Deliver(bag);
			Deliver(new ResShieldInfoMessage { maxShield = 1200, level = 2, stage = 1 });
			WinShieldSkill win = Open<WinShieldSkill>(EM_WinType.WinShieldSkill);
			try
			{
				Assert.Equal("1/2", Text(win, "m_UnlockNumLabel"));
				Assert.Equal("Shield Bash", Text(win, "m_NameLabel"));
				Assert.Equal("Needs shield level 2", Text(win, "m_DeblockLabel"));
				ReqShieldSkillStudyMessage sent = Sent<ReqShieldSkillStudyMessage>(744005, () => Click(win, "m_LearnBtn"));
				Assert.Equal(1, sent.skillId);
			}
			finally
			{
				Close(EM_WinType.WinShieldSkill);
			}
		}
	}
}
