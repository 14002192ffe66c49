namespace MU.Define
{
	/// <summary>
	/// What the keyboard window (KeyBoard.F_Init) is asking for: Password asks for a market
	/// listing's password before buying.
	/// </summary>
	public enum EM_KeyBoardType
	{
		Password,
	}
}
