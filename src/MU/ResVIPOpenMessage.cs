/*
 * Message 740101 carrying a result byte followed by an int itemId, written and read in that order.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ResVIPOpenMessage : Message
{
	private byte _result ;
	private int _itemId ;


	public  ResVIPOpenMessage()
	{
	}

	public byte result
	{
		get {
				return _result;
			}
		set { 
				_result = value;
			}
	}

	public int itemId
	{
		get {
				return _itemId;
			}
		set { 
				_itemId = value;
			}
	}

	protected override  bool writing()
	{
		writeByte(result);
		writeInt(itemId);
		return true;
	}

	public override  int getId()
	{
		return 740101;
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
		 // Reading consumes the one result byte before the int; this order must match writing.
		 result = readByte();
		 itemId = readInt();
		return true;
	}
}



}
}
}
