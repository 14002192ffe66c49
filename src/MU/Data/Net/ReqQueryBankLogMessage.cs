//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Request with three ints: option, indexlittle and indexLarge.
/// </summary>
public class ReqQueryBankLogMessage : Message {
	// property
	private int _option;
	public int option {
		get{ return _option;}
		set{ _option = value;}
	}
	private int _indexlittle;
	public int indexlittle {
		get{ return _indexlittle;}
		set{ _indexlittle = value;}
	}
	private int _indexLarge;
	public int indexLarge {
		get{ return _indexLarge;}
		set{ _indexLarge = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// Writes option, indexlittle, indexLarge in that order. reading takes them back in the
		// same order, so swapping the two index lines on one side alone would exchange their
		// values.
		writeInt(option);
		writeInt(indexlittle);
		writeInt(indexLarge);
		return true ;
	}
	
	public override int getId(){
		return 510205;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		option = readInt();
		indexlittle = readInt();
		indexLarge = readInt();
		return true ;
	}
}
}
