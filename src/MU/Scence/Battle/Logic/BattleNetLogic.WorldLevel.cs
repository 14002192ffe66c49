using Core.Net.Sockets;
using MU.Data.Net;

namespace MU.Scence.Battle.Logic
{
	/// <summary>
	/// The world level (720312 / 700202). Apart because ResWorldLevelMessage and
	/// ReqWorldLevelMessage still derive from Message (to be pointed at the global
	/// Message by the data layer); until then only this file is left out.
	/// </summary>
	public partial class BattleNetLogic
	{
		partial void InitWorldLevelEvent()
		{
			MessagePool.GetInstance().F_Register(700202, typeof(ResWorldLevelMessage), F_ResWorldLevel);//世界等级
		}

		private void F_ResWorldLevel(Message pInfo)
		{
			ResWorldLevelMessage msg = pInfo as ResWorldLevelMessage;
			BattleMgr.GetInstance().V_UserModel.m_iWorldLevelExp = msg.addPercent;
			BattleMgr.GetInstance().V_UserModel.m_iWorldLevel = msg.worldLevel;
		}

		public void F_ReqWorldLevel()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqWorldLevelMessage());
		}
	}
}
