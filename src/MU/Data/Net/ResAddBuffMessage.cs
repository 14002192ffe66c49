//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Pairs a long personId with one nested BuffInfo.
/// </summary>
public class ResAddBuffMessage : Message {
	// property
	private long _personId;
	public long personId {
		get{ return _personId;}
		set{ _personId = value;}
	}
	private BuffInfo _buff;
	public BuffInfo buff {
		get{ return _buff;}
		set{ _buff = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The person id comes first. writeBean then places the buff's eight fields right after it,
		// in BuffInfo's own order.
		writeLong(personId);
		writeBean(buff);
		return true ;
	}
	
	public override int getId(){
		return 113102;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		personId = readLong();
		// readBean builds the BuffInfo from the bytes that follow the id.
		buff = readBean<BuffInfo>();
		return true ;
	}
}
}
