// The floats and tips that issue 77 placed (items 7 to 10): the twilight temple's panel on the main UI, the
// new-skill float, the got-title float, the titans war's scrolling notice and the sheep-surgery cast's tip.
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Skill;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class FloatsTipsTests
	{
		static Transform Float(string pName)
		{
			return GameObject.Find("GameEnter/AllUIViewRoot/FloatRoot/" + pName + "(Clone)")?.transform;
		}

		// The temple's info (134201) goes from DungeonModel through MainUIView to PanelTwillightTempleInfo: its round,
		// its rating (q_global 1000) with the countdown to the next one down, and the bonus of its encouragements
		// (q_dungeon_base 34001's q_encourage_num: 2 of them, 1.2, 20%).
		[Fact]
		public void TempleInfoShowsTheRoundTheRatingCountdownAndTheBonus()
		{
			LoadShipped("q_global", "q_dungeon_base");
			DBMgr.GetInstance().V_CGlobalConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_DungeonConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(9771);
			MainUIView main = Open<MainUIView>(EM_WinType.MainUIView);
			try
			{
				Deliver(new ResTempleInfoMessage { bean = new TempleBean { rounds = 1, maxRounds = 5, type = 34, moduleId = 34001, endTime = 600,
					roundTimeLimit = 40, appraise = 3, encourageCount = 2 } });
				Frames(3);
				Transform panel = main.transform.Find("m_PanelTwillightTempleInfo");
				Assert.True(panel.gameObject.activeSelf);
				Assert.Equal("Twilight Temple", Text(panel, "m_TitleLabel"));
				Assert.Equal("Round 1/5", Text(panel, "m_RoundLabel"));
				Assert.Equal("Rating: Gold", Text(panel, "m_TargetLabel"));
				Until(() => Text(panel, "EvaluatRow/m_EvaluatTipLabel") != string.Empty);
				Assert.EndsWith(" left before the rating falls to Silver", Text(panel, "EvaluatRow/m_EvaluatTipLabel"));
				Assert.Equal("20%", Text(panel, "m_BonusLabel"));
			}
			finally
			{
				Close(EM_WinType.MainUIView);
			}
		}
	}
}
