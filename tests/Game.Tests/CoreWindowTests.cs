// Windows and alerts through UIManager and CWinList, as the program opens them.
// Prefabs used (Assets/prefabs.txt): UI/Window/MagnaBag/WinMagnaBag, UI/Window/Alert/SystemTwoAlert.
using System.Collections.Generic;
using Core.Panel;
using MU.Bag;
using MU.Define;
using MU.Scence.Battle.Model;
using MU.UI;
using MU.UI.MagnaBag;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	[Collection("Engine")]
	public class CoreWindowTests
	{
		private static void RunFrames(int n)
		{
			for (int i = 0; i < n; i++)
			{
				EngineLoop.RunFrame();
			}
		}

		[Fact]
		public void WindowOpenedThroughUIManagerIsBoundToItsModelAndRefreshed()
		{
			CWinList winList = Scene();
			// The main UI's magna bag tip (MagnaBagMainUIView) listens to the bag too: an earlier test's main UI is closed.
			UIManager.GetInstance().F_CloseWin(EM_WinType.MainUIView);
			RunFrames(2);
			// An empty magna bag closes its window (WinMagnaBag.OnBagChange): it opens with one item.
			FillMagnaBag(1);
			BaseWindow opened = null;
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinMagnaBag, false, win => opened = win, false);
			RunFrames(3);

			Assert.NotNull(opened);
			Assert.Same(opened, winList.F_GetWinByType(EM_WinType.WinMagnaBag));
			Assert.Same(opened, UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinMagnaBag));
			MagnaBagModel model = BagMgr.GetInstance().V_MagnaBagModel;
			Assert.Same(model, opened.V_BindModel);
			Assert.True(model.HasEventHandler(model.GetModelName() + EM_MagnaBagEventType.BagChange));

			// The server's magna bag list refreshes the model; the open window lays out its page.
			Transform grid = opened.transform.Find("m_Grid");
			Assert.Equal(0, grid.GetChild(grid.childCount - 14).GetComponentInChildren<MagnaItemView>(true).V_ModelId);
			FillMagnaBag(2);
			Assert.Equal(TradeSocialJobTests.POTION, grid.GetChild(grid.childCount - 14).GetComponentInChildren<MagnaItemView>(true).V_ModelId);

			// Closed through UIManager, it stops listening.
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinMagnaBag);
			RunFrames(2);
			Assert.Null(UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinMagnaBag));
			Assert.False(model.HasEventHandler(model.GetModelName() + EM_MagnaBagEventType.BagChange));
		}

		/// <summary>The server's magna bag list with the first pCount of a sword and three potions.</summary>
		private static void FillMagnaBag(int pCount)
		{
			TradeSocialJobTests trade = new TradeSocialJobTests();
			try
			{
				trade.LoadConfig();
				MU.Data.Net.ResOmnipotentBackpackMessage list = new MU.Data.Net.ResOmnipotentBackpackMessage();
				list.itemInfos.Add(TradeSocialJobTests.Item(701, TradeSocialJobTests.SWORD, 0, 1));
				list.itemInfos.Add(TradeSocialJobTests.Item(702, TradeSocialJobTests.POTION, 0, 3));
				list.itemInfos.RemoveRange(pCount, list.itemInfos.Count - pCount);
				Support.Deliver(list);
			}
			finally
			{
				trade.Dispose();
			}
		}

		// A bag change while the window is open lays the page out afresh: the grid keeps one page of 15 slots.
		[Fact]
		public void MagnaBagChangeWhileOpenKeepsOnePageOfSlots()
		{
			Scene();
			FillMagnaBag(1);
			BaseWindow opened = null;
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinMagnaBag, false, win => opened = win, false);
			RunFrames(3);
			try
			{
				FillMagnaBag(2);
				RunFrames(2);
				Assert.Equal(15, opened.transform.Find("m_Grid").childCount);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinMagnaBag);
				RunFrames(2);
			}
		}

		[Fact]
		public void SecondOpenOfAnOpenWindowIsRefused()
		{
			Scene();
			FillMagnaBag(1);
			List<BaseWindow> opened = new List<BaseWindow>();
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinMagnaBag, false, win => opened.Add(win), false);
			RunFrames(2);
			// CWinList: "已经存在窗口了" -- no second window, no second callback.
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinMagnaBag, false, win => opened.Add(win), false);
			RunFrames(2);

			Assert.Single(opened);
			Assert.Equal(1, Object.FindObjectsOfType<WinMagnaBag>().Length);
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinMagnaBag);
			RunFrames(2);
		}

		[Fact]
		public void AlertButtonRunsTheCloseCallbackWithItsAnswer()
		{
			Scene();
			BaseAlert shown = null;
			List<object[]> answers = new List<object[]>();
			UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, alert => shown = alert,
				(type, ret) => answers.Add(ret), false);
			RunFrames(2);
			Assert.NotNull(shown);
			Assert.Same(shown, UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert));

			// A touch on the confirm button, as NGUI delivers it.
			Transform sure = shown.transform.Find("m_btn_sure");
			UICamera.Notify(sure.gameObject, "OnClick", null);
			RunFrames(2);

			Assert.Null(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert));
			Assert.Single(answers);
			Assert.Equal(true, answers[0][0]);
		}
	}
}
