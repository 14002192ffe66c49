/*
 * None is 0, and the seven Study kinds take 1 to 7.
 */
namespace MU.Define
{
	public enum GuildStudyType
	{
		None,
		StudyBlood,
		StudyDefense,
		StudyAttack,
		StudyDodge,
		StudyHit,
		StudyElemAttack,
		StudyElemDefense
	}
}
