namespace MU.Define
{
	/// <summary>
	/// Tabs of WinChargeActivity (F_SetTabIndex / F_ShowIndexTab). The window fixes 11, the first
	/// charge, which turns into 12, the charge tab (F_ShowCharge), once its reward was taken; the
	/// VIP notice tab the settings prompt opens follows them.
	/// </summary>
	public enum EM_ChargeActivity
	{
		eFirstCharge = 11,
		eCharge = 12,
		eVIPNotice,
	}
}
