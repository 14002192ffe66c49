namespace MU.Define
{
	/// <summary>
	/// Tabs of the mail window (WinMail), numbered like every window's tabs from 11; the inbox (system
	/// mail) is the first, the tab GuildOperateView opens as 11.
	/// </summary>
	public enum EM_MailTab
	{
		InBox = 11,
	}
}
