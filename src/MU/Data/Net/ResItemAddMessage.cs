//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message pairing a nested ItemInfo with one reason byte.
/// </summary>
public class ResItemAddMessage : Message {
	// property
	private ItemInfo _item;
	public ItemInfo item {
		get{ return _item;}
		set{ _item = value;}
	}
	private byte _reason;
	public byte reason {
		get{ return _reason;}
		set{ _reason = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The item bean is written first and the byte last. reading needs the whole bean consumed
		// before it reads reason.
		writeBean(item);
		writeByte(reason);
		return true ;
	}
	
	public override int getId(){
		return 104102;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		item = readBean<ItemInfo>();
		reason = readByte();
		return true ;
	}
}
}
