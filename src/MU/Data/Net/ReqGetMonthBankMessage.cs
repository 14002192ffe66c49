//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Request carrying one int type. Its layout matches ReqQueryBankMessage, so only getId tells the
/// two apart.
/// </summary>
public class ReqGetMonthBankMessage : Message {
	// property
	private int _type;
	public int type {
		get{ return _type;}
		set{ _type = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The single int is the entire payload.
		writeInt(type);
		return true ;
	}
	
	public override int getId(){
		return 510206;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		type = readInt();
		return true ;
	}
}
}
