// Windows and alerts that code opens, through UIManager and their placeholders (the "# windows" block of
// Assets/prefabs.txt); windows that close themselves through F_OnCloseToDo; a binding made before Init; the
// recharge reminder of the "not enough gold" refusals.
using System;
using System.Collections.Generic;
using System.IO;
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI;
using MU.UI.SystemTip;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	public class WindowPlaceholderTests
	{
		/// <summary>
		/// Windows whose Start reads what a plain run lacks: a guild membership (the guild windows, and the red packet
		/// window's member count), the server's red-packet activity, or invitations (an empty list closes its
		/// window); and the guild's applications, which list what the guild tests leave behind.
		/// </summary>
		private static readonly EM_WinType[] NEED_STATE =
		{
			EM_WinType.GuildApply, EM_WinType.GuildChange, EM_WinType.GuildHall, EM_WinType.WinGuildStudy,
			EM_WinType.WinGuildPlayerPacketSend, EM_WinType.WinGuildAllianceApply, EM_WinType.WinEragonActivityGift,
		};

		/// <summary>Runs pOpen and the frames after it, and gives back what the engine logged as errors.</summary>
		private static string ErrorsOf(Action pOpen)
		{
			TextWriter err = Console.Error;
			StringWriter log = new StringWriter();
			Console.SetError(log);
			try
			{
				pOpen();
				Frames(3);
			}
			finally
			{
				Console.SetError(err);
			}
			return log.ToString();
		}

		/// <summary>
		/// The player in the map, with the holders of the shipped tables that windows read as they open (q_global,
		/// the screen settings, the puppet score tables, items, system messages and the VIP levels; the attribute
		/// and ring-activity holders, empty).
		/// </summary>
		private static void Enter()
		{
			GrowthActivityJobTests.EnterAs(1901);
			List<string[]> tables = new List<string[]>();
			foreach (string name in new[] { "q_global", "q_system_screen", "q_score_event", "q_score_reward", "q_item", "q_systemmessage", "q_vip" })
			{
				List<string> table = new List<string> { name };
				table.AddRange(File.ReadAllLines(Path.Combine(Application.dataPath, "Config", name + ".txt")));
				tables.Add(table.ToArray());
			}
			Support.LoadTables(tables.ToArray());
			DBMgr db = DBMgr.GetInstance();
			db.V_CGlobalConfigDB.F_InitConfigInfo();
			db.V_SystemSettingConfigDb.F_InitConfigInfo();
			db.V_PuppetConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_PuppetConfigDB.F_InitConfigInfo();
			db.V_ItemConfigDB.F_InitConfigInfo();
			db.V_SystemmessageConfigDB.F_InitConfigInfo();
			db.V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_CVIPConfigDB.F_InitConfigInfo();
			db.V_BattleExpConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_BattleExpConfigDB.F_InitConfigInfo();
			db.V_RingActivityConfigDB.F_InitConfigInfo();
		}

		private static void Click(Component pParent, string pPath)
		{
			UICamera.Notify(pParent.transform.Find(pPath).gameObject, "OnClick", null);
			Frames(2);
		}

		[Fact]
		public void WindowsGivenPlaceholdersOpenThroughUIManager()
		{
			Enter();
			HashSet<string> roots = new HashSet<string>();
			bool block = false;
			foreach (string line in File.ReadAllLines(Path.Combine(Application.dataPath, "prefabs.txt")))
			{
				if (line.StartsWith("#"))
				{
					block = line.StartsWith("# windows");
				}
				else if (block && line.StartsWith("UI/Window/") && !line.StartsWith("UI/Window/Alert/"))
				{
					roots.Add(line.Substring(0, line.IndexOf('=')).Trim());
				}
			}
			List<string> failed = new List<string>();
			int count = 0;
			foreach (KeyValuePair<EM_WinType, string> win in CWinList.m_WinPathDic)
			{
				if (!roots.Contains(win.Value) || Array.IndexOf(NEED_STATE, win.Key) >= 0)
				{
					continue;
				}
				count++;
				BaseWindow opened = null;
				string errors = ErrorsOf(() => UIManager.GetInstance().F_ShowWin(win.Key, false, w => opened = w, false));
				if (opened == null || UIManager.GetInstance().F_GetWindowByType(win.Key) != opened || errors.Contains("Exception"))
				{
					failed.Add(win.Key + ": " + errors);
				}
				UIManager.GetInstance().F_CloseWin(win.Key);
				Frames(1);
			}
			// The AR window goes on a timer after its close (and with it the AR state that ignores taps on the map).
			Core.Timer.TimerHeap.F_AddTime(100);
			Core.Timer.TimerHeap.Tick();
			Frames(1);
			Assert.True(count > 120);
			Assert.True(failed.Count == 0, string.Join("\n", failed));
		}

		[Fact]
		public void AlertsCodeShowsOpenThroughUIManager()
		{
			Enter();
			List<string> failed = new List<string>();
			foreach (EM_AlertType type in new[] { EM_AlertType.SystemPayAlert, EM_AlertType.SystemThirdAlert, EM_AlertType.CompoundChooseItemDlg,
				EM_AlertType.CompoundChoosePetDlg, EM_AlertType.BossInfoTip, EM_AlertType.DataNumAlert, EM_AlertType.AlertPlayerDie,
				EM_AlertType.AlertPropertyLack })
			{
				BaseAlert shown = null;
				string errors = ErrorsOf(() => UIManager.GetInstance().F_ShowAlert(type, null, alert => shown = alert, null, false));
				if (shown == null || UIManager.GetInstance().F_GetAlertByType(type) != shown || errors.Contains("Exception"))
				{
					failed.Add(type + ": " + errors);
				}
				UIManager.GetInstance().F_CloseAlertType(type);
				Frames(1);
			}
			Assert.True(failed.Count == 0, string.Join("\n", failed));
		}

		// The main UI's reward button shows its group; a button of the group opens its window.
		[Fact]
		public void MainUIGroupButtonOpensItsWindow()
		{
			Enter();
			AlertMainUIBtnList list = null;
			UIManager.GetInstance().F_ShowAlert(EM_AlertType.AlertMainUIBtnList, new object[] { Vector3.zero, EM_FunctionType.Btn_Reward },
				alert => list = alert as AlertMainUIBtnList, null, false);
			Frames(2);
			Assert.True(list.transform.Find("m_Groups/Btn_Reward").gameObject.activeSelf);
			Assert.False(list.transform.Find("m_Groups/Btn_FaceBook").gameObject.activeSelf);

			Click(list, "m_Groups/Btn_Reward/Btn_SevenDays");
			Frames(5);
			Assert.Null(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.AlertMainUIBtnList));
			Assert.IsType<MU.UI.reward.WinSevenDaysReward>(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinSevenDaysReward));
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinSevenDaysReward);
			Frames(1);
		}

		// A window that calls F_OnCloseToDo itself closes: the purify tip's OK.
		[Fact]
		public void WindowCallingFOnCloseToDoCloses()
		{
			Enter();
			BaseWindow tip = null;
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinEquipPurifyTip, true, w => tip = w, false);
			Frames(2);
			Assert.NotNull(tip);

			Click(tip, "m_BtnOk");
			Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinEquipPurifyTip));
			Assert.True(tip == null);
		}

		// MainUIBtns binds its buttons before its Init: a function filtered out afterwards hides its button.
		[Fact]
		public void MainUIBtnsBindingMadeBeforeInitHidesAClosedFunctionsButton()
		{
			Enter();
			// A main UI another test left open is made again, so its bar starts now.
			UIManager.GetInstance().F_CloseWin(EM_WinType.MainUIView);
			Frames(1);
			BaseWindow main = null;
			UIManager.GetInstance().F_ShowWin(EM_WinType.MainUIView, false, w => main = w, false);
			Frames(3);
			GameObject horse = main.transform.Find("m_MainUIBtns/m_HorseBtnObj").gameObject;
			Assert.True(horse.activeSelf);

			MU.Scence.Battle.Model.FunctionOpenModel model = FunctionOpenMgr.GetInstance().V_Model;
			try
			{
				model.F_FilerFunction(EM_FunctionType.Btn_Horse, true);
				Assert.False(horse.activeSelf);
			}
			finally
			{
				model.F_FilerFunction(EM_FunctionType.Btn_Horse, false);
				UIManager.GetInstance().F_CloseWin(EM_WinType.MainUIView);
				Frames(1);
			}
		}

		// Not enough gold: the recharge reminder; confirm answers true and opens the charge page, cancel answers false.
		[Fact]
		public void NotEnoughGoldShowsThePayAlert()
		{
			Enter();
			List<object[]> answers = new List<object[]>();
			UIManager.GetInstance().F_ShowBuyGoldPanel((type, ret) => answers.Add(ret));
			Frames(2);
			BaseAlert pay = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemPayAlert);
			Assert.IsType<SystemPayAlert>(pay);
			Assert.Equal(Localization.Get("design_alert_pay"), pay.transform.Find("m_txt_desc").GetComponent<UILabel>().text);

			Click(pay, "m_btn_sure");
			Frames(5);
			Assert.Null(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemPayAlert));
			Assert.Equal(new object[] { true }, answers[0]);
			Assert.NotNull(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinChargeActivity));
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinChargeActivity);

			UIManager.GetInstance().F_ShowBuyGoldPanel((type, ret) => answers.Add(ret));
			Frames(2);
			Click(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemPayAlert), "m_btn_cancel");
			Assert.Equal(new object[] { false }, answers[1]);
			Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinChargeActivity));
		}
	}
}
