namespace MU.Define
{
	/// <summary>
	/// Tabs of the soul equipment window (WinSoulEquip), numbered from 11 (tab data 11 is soul
	/// index 0); the soul equipment page is the first.
	/// </summary>
	public enum EM_SoulEquipTap
	{
		SoulEquipType = 11,
	}
}
