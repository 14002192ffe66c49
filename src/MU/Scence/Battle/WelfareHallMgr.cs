/*
 * Lazily created singleton that gives all callers one shared WelfareHallNetLogic and one shared
 * WelfareHallModel through GetInstance.
 */
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle
{
	public class WelfareHallMgr
	{
		public WelfareHallNetLogic V_NetLogic = new WelfareHallNetLogic();

		public WelfareHallModel V_Model = new WelfareHallModel();

		private static WelfareHallMgr m_Instance;

		private WelfareHallMgr()
		{
		}

		public static WelfareHallMgr GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new WelfareHallMgr();
			}
			return m_Instance;
		}
	}
}
