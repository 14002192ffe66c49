/*
 * Message 740103 carrying a day byte followed by an int itemId, written and read in that order.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ResVIPExpiredMessage : Message
{
	private byte _day ;
	private int _itemId ;


	public  ResVIPExpiredMessage()
	{
	}

	public byte day
	{
		get {
				return _day;
			}
		set { 
				_day = value;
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

	/// <summary>
	/// Day is one byte and so holds 0 to 255; itemId uses the int pair.
	/// </summary>
	protected override  bool writing()
	{
		writeByte(day);
		writeInt(itemId);
		return true;
	}

	public override  int getId()
	{
		return 740103;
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
		 day = readByte();
		 itemId = readInt();
		return true;
	}
}



}
}
}
