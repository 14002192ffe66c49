/*
 * Message 737104 carrying two bytes, answer then chosen, written and read in that order.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ResTruthAdventureAnswerMessage : Message
{
	private byte _answer ;
	private byte _chosen ;


	public  ResTruthAdventureAnswerMessage()
	{
	}

	public byte answer
	{
		get {
				return _answer;
			}
		set { 
				_answer = value;
			}
	}

	public byte chosen
	{
		get {
				return _chosen;
			}
		set { 
				_chosen = value;
			}
	}

	/// <summary>
	/// Both are plain bytes; reversing them on one side would swap answer and chosen with no read
	/// error.
	/// </summary>
	protected override  bool writing()
	{
		writeByte(answer);
		writeByte(chosen);
		return true;
	}

	public override  int getId()
	{
		return 737104;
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
		 answer = readByte();
		 chosen = readByte();
		return true;
	}
}



}
}
}
