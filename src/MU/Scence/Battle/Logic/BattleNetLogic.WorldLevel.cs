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
		// The reply (700202) is ActivityNetLogic's: one handler fills the role's and the activities' world level.
		public void F_ReqWorldLevel()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqWorldLevelMessage());
		}
	}
}
