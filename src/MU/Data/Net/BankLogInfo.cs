//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// One bank log entry, carried only inside the list in ResQueryBankLogMessage. As a Bean it has no
/// id of its own and is encoded through the enclosing message's writeBean and readBean.
/// </summary>
public class BankLogInfo : Bean {
	// property
	private string _playerName;
	public string playerName {
		get{ return _playerName;}
		set{ _playerName = value;}
	}
	private int _option;
	public int option {
		get{ return _option;}
		set{ _option = value;}
	}
	private int _count;
	public int count {
		get{ return _count;}
		set{ _count = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// Field order is name, option, count. reading must use the same order, so a new field
		// needs a matching read at the same position.
		writeString(playerName);
		writeInt(option);
		writeInt(count);
		return true ;
	}
	

	protected override bool reading() {
		playerName = readString();
		option = readInt();
		count = readInt();
		return true ;
	}
}
}
