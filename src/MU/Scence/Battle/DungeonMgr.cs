/*
 * Holds the dungeon data, which views such as the Angmar chest list read, and the dungeon
 * NetLogic, in one instance first created by BattleMgr's activity setup.
 */
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle
{
	public class DungeonMgr
	{
		private static DungeonMgr m_Instance;
		public DungeonModel V_Model = new DungeonModel();
		public DungeonNetLogic V_NetLogic = new DungeonNetLogic();

		/// <summary>
		/// Private, so the instance GetInstance creates on its first call is the only one.
		/// </summary>
		private DungeonMgr()
		{
		}

		public static DungeonMgr GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new DungeonMgr();
			}
			return m_Instance;
		}
	}
}
