namespace MU.Define
{
	/// <summary>
	/// Where the number keyboard window (KeyBoard.F_Init) opens beside the field that called it.
	/// No caller or data fixes the values, so they run in order.
	/// </summary>
	public enum EM_KeyBoardDir
	{
		Up,
		Down,
		Right,
	}
}
