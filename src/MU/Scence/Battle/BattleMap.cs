using MU.Manager;

namespace MU.Scence.Battle
{
	/// <summary>
	/// Facts about the map the user stands on that the entity views read.
	/// </summary>
	public static class BattleMap
	{
		/// <summary>
		/// True on a map where players may fight each other (q_map_pk == 1).
		/// </summary>
		public static bool IsPvPBattleMap()
		{
			return !SceneMgr.GetInstance().V_CurrentMapCannotPk;
		}
	}
}
