/*
 * Request message 737001 carrying two single-byte values, type then param2; writing and reading
 * handle them in that same fixed order.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ReqTruthAdventureOperationMessage : Message
{
	private byte _type ;
	private byte _param2 ;


	public  ReqTruthAdventureOperationMessage()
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

	public byte param2
	{
		get {
				return _param2;
			}
		set { 
				_param2 = value;
			}
	}

	/// <summary>
	/// Type goes before param2; reading must take them in this order, since the stream carries no
	/// field tags to tell them apart.
	/// </summary>
	protected override  bool writing()
	{
		writeByte(type);
		writeByte(param2);
		return true;
	}

	public override  int getId()
	{
		return 737001;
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
		 type = readByte();
		 param2 = readByte();
		return true;
	}
}



}
}
}
