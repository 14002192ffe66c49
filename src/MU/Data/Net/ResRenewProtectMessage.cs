//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message carrying a single byte, result.
/// </summary>
public class ResRenewProtectMessage : Message {
	// property
	private byte _result;
	public byte result {
		get{ return _result;}
		set{ _result = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The byte is the whole payload, restored by readByte.
		writeByte(result);
		return true ;
	}
	
	public override int getId(){
		return 116005;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		result = readByte();
		return true ;
	}
}
}
