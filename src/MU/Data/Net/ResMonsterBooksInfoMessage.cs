//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message with an int level and a long exp, the same pair that ResGetMonsterBooksMessage carries
/// between its lists.
/// </summary>
public class ResMonsterBooksInfoMessage : Message {
	// property
	private int _level;
	public int level {
		get{ return _level;}
		set{ _level = value;}
	}
	private long _exp;
	public long exp {
		get{ return _exp;}
		set{ _exp = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// level is written as an int and exp as a long. reading must use matching widths in this
		// order.
		writeInt(level);
		writeLong(exp);
		return true ;
	}
	
	public override int getId(){
		return 525010;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		level = readInt();
		exp = readLong();
		return true ;
	}
}
}
