namespace MU.Effect
{
	/// <summary>
	/// BlackChat is 0 and BlackWord is 1.
	/// </summary>
	public enum NpcChatType
	{
		BlackChat,
		BlackWord,
		// A chat with head icons in the black border waits for a click (PlotNpcChat fills its icon
		// list, PlotFunction shows it as border chat); both names are BlackChat.
		Icon = BlackChat,
		Border = BlackChat
	}
}
