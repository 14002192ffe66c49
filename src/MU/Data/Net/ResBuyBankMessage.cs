//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message with one int buyLv. Its layout is identical to ReqBuyBankMessage, and getId tells them
/// apart.
/// </summary>
public class ResBuyBankMessage : Message {
	// property
	private int _buyLv;
	public int buyLv {
		get{ return _buyLv;}
		set{ _buyLv = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The single int is the whole payload.
		writeInt(buyLv);
		return true ;
	}
	
	public override int getId(){
		return 510201;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		buyLv = readInt();
		return true ;
	}
}
}
