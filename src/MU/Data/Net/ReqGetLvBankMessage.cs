//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Request carrying one int lv. The receiver identifies it by getId, since several bank messages
/// share the same single-int layout.
/// </summary>
public class ReqGetLvBankMessage : Message {
	// property
	private int _lv;
	public int lv {
		get{ return _lv;}
		set{ _lv = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The payload is this int alone.
		writeInt(lv);
		return true ;
	}
	
	public override int getId(){
		return 510204;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		lv = readInt();
		return true ;
	}
}
}
