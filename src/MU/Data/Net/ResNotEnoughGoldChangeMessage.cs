//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message with one int gold. It has the same layout as ResGoldChangeMessage but its own getId
/// value.
/// </summary>
public class ResNotEnoughGoldChangeMessage : Message {
	// property
	private int _gold;
	public int gold {
		get{ return _gold;}
		set{ _gold = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The single int is the whole payload.
		writeInt(gold);
		return true ;
	}
	
	public override int getId(){
		return 104112;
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
