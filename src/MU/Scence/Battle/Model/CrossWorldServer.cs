namespace MU.Scence.Battle.Model
{
	/// <summary>
	/// One server of the cross-world server list (a VTable row of the server's reply), as
	/// CrossServerModel.F_RefreshWorldServers copies it; V_IsLocal marks the player's own server.
	/// </summary>
	public class CrossWorldServer
	{
		public string V_Ip;
		public string V_Name;
		public int V_Port;
		public int V_ServerId;
		public bool V_IsLocal;
	}
}
