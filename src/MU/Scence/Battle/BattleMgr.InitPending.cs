namespace MU.Scence.Battle
{
	/// <summary>
	/// Creates the guide, totem and chat managers, written by their areas; until each of them
	/// exists only this file is left out of the build.
	/// </summary>
	public partial class BattleMgr
	{
		partial void InitPendingMgrs()
		{
			GuideMgr.GetInstance();
			TotemMgr.GetInstance();
			MU.UI.Chat.ChatManager.GetInstance();
		}
	}
}
