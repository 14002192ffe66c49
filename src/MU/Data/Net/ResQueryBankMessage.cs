//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message with an int buyLv, a string nums and an int curryday.
/// </summary>
public class ResQueryBankMessage : Message {
	// property
	private int _buyLv;
	public int buyLv {
		get{ return _buyLv;}
		set{ _buyLv = value;}
	}
	private string _nums;
	public string nums {
		get{ return _nums;}
		set{ _nums = value;}
	}
	private int _curryday;
	public int curryday {
		get{ return _curryday;}
		set{ _curryday = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The string sits between the two ints, so reading must call readString second. Otherwise
		// curryday would be read from the string's bytes.
		writeInt(buyLv);
		writeString(nums);
		writeInt(curryday);
		return true ;
	}
	
	public override int getId(){
		return 510200;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		buyLv = readInt();
		nums = readString();
		curryday = readInt();
		return true ;
	}
}
}
