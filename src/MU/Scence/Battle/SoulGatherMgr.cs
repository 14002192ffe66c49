using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle
{
	/// <summary>
	/// Soul gather (器灵汇聚, EM_QFunction.SoulGather): lazily created singleton holding the soul
	/// attribute model and its net logic; the reply handlers are registered on first access
	/// (BattleMgr creates it with the other growth managers).
	/// </summary>
	public class SoulGatherMgr
	{
		private static SoulGatherMgr m_Instance;

		public SoulGatherModel v_model = new SoulGatherModel();
		public SoulGatherNetLogic v_net = new SoulGatherNetLogic();

		private SoulGatherMgr()
		{
			v_net.F_InitEvent();
		}

		public static SoulGatherMgr F_GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new SoulGatherMgr();
			}
			return m_Instance;
		}
	}
}
