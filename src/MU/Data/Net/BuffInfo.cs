//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Buff record nested in ResAddBuffMessage through writeBean and readBean. It has no message id.
/// </summary>
public class BuffInfo : Bean {
	// property
	private long _buffId;
	public long buffId {
		get{ return _buffId;}
		set{ _buffId = value;}
	}
	private int _modelId;
	public int modelId {
		get{ return _modelId;}
		set{ _modelId = value;}
	}
	private int _total;
	public int total {
		get{ return _total;}
		set{ _total = value;}
	}
	private int _remain;
	public int remain {
		get{ return _remain;}
		set{ _remain = value;}
	}
	private int _overlay;
	public int overlay {
		get{ return _overlay;}
		set{ _overlay = value;}
	}
	private int _value;
	public int value {
		get{ return _value;}
		set{ _value = value;}
	}
	private int _percent;
	public int percent {
		get{ return _percent;}
		set{ _percent = value;}
	}
	private int _value2;
	public int value2 {
		get{ return _value2;}
		set{ _value2 = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// Layout is one long, then seven ints, in declaration order. reading mirrors this exactly,
		// so reordering only one side shifts every later field.
		writeLong(buffId);
		writeInt(modelId);
		writeInt(total);
		writeInt(remain);
		writeInt(overlay);
		writeInt(value);
		writeInt(percent);
		writeInt(value2);
		return true ;
	}
	

	/// <summary>
	/// Decodes into this instance's own properties, overwriting all eight values in the order they
	/// were written.
	/// </summary>
	protected override bool reading() {
		buffId = readLong();
		modelId = readInt();
		total = readInt();
		remain = readInt();
		overlay = readInt();
		value = readInt();
		percent = readInt();
		value2 = readInt();
		return true ;
	}
}
}
