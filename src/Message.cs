/// <summary>
/// Base for network messages, where each subclass returns its numeric id from getId and is marked
/// as from the main server by default.
/// </summary>
public abstract class Message : Bean
{
	public bool V_IsFromMainServer = true;
	public abstract int getId();

	protected Message()
	{
	}
}
