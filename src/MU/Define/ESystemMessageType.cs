namespace MU.Define
{
	/// <summary>
	/// Named system messages: each member, cast to int, is the id of its row in the system message
	/// config (CSystemmessageConfigDB.GetSystemMessageConfig).
	/// equipmake_Open_Cost: the cost question before a refine slot is opened ([#s1] is the gold).
	/// Normal_RefineWing1: no wing worn; Normal_RefineWing3: not enough refine items;
	/// Normal_RefineWing4: no wing in the bag to put on.
	/// </summary>
	public enum ESystemMessageType
	{
		equipmake_Open_Cost,
		Normal_RefineWing1,
		Normal_RefineWing3,
		Normal_RefineWing4,
	}
}
