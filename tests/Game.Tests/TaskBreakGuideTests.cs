// The task tracker's break guide: a touch on the row of a task whose q_break_guide names a lead shows the
// break effect with the lead's button in place of running the task, and the button opens the window it names.
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle.Logic;
using MU.Task;
using MU.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.Support;

namespace Game.Tests
{
	public class TaskBreakGuideTests
	{

		// The shipped daily task 50002 (Drive off the bandits) leads to the equip-make window ("1_11_0_0_Strengthen
		// gear"): touching its tracker row shows the break effect and the row's break box with a "Strengthen gear"
		// button, whose touch opens WinEquipMake and hides the effect.
		[Fact]
		public void TrackerRowOfABreakLeadingTaskShowsTheLeadThatOpensItsWindow()
		{
			// The daily task rows and the npc table (a daily task without its own NPC gets the fallback one).
			LoadTables(Shipped("q_task_daily"), Shipped("q_npc"));
			DBMgr.GetInstance().V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_TaskConfigDB.F_InitConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
			DBMgr.GetInstance().V_NpcConfigDB.F_InitConfigInfo();
			Scene();
			UIManager.GetInstance().F_CloseWin(EM_WinType.MainUIView);
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinEquipMake);
			Frames(2);
			TaskMgr.GetInstance().v_model.F_Clear();
			ResTaskListMessage list = new ResTaskListMessage { ring = 2, currIndexInRing = 5, dailyTaskAcceptedCount = 5 };
			list.dailyTask.Add(new DailyTaskInfo { type = TaskNetLogic.DailyType, taskModelId = 50002 });
			Deliver(list);
			try
			{
				UIManager.GetInstance().F_ShowWin(EM_WinType.MainUIView);
				MainUIView main = WaitFor<MainUIView>(EM_WinType.MainUIView);
				Transform grid = main.transform.Find("m_LeftCenterAnchor/TaskLead/m_Grid");
				Transform row = null;
				for (int i = 0; i < grid.childCount && row == null; i++)
				{
					Transform t = grid.GetChild(i);
					if (t.gameObject.activeSelf && Text(t, "m_TaskTarget") == "Drive off the bandits(0/8)")
					{
						row = t;
					}
				}
				Assert.NotNull(row);

				Click(row, "m_TargetText");
				Frames(1);
				Transform effect = main.transform.Find("m_LeftCenterAnchor/TaskLead/m_BreakEffect");
				Assert.True(effect.gameObject.activeInHierarchy);
				Assert.True(row.Find("m_TaskBreakBox").gameObject.activeSelf);
				Transform lead = effect.Find("m_ButtonBack/m_Button(Clone)");
				Assert.True(lead.gameObject.activeInHierarchy);
				Assert.Equal("Strengthen gear", Text(lead, "m_BeakText"));

				UICamera.Notify(lead.gameObject, "OnClick", null);
				WaitFor<BaseWindow>(EM_WinType.WinEquipMake);
				Assert.False(effect.gameObject.activeSelf);
			}
			finally
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinEquipMake);
				UIManager.GetInstance().F_CloseWin(EM_WinType.MainUIView);
				Frames(2);
				TaskMgr.GetInstance().v_model.F_Clear();
			}
		}
	}
}
