using System.Collections.Generic;
using MU.Data.Net;
using MU.Define;

namespace MU.Entity
{
	/// <summary>
	/// The local player: the player entity the client controls, filled from ResMyPlayerInfo and
	/// kept by BattleMgr as V_UserModel.
	/// </summary>
	public class User : Player
	{
		public User()
		{
			this.V_Type = EM_EntityType.User;
		}
	}
}
