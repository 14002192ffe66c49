namespace MU.UI.activity
{
	/// <summary>
	/// Operation type of ReqActivityInfo: ReqDetail asks for an activity's detail panel. Its value is the 16 that the
	/// other callers of ActivityNetLogic.F_ReqActivityInfo send for the same request (PanelCharge, WinFirstCharge).
	/// </summary>
	public enum PRIZE_STATE : byte
	{
		ReqDetail = 16,
	}
}
