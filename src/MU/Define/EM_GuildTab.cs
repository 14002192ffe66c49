namespace MU.Define
{
	/// <summary>
	/// Tabs of the guild window (WinGuildView.F_ShowIndexTab). Window tabs are numbered from 11
	/// (GuildBaseView and the other windows open tab 11 as the first); no caller fixes the rest,
	/// so they follow in order.
	/// </summary>
	public enum EM_GuildTab
	{
		INFO = 11,
		BUILD,
		JOIN,
		FIGHT,
		ALLIANCE_EXPLODE,
		Task,
	}
}
