//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message with a long goodsId followed by four ints: goodModelId, effectType, effectValue and num.
/// </summary>
public class ResTakeUpSuccessMessage : Message {
	// property
	private long _goodsId;
	public long goodsId {
		get{ return _goodsId;}
		set{ _goodsId = value;}
	}
	private int _goodModelId;
	public int goodModelId {
		get{ return _goodModelId;}
		set{ _goodModelId = value;}
	}
	private int _effectType;
	public int effectType {
		get{ return _effectType;}
		set{ _effectType = value;}
	}
	private int _effectValue;
	public int effectValue {
		get{ return _effectValue;}
		set{ _effectValue = value;}
	}
	private int _num;
	public int num {
		get{ return _num;}
		set{ _num = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The long comes first and the four ints follow in declaration order. reading mirrors
		// this, so swapping effectType and effectValue on only one side would exchange their
		// values.
		writeLong(goodsId);
		writeInt(goodModelId);
		writeInt(effectType);
		writeInt(effectValue);
		writeInt(num);
		return true ;
	}
	
	public override int getId(){
		return 104212;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		goodsId = readLong();
		goodModelId = readInt();
		effectType = readInt();
		effectValue = readInt();
		num = readInt();
		return true ;
	}
}
}
