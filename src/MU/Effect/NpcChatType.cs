namespace MU.Effect
{
	/// <summary>
	/// BlackChat is 0 and BlackWord is 1.
	/// </summary>
	public enum NpcChatType
	{
		BlackChat,
		BlackWord
	}
}
