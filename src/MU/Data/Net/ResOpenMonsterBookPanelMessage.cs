//auto gen, do not modify

namespace MU.Data.Net
{
public class ResOpenMonsterBookPanelMessage : Message {
	// --------  Message code ------------
	protected override bool writing(){
		return true ;
	}
	
	/// <summary>
	/// Returns 510202, the same value returned by ReqQueryBankMessage.getId.
	/// </summary>
	public override int getId(){
		return 525025;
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
