namespace MU.Define
{
	/// <summary>
	/// Tabs of the mail window (WinMail), numbered like every window's tabs from 11; the inbox (system
	/// mail) is the mail page, tab 13, the one MailBtn opens (11 is the relation page GuildOperateView opens).
	/// </summary>
	public enum EM_MailTab
	{
		InBox = 13,
	}
}
