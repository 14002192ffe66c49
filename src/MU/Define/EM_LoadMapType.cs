namespace MU.Define
{
	/// <summary>
	/// 加载地图类型: the reason a map load finished, sent as a byte in ReqLoadFinishMessage.type
	/// (Normal) and kept in BattleMgr.V_LastLoadMapType.
	/// </summary>
	public enum EM_LoadMapType
	{
		Normal,
		ReLinkServer,
		ChangeMap
	}
}
