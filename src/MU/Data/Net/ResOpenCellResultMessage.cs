//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message with two ints, cellId and isSuccess. isSuccess is an int on the wire, not a bool.
/// </summary>
public class ResOpenCellResultMessage : Message {
	// property
	private int _cellId;
	public int cellId {
		get{ return _cellId;}
		set{ _cellId = value;}
	}
	private int _isSuccess;
	public int isSuccess {
		get{ return _isSuccess;}
		set{ _isSuccess = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// cellId goes first, then isSuccess, and reading mirrors that order.
		writeInt(cellId);
		writeInt(isSuccess);
		return true ;
	}
	
	public override int getId(){
		return 104110;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		cellId = readInt();
		isSuccess = readInt();
		return true ;
	}
}
}
