//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message holding two ints, recharge and limit, then three strings: name, qq and pic.
/// </summary>
public class ResGetSuperVipInfoMessage : Message {
	// property
	private int _recharge;
	public int recharge {
		get{ return _recharge;}
		set{ _recharge = value;}
	}
	private int _limit;
	public int limit {
		get{ return _limit;}
		set{ _limit = value;}
	}
	private string _name;
	public string name {
		get{ return _name;}
		set{ _name = value;}
	}
	private string _qq;
	public string qq {
		get{ return _qq;}
		set{ _qq = value;}
	}
	private string _pic;
	public string pic {
		get{ return _pic;}
		set{ _pic = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The two ints precede the three strings. reading follows the same five-step order, so
		// moving one string line on only one side would assign its value to the wrong property.
		writeInt(recharge);
		writeInt(limit);
		writeString(name);
		writeString(qq);
		writeString(pic);
		return true ;
	}
	
	public override int getId(){
		return 563001;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		recharge = readInt();
		limit = readInt();
		name = readString();
		qq = readString();
		pic = readString();
		return true ;
	}
}
}
