using MU.Scence.Battle.Logic;

namespace MU.Scence.Battle
{
	/// <summary>
	/// The VIP NetLogic (740100-740103, 563001). Kept apart because VipNetLogic is written by the
	/// VIP area; until it exists only this file is left out of the build.
	/// </summary>
	public partial class BattleMgr
	{
		public VipNetLogic V_VipNetLogic = new VipNetLogic();

		partial void InitVipNetLogic()
		{
			V_VipNetLogic.F_InitEvent();
		}
	}
}
