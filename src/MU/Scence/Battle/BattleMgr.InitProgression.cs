namespace MU.Scence.Battle
{
	/// <summary>
	/// Creates the task, sign, achievement, function open and welfare managers; each one registers its message handlers when created.
	/// One file per area, so a manager that does not build yet leaves out only its area.
	/// </summary>
	public partial class BattleMgr
	{
		partial void InitProgressionMgrs()
		{
			MU.Task.TaskMgr.GetInstance();
			MU.Sign.SignMgr.GetInstance();
			AchievementMgr.GetInstance();
			FunctionOpenMgr.GetInstance();
			WelfareHallMgr.GetInstance();
		}
	}
}
