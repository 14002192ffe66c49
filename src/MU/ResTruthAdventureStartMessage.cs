/*
 * Message 737101 carrying three bytes, total, index and countdown, followed by two ints, question
 * and choose. Writing emits them in that order and reading restores them in the same order.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ResTruthAdventureStartMessage : Message
{
	private byte _total ;
	private byte _index ;
	private byte _countdown ;
	private int _question ;
	private int _choose ;


	public  ResTruthAdventureStartMessage()
	{
	}

	public byte total
	{
		get {
				return _total;
			}
		set { 
				_total = value;
			}
	}

	public byte index
	{
		get {
				return _index;
			}
		set { 
				_index = value;
			}
	}

	public byte countdown
	{
		get {
				return _countdown;
			}
		set { 
				_countdown = value;
			}
	}

	public int question
	{
		get {
				return _question;
			}
		set { 
				_question = value;
			}
	}

	public int choose
	{
		get {
				return _choose;
			}
		set { 
				_choose = value;
			}
	}

	/// <summary>
	/// The three leading bytes carry no tags, so reordering total, index or countdown on one side
	/// swaps their values silently; question and choose follow as writeInt values.
	/// </summary>
	protected override  bool writing()
	{
		writeByte(total);
		writeByte(index);
		writeByte(countdown);
		writeInt(question);
		writeInt(choose);
		return true;
	}

	public override  int getId()
	{
		return 737101;
	}

	public  string getQueue()
	{
		return null ;
	}

	public  string getServer()
	{
		return null ;
	}

	protected override  bool reading()
	{
		 total = readByte();
		 index = readByte();
		 countdown = readByte();
		 question = readInt();
		 choose = readInt();
		return true;
	}
}



}
}
}
