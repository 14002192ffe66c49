//auto gen, do not modify

namespace MU.Data.Net
{
/// <summary>
/// Message with one int monsterBookId. It shares this layout with the equip request and response,
/// and getId distinguishes them.
/// </summary>
public class ResActivationMonsterBookMessage : Message {
	// property
	private int _monsterBookId;
	public int monsterBookId {
		get{ return _monsterBookId;}
		set{ _monsterBookId = value;}
	}
	// --------  Message code ------------
	protected override bool writing(){
		// The payload is this single int.
		writeInt(monsterBookId);
		return true ;
	}
	
	public override int getId(){
		return 525007;
	}

	public string getQueue(){
		return null;
	}

	public string getServer(){
		return null;
	}

	protected override bool reading() {
		monsterBookId = readInt();
		return true ;
	}
}
}
