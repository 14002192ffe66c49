namespace MU.Skill
{
	public class SkillModel : Core.MVC.Model
	{
	}
}
