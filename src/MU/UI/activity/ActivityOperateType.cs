namespace MU.UI.activity
{
	/// <summary>
	/// Operation type of ReqActivityInfo: ActivityToClient has the server send the activity's data to the client,
	/// the same detail request (16) the other F_ReqActivityInfo callers send.
	/// </summary>
	public enum ActivityOperateType : byte
	{
		ActivityToClient = 16,
	}
}
