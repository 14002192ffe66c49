//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message pairing a long itemId with an int consumption.
/// </summary>
public class ResUpdateConsumptionPackageInfoMessage : Message {
	// property
	private long _itemId;
	public long itemId {
		get{ return _itemId;}
		set{ _itemId = value;}
	}
	private int _consumption;
	public int consumption {
		get{ return _consumption;}
		set{ _consumption = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The long is written first and the int second. reading reads them back with matching
		// widths in the same order.
		writeLong(itemId);
		writeInt(consumption);
		return true ;
	}
	
	public override int getId(){
		return 104122;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		itemId = readLong();
		consumption = readInt();
		return true ;
	}
}
}
