// Issue 103: buttons whose first-commit handler only a line of Assets/prefabs.txt wires (the editor's
// click, press and release, change and tween-end wiring), each touched on the window the program opens.
using System.Collections.Generic;
using System.Linq;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("socket")]
	public class WiredButtonsTests
	{
		/// <summary>The page a paged list (its grid with its UICenterOnChild) has in the middle.</summary>
		static string Page(Component pWin, string pGrid)
		{
			GameObject centered = pWin.transform.Find(pGrid).GetComponent<UICenterOnChild>().centeredObject;
			return centered == null ? null : centered.name;
		}

		/// <summary>
		/// The pages a paged list of two pages shows after each touch, as numbers from the page it starts on
		/// (0): the list is centred on a page before the first touch.
		/// </summary>
		static string[] Turns(Component pWin, string pGrid, params string[] pButtons)
		{
			string start = Page(pWin, pGrid);
			Assert.NotNull(start);
			return pButtons.Select(b => { Click(pWin, b); return Page(pWin, pGrid) == start ? "0" : "1"; }).ToArray();
		}

		// The shield skills' arrows turn the pages of the skill grid (six skills a page): seven skills make two
		// pages; next goes to the second and, past the last, round to the first; front goes back.
		[Fact]
		public void ShieldSkillArrowsTurnTheSkillPages()
		{
			List<string> shield = Shipped("q_shield_skill").ToList();
			for (int id = 3; id <= 7; id++)
			{
				shield.Add(id + "_1\t" + id + "\tSkill " + id + "\t9\t1\t1\t1\t0\tA shield skill.\t\t8000\tshield_skill_1\t8001_1");
			}
			LoadTables(shield.ToArray(), Shipped("q_shield"), Shipped("q_shield_advanced"));
			DBMgr.GetInstance().V_ShieldConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_ShieldConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10301);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinShieldSkill);
			try
			{
				Assert.Equal(new[] { "1", "0", "1" }, Turns(win, "m_ScrollView/m_Grid", "m_BtnNext", "m_BtnNext", "m_BtnFront"));
			}
			finally
			{
				Close(EM_WinType.WinShieldSkill);
				DBMgr.GetInstance().V_ShieldConfigDB.F_UnLoadNoUseConfigInfo();
			}
		}

		/// <summary>The shipped skills and pCount more like Twisting Slash (1003) from pFirst on, of trigger type pTrigger.</summary>
		static string[] SkillRows(int pFirst, int pCount, int pTrigger)
		{
			List<string> skills = Shipped("q_skill_model").ToList();
			string[] like = skills.First(l => l.StartsWith("1003_1\t")).Split('\t');
			for (int id = pFirst; id < pFirst + pCount; id++)
			{
				like[0] = id + "_1";
				like[1] = id.ToString();
				like[9] = pTrigger.ToString();
				skills.Add(string.Join("\t", like));
			}
			return skills.ToArray();
		}

		/// <summary>The skill book on the tab pTab of the warrior (job 101), as the main UI's skill button opens it.</summary>
		static BaseWindow SkillBook(string pTab)
		{
			DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			Scene();
			Deliver(new ResMyPlayerInfoMessage { personId = 10302, name = "hero", level = 120, job = 101 });
			Deliver(new SkillInfosMessage { defaultSkill = 1001 });
			BaseWindow book = Open<BaseWindow>(EM_WinType.WinSkillbook);
			Until(() => book.V_IsEffectFinish);
			Click(book, "m_TabBtnList/m_AllTabBtn/" + pTab + "/TabBtn");
			Frames(3);
			return book;
		}

		// The skill book's active page: with nine warrior skills (eight a page) its arrows turn the two pages;
		// a chosen skill's source button opens WinSkillSource with the skill's q_source (Slash: `Known from the
		// start`, Cyclone: `Taught by the class trainer`), whose row closes it; Twisting Slash has none, and before
		// a skill is chosen nothing is either, so nothing opens.
		[Fact]
		public void SkillBookActiveArrowsTurnThePagesAndTheSourceButtonOpensTheSkillsSources()
		{
			const string ACTIVE = "m_TabBtnList/m_AllTabBtn/Active/TabPanelObj/";
			LoadTables(SkillRows(6001, 6, 0));
			BaseWindow book = SkillBook("Active");
			try
			{
				Assert.Equal(new[] { "1", "0", "1" }, Turns(book, ACTIVE + "m_ScrollView/m_Grid", ACTIVE + "m_BtnNext", ACTIVE + "m_BtnNext", ACTIVE + "m_BtnFront"));

				foreach (string[] skill in new[] { new[] { "Slash", "Known from the start" }, new[] { "Cyclone", "Taught by the class trainer" } })
				{
					MU.UI.Skillbook.SkillbookItemView row = book.GetComponentsInChildren<MU.UI.Skillbook.SkillbookItemView>()
						.First(r => r.name == "m_ItemPrefab(Clone)" && Text(r, "m_NameLabel") == skill[0]);
					UICamera.Notify(row.gameObject, "OnClick", null);
					Click(book, ACTIVE + "m_SelectInfoView/m_SourceBtn");
					BaseWindow source = WaitFor<BaseWindow>(EM_WinType.WinSkillSource);
					Assert.Equal(skill[1], Text(source, "m_Grid/m_ItemPrefab(Clone)/m_DescLabel"));
					Click(source, "m_Grid/m_ItemPrefab(Clone)");
					Frames(2);
					Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSkillSource));
				}

				MU.UI.Skillbook.SkillbookItemView none = book.GetComponentsInChildren<MU.UI.Skillbook.SkillbookItemView>()
					.First(r => r.name == "m_ItemPrefab(Clone)" && Text(r, "m_NameLabel") == "Twisting Slash");
				UICamera.Notify(none.gameObject, "OnClick", null);
				Click(book, ACTIVE + "m_SelectInfoView/m_SourceBtn");
				Frames(10);
				Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSkillSource));
			}
			finally
			{
				Close(EM_WinType.WinSkillSource, EM_WinType.WinSkillbook);
				LoadShipped("q_skill_model");
				DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			}
		}

		// The skill book's passive page: thirteen warrior passives (twelve a page) make two pages, which its arrows turn.
		[Fact]
		public void SkillBookPassiveArrowsTurnThePages()
		{
			const string PASSIVE = "m_TabBtnList/m_AllTabBtn/Passive/TabPanelObj/";
			LoadTables(SkillRows(7001, 13, 1));
			BaseWindow book = SkillBook("Passive");
			try
			{
				Assert.Equal(new[] { "1", "0", "1" }, Turns(book, PASSIVE + "m_ScrollView/m_Grid", PASSIVE + "m_BtnNext", PASSIVE + "m_BtnNext", PASSIVE + "m_BtnFront"));
			}
			finally
			{
				Close(EM_WinType.WinSkillbook);
				LoadShipped("q_skill_model");
				DBMgr.GetInstance().V_SkillConfigDB.F_InitConfigInfo();
			}
		}

		// The mount skills' arrows: seven skill groups (six a page) make two pages, which next and front turn.
		[Fact]
		public void MountSkillArrowsTurnTheSkillPages()
		{
			List<string> horseSkills = Shipped("q_horse_skill").ToList();
			for (int group = 3; group <= 7; group++)
			{
				horseSkills.Add(group + "01\tSkill " + group + "\t2\t1\t10000\tA mount skill\ths_2\t3003_1\t1_1\t\t" + group);
			}
			LoadTables(Shipped("q_horse"), horseSkills.ToArray());
			DBMgr.GetInstance().V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HouseConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_HorseSkillConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_HorseSkillConfigDB.F_InitConfigInfo();
			GrowthActivityJobTests.EnterAs(10303);
			MU.Skill.SkillMgr.GetInstance().V_SkillModel.ClearHorseSkillDataCache();
			ResHorseInfoMessage horse = new ResHorseInfoMessage { playerId = 10303, displayLayer = 1 };
			horse.horseRecords.Add(new HorseInfo { layer = 1, level = 3 });
			Deliver(horse);
			BaseWindow win = Open<BaseWindow>(EM_WinType.WinHorseSkill);
			try
			{
				Assert.Equal(new[] { "1", "0", "1" }, Turns(win, "m_skillPanel/m_ScrollView/m_Grid", "m_skillPanel/m_BtnNext", "m_skillPanel/m_BtnNext", "m_skillPanel/m_BtnFront"));
			}
			finally
			{
				Close(EM_WinType.WinHorseSkill);
				LoadShipped("q_horse_skill");
				DBMgr.GetInstance().V_HorseSkillConfigDB.F_UnLoadNoUseConfigInfo();
				DBMgr.GetInstance().V_HorseSkillConfigDB.F_InitConfigInfo();
			}
		}
	}
}
