/*
 * None is 0; the seven ST_ share kinds take 1 to 7.
 */
namespace MU.Scence.Battle.Model
{
	public enum ShareButtonType
	{
		None,
		ST_Role,
		ST_Horse,
		ST_KingTemple,
		ST_Pet,
		ST_Ring,
		ST_Rank,
		ST_AR
	}
}
