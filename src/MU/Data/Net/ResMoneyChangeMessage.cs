//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message with one int money, the same layout as the gold messages. getId tells it apart.
/// </summary>
public class ResMoneyChangeMessage : Message {
	// property
	private int _money;
	public int money {
		get{ return _money;}
		set{ _money = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The int is the entire payload.
		writeInt(money);
		return true ;
	}
	
	public override int getId(){
		return 104105;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		money = readInt();
		return true ;
	}
}
}
