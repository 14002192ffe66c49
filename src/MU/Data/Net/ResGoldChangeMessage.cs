//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message with one int gold. ResNotEnoughGoldChangeMessage has the same layout, and getId
/// separates the two.
/// </summary>
public class ResGoldChangeMessage : Message {
	// property
	private int _gold;
	public int gold {
		get{ return _gold;}
		set{ _gold = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The payload is this int alone.
		writeInt(gold);
		return true ;
	}
	
	public override int getId(){
		return 104106;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		gold = readInt();
		return true ;
	}
}
}
