namespace MU.UI.activity
{
	/// <summary>
	/// q_task_type of a treasure-vault (mine) task row (MineTaskItem): function = a task that needs a function
	/// open, activity = a task of an activity that must be open. No data in the project fixes the values; they are
	/// in order.
	/// </summary>
	public enum enMineTaskType
	{
		function,
		activity,
	}
}
