//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message with five ints: cellId, timeRemaining, gold, exp and maxHp.
/// </summary>
public class ResOpenCellInfoMessage : Message {
	// property
	private int _cellId;
	public int cellId {
		get{ return _cellId;}
		set{ _cellId = value;}
	}
	private int _timeRemaining;
	public int timeRemaining {
		get{ return _timeRemaining;}
		set{ _timeRemaining = value;}
	}
	private int _gold;
	public int gold {
		get{ return _gold;}
		set{ _gold = value;}
	}
	private int _exp;
	public int exp {
		get{ return _exp;}
		set{ _exp = value;}
	}
	private int _maxHp;
	public int maxHp {
		get{ return _maxHp;}
		set{ _maxHp = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// All five are written as ints in declaration order. reading uses the same order, so
		// inserting a field on only one side shifts every value after it; for example, gold would
		// be read as timeRemaining.
		writeInt(cellId);
		writeInt(timeRemaining);
		writeInt(gold);
		writeInt(exp);
		writeInt(maxHp);
		return true ;
	}
	
	public override int getId(){
		return 104108;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		cellId = readInt();
		timeRemaining = readInt();
		gold = readInt();
		exp = readInt();
		maxHp = readInt();
		return true ;
	}
}
}
