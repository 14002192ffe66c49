/*
 * Each value matches the day count in its name; 2 has no member.
 */
namespace MU.Define
{
	public enum EM_VipOverdue
	{
		EM_Overdued,
		EM_OneDay,
		EM_ThreeDay = 3
	}
}
