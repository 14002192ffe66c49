/*
 * Message 118106 carrying one byte, autoTeaminvited, sent with writeByte and restored with
 * readByte.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ResAutoTeaminvitedClientMessage : Message
{
	private byte _autoTeaminvited ;


	public  ResAutoTeaminvitedClientMessage()
	{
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
	/// The payload is exactly this one byte; an instance whose property was never set sends 0, and
	/// reading takes back one byte.
	/// </summary>
	protected override  bool writing()
	{
		writeByte(autoTeaminvited);
		return true;
	}

	public override  int getId()
	{
		return 118106;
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
		 autoTeaminvited = readByte();
		return true;
	}
}



}
}
}
