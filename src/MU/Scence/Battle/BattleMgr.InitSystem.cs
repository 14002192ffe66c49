namespace MU.Scence.Battle
{
	/// <summary>
	/// Creates the settings, skills, auto-fight and the rest managers; each one registers its message handlers when created.
	/// One file per area, so a manager that does not build yet leaves out only its area.
	/// </summary>
	public partial class BattleMgr
	{
		partial void InitSystemMgrs()
		{
			SystemSettingMgr.GetInstance();
			FaceBookMgr.GetInstance();
			OnlineHotUpdateMgr.GetInstance();
			AutoFightMgr.GetInstance();
			MU.Skill.SkillMgr.GetInstance();
		}
	}
}
