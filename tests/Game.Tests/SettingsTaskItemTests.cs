using Core.Panel;
using MU.Base.Task;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Task;
using MU.UI;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Issue 54 (items 1-4): touches that the windows' prefabs bind — the task dialog's double-reward
	/// hand-in, the plot's skip, the settings' account and reminder buttons, the split and batch-use
	/// windows' minus and keypad, the auction market's password filter and the VIP tab's level pick.
	/// </summary>
	[Collection("socket")]
	public class SettingsTaskItemTests
	{
		/// <summary>The shipped task, npc, item and global tables, and the task list with main task 10001 done (ready to hand in).</summary>
		static MainTaskModel MainTaskReady()
		{
			Support.Scene();
			Support.LoadShipped("q_task_main", "q_npc", "q_item", "q_global", "q_systemmessage");
			DBMgr db = DBMgr.GetInstance();
			db.V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_TaskConfigDB.F_InitConfigInfo();
			db.V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_NpcConfigDB.F_InitConfigInfo();
			db.V_ItemConfigDB.F_UnLoadNoUseConfigInfo();
			db.V_ItemConfigDB.F_InitConfigInfo();
			db.V_CGlobalConfigDB.F_InitConfigInfo();
			db.V_SystemmessageConfigDB.F_InitConfigInfo();
			Support.Deliver(new ResTaskListMessage { mainTask = { new MainTaskInfo { modelId = 10001, isFinshAction = 1 } } });
			MainTaskModel task = TaskMgr.GetInstance().v_model.F_GetMainModelById(10001);
			Assert.NotNull(task);
			TaskMgr.GetInstance().v_model.V_CurTask.m_TaskPayType = EM_TaskPayType.MainTask;
			TaskMgr.GetInstance().v_model.V_CurTask.m_MainTaskModel = task;
			return task;
		}

		// The double-reward hand-in: the task row's q_double_rewards shows the double button beside the
		// single one; with gold above q_global 50's cost it asks first (design_mission_double_exp with
		// the cost) and the confirm hands in with isDoubleRewards 1; short of gold it opens the buy-gold
		// alert (SystemPayAlert) and sends nothing.
		[Fact]
		public void TheDoubleRewardHandInAsksItsCostOrOpensTheBuyGoldAlert()
		{
			MainTaskReady();
			try
			{
				Support.Deliver(new ResGoldChangeMessage { gold = 0 });
				WinDeliverView dialog = Support.Open<WinDeliverView>(EM_WinType.TaskDeliver);
				Assert.True(dialog.transform.Find("m_CompTaskBtn_d").gameObject.activeSelf);
				Assert.Empty(Support.SentIds(() => Support.Click(dialog, "m_CompTaskBtn_d")));
				Assert.NotNull(UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemPayAlert));
				UIManager.GetInstance().F_CloseAllAlert();
				Support.Frames(2);

				Support.Deliver(new ResGoldChangeMessage { gold = 50 });
				Support.Click(dialog, "m_CompTaskBtn_d");
				Support.Frames(4);
				BaseAlert ask = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.SystemTwoAlert);
				Assert.NotNull(ask);
				Assert.Equal("Hand in for double rewards for 20 gold?", Support.Text(ask, "m_txt_desc"));
				ReqTaskFinishMessage done = Support.Sent<ReqTaskFinishMessage>(120202, () =>
				{
					Support.Click(ask, "m_btn_sure");
					Support.Frames(2);
				});
				Assert.Equal(10001, done.taskId);
				Assert.Equal(1, done.isDoubleRewards);
			}
			finally
			{
				UIManager.GetInstance().F_CloseAllAlert();
				UIManager.GetInstance().F_CloseWin(EM_WinType.TaskDeliver);
				TaskMgr.GetInstance().v_model.V_CurTask.F_Clear();
				Support.Frames(2);
			}
		}
	}
}
