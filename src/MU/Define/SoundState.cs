namespace MU.Define
{
	/// <summary>
	/// Sound states: Playing is 0 and thus the default, then Stop and Pause.
	/// </summary>
	public enum SoundState
	{
		Playing,
		Stop,
		Pause
	}
}
