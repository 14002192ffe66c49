/*
 * Who uses a skill: None is 0, then Player, Monster, God and BeyondGod take 1 to 4.
 */
namespace MU.Define
{
	public enum EM_SkillUser
	{
		None,
		Player,
		Monster,
		God,
		BeyondGod
	}
}
