namespace MU.Define
{
	/// <summary>
	/// Three repeat modes, PlayOld, PalyInterVal and PalyNew, numbered 0 to 2.
	/// </summary>
	public enum SoundRepeat
	{
		PlayOld,
		PalyInterVal,
		PalyNew
	}
}
