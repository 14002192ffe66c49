/*
 * Message 118113 carrying two bytes, autoIntoteamapply followed by autoTeaminvited, in a fixed
 * order shared by writing and reading.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ResTeamSetToClientMessage : Message
{
	private byte _autoIntoteamapply ;
	private byte _autoTeaminvited ;


	public  ResTeamSetToClientMessage()
	{
	}

	public byte autoIntoteamapply
	{
		get {
				return _autoIntoteamapply;
			}
		set { 
				_autoIntoteamapply = value;
			}
	}

	public byte autoTeaminvited
	{
		get {
				return _autoTeaminvited;
			}
		set { 
				_autoTeaminvited = value;
			}
	}

	/// <summary>
	/// Both fields are untagged single bytes, so reversing the order on one side swaps the two
	/// values without any read error.
	/// </summary>
	protected override  bool writing()
	{
		writeByte(autoIntoteamapply);
		writeByte(autoTeaminvited);
		return true;
	}

	public override  int getId()
	{
		return 118113;
	}

	public  string getQueue()
	{
		return null ;
	}

	public  string getServer()
	{
		return null ;
	}

	protected override  bool reading()
	{
		 autoIntoteamapply = readByte();
		 autoTeaminvited = readByte();
		return true;
	}
}



}
}
}
