//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message carrying one long itemId. This is a long, unlike the int itemId in
/// ResUseItemSuccessMessage.
/// </summary>
public class ResItemRemoveMessage : Message {
	// property
	private long _itemId;
	public long itemId {
		get{ return _itemId;}
		set{ _itemId = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The single long is the whole payload.
		writeLong(itemId);
		return true ;
	}
	
	public override int getId(){
		return 104104;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		itemId = readLong();
		return true ;
	}
}
}
