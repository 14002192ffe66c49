//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Has no fields: writing and reading both return true without touching the stream, so the message
/// is nothing but its id.
/// </summary>
public class ReqGetMonsterBooksMessage : Message {
	// --------  Message code ------------
	protected override bool writing(){
		return true ;
	}
	
	public override int getId(){
		return 525208;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		return true ;
	}
}
}
