/*
 * Message 118107 carrying one byte, autointoteamapply, sent with writeByte and restored with
 * readByte.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ResAutoIntoTeamApplyClientMessage : Message
{
	private byte _autointoteamapply ;


	public  ResAutoIntoTeamApplyClientMessage()
	{
	}

	public byte autointoteamapply
	{
		get {
				return _autointoteamapply;
			}
		set { 
				_autointoteamapply = value;
			}
	}

	/// <summary>
	/// The payload is exactly this one byte; an instance whose property was never set sends 0, and
	/// reading takes back one byte.
	/// </summary>
	protected override  bool writing()
	{
		writeByte(autointoteamapply);
		return true;
	}

	public override  int getId()
	{
		return 118107;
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
		 autointoteamapply = readByte();
		return true;
	}
}



}
}
}
