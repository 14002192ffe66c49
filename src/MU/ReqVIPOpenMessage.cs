/*
 * Request message 740001 carrying a single byte, type, which writing emits and reading restores.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ReqVIPOpenMessage : Message
{
	private byte _type ;


	public  ReqVIPOpenMessage()
	{
	}

	public byte type
	{
		get {
				return _type;
			}
		set { 
				_type = value;
			}
	}

	protected override  bool writing()
	{
		writeByte(type);
		return true;
	}

	public override  int getId()
	{
		return 740001;
	}

	public  string getQueue()
	{
		return null ;
	}

	public  string getServer()
	{
		return null ;
	}

	/// <summary>
	/// Reading consumes exactly one byte, matching what writing emits.
	/// </summary>
	protected override  bool reading()
	{
		 type = readByte();
		return true;
	}
}



}
}
}
