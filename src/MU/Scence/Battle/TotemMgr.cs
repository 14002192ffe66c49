using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle
{
	/// <summary>
	/// Totem feature: the model and the NetLogic, whose handlers register when the manager is
	/// first asked for (BattleMgr.F_InitScenceMgr does so at start-up).
	/// </summary>
	public class TotemMgr
	{
		private static TotemMgr s_Instance;

		public TotemModel V_Model = new TotemModel();
		public TotemNetLogic V_NetLogic = new TotemNetLogic();

		private TotemMgr()
		{
			V_NetLogic.F_InitEvent();
		}

		public static TotemMgr GetInstance()
		{
			if (s_Instance == null)
			{
				s_Instance = new TotemMgr();
			}
			return s_Instance;
		}
	}
}
