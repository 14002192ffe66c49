//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message carrying one byte, IsShow.
/// </summary>
public class ResMonsterBookLoginMessage : Message {
	// property
	private byte _IsShow;
	public byte IsShow {
		get{ return _IsShow;}
		set{ _IsShow = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// This single byte is the whole payload, and reading restores it with readByte.
		writeByte(IsShow);
		return true ;
	}
	
	public override int getId(){
		return 525018;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		IsShow = readByte();
		return true ;
	}
}
}
