//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message carrying one byte in a property named get.
/// </summary>
public class ResGetWeixinMessage : Message {
	// property
	private byte _get;
	public byte get {
		get{ return _get;}
		set{ _get = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The byte is the whole payload, restored by readByte.
		writeByte(get);
		return true ;
	}
	
	public override int getId(){
		return 563002;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		get = readByte();
		return true ;
	}
}
}
