//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Request whose payload is one long buff id. Its layout matches ReqBuffInfoMessage, and only getId
/// distinguishes them.
/// </summary>
public class ReqRemoveBuffMessage : Message {
	// property
	private long _buffId;
	public long buffId {
		get{ return _buffId;}
		set{ _buffId = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// Writes the id as a long, and reading restores it with readLong.
		writeLong(buffId);
		return true ;
	}
	
	public override int getId(){
		return 113201;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		buffId = readLong();
		return true ;
	}
}
}
