/*
 * Nine members, skill_1 to skill_9, numbered 0 to 8, so each value is one below its suffix.
 */
namespace MU.Define
{
	public enum EM_Skill_con
	{
		skill_1,
		skill_2,
		skill_3,
		skill_4,
		skill_5,
		skill_6,
		skill_7,
		skill_8,
		skill_9
	}
}
