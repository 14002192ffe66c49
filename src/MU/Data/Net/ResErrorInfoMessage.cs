//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message with two ints, type and errInt.
/// </summary>
public class ResErrorInfoMessage : Message {
	// property
	private int _type;
	public int type {
		get{ return _type;}
		set{ _type = value;}
	}
	private int _errInt;
	public int errInt {
		get{ return _errInt;}
		set{ _errInt = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// type is written before errInt, and reading takes them in the same order, so reversing
		// only one side would swap the two values.
		writeInt(type);
		writeInt(errInt);
		return true ;
	}
	
	public override int getId(){
		return 104114;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		type = readInt();
		errInt = readInt();
		return true ;
	}
}
}
