/*
 * Message 737100 carrying seven values in a fixed order: total as a byte, score as an int, exp and
 * money as longs, scoreSort and entered, then countdown as a byte. Writing and reading walk the
 * same sequence with matching helpers, so each field's position depends on all earlier ones.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ResTruthAdventurePanelMessage : Message
{
	private byte _total ;
	private int _score ;
	private long _exp ;
	private long _money ;
	private int _scoreSort ;
	private int _entered ;
	private byte _countdown ;


	public  ResTruthAdventurePanelMessage()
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

	public int score
	{
		get {
				return _score;
			}
		set { 
				_score = value;
			}
	}

	public long exp
	{
		get {
				return _exp;
			}
		set { 
				_exp = value;
			}
	}

	public long money
	{
		get {
				return _money;
			}
		set { 
				_money = value;
			}
	}

	public int scoreSort
	{
		get {
				return _scoreSort;
			}
		set { 
				_scoreSort = value;
			}
	}

	public int entered
	{
		get {
				return _entered;
			}
		set { 
				_entered = value;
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

	protected override  bool writing()
	{
		writeByte(total);
		writeInt(score);
		writeLong(exp);
		writeLong(money);
		// ScoreSort and entered are int properties but go out with writeShort and come back with
		// readShort, unlike score, which uses writeInt.
		writeShort(scoreSort);
		writeShort(entered);
		writeByte(countdown);
		return true;
	}

	public override  int getId()
	{
		return 737100;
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
		 score = readInt();
		 exp = readLong();
		 money = readLong();
		 scoreSort = readShort();
		 entered = readShort();
		 countdown = readByte();
		return true;
	}
}



}
}
}
