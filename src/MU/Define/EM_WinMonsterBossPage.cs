/*
 * None is 0; OutdoorBoss is 11, so DropRecord is 12 and SoulStar 13.
 */
namespace MU.Define
{
	public enum EM_WinMonsterBossPage
	{
		None,
		OutdoorBoss = 11,
		DropRecord,
		SoulStar
	}
}
