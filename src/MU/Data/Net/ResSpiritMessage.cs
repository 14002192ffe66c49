//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message with one int spirit. It matches ResSpiritChangeMessage in layout but has its own getId
/// value.
/// </summary>
public class ResSpiritMessage : Message {
	// property
	private int _spirit;
	public int spirit {
		get{ return _spirit;}
		set{ _spirit = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The int is the whole payload.
		writeInt(spirit);
		return true ;
	}
	
	public override int getId(){
		return 600003;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		spirit = readInt();
		return true ;
	}
}
}
