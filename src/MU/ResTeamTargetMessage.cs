/*
 * Message 118114 carrying three ints, dungeonId, minLev and maxLev, written and read in that
 * order.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ResTeamTargetMessage : Message
{
	private int _dungeonId ;
	private int _minLev ;
	private int _maxLev ;


	public  ResTeamTargetMessage()
	{
	}

	public int dungeonId
	{
		get {
				return _dungeonId;
			}
		set { 
				_dungeonId = value;
			}
	}

	public int minLev
	{
		get {
				return _minLev;
			}
		set { 
				_minLev = value;
			}
	}

	public int maxLev
	{
		get {
				return _maxLev;
			}
		set { 
				_maxLev = value;
			}
	}

	/// <summary>
	/// All three use writeInt, so the stream holds them at one width in a fixed order; swapping
	/// minLev and maxLev on one side would exchange the range ends silently.
	/// </summary>
	protected override  bool writing()
	{
		writeInt(dungeonId);
		writeInt(minLev);
		writeInt(maxLev);
		return true;
	}

	public override  int getId()
	{
		return 118114;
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
		 dungeonId = readInt();
		 minLev = readInt();
		 maxLev = readInt();
		return true;
	}
}



}
}
}
