//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message with one itemId stored as an int, unlike the long itemId in ResItemRemoveMessage.
/// </summary>
public class ResUseItemSuccessMessage : Message {
	// property
	private int _itemId;
	public int itemId {
		get{ return _itemId;}
		set{ _itemId = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The single int is the whole payload.
		writeInt(itemId);
		return true ;
	}
	
	public override int getId(){
		return 104107;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		itemId = readInt();
		return true ;
	}
}
}
