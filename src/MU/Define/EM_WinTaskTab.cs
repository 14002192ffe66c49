namespace MU.Define
{
	/// <summary>
	/// Tabs of the task window (WinTaskView.F_ShowIndexTab). TaskModel fixes 11, the daily reward
	/// tab it opens while the daily task cools down or has an extra reward; the task list (main
	/// tasks) comes before it. TaskBreakButton opens 12, the tab after them.
	/// </summary>
	public enum EM_WinTaskTab
	{
		TaskLead = 10,
		TaskReward = 11,
	}
}
