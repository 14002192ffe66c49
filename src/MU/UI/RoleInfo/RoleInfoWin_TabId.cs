namespace MU.UI.RoleInfo
{
	/// <summary>
	/// Tabs of the role window (WinRoleInfo.F_ShowIndexTab); the value is the tab toggle's data.
	/// Members as the code names them, in order.
	/// </summary>
	public enum RoleInfoWin_TabId
	{
		Fashion,
	}
}
