using Core.Net.Sockets;
using MU.Data.Net;

namespace MU.Scence.Battle.Logic
{
	public class DungeonNetLogic
	{
		public void F_InitEvent()
		{
		}
	}
}
