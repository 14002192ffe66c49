/*
 * Message 118105 carrying two longs, teamid then playerid, written and read in that fixed order.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ResTeamExteriorClientMessage : Message
{
	private long _teamid ;
	private long _playerid ;


	public  ResTeamExteriorClientMessage()
	{
	}

	public long teamid
	{
		get {
				return _teamid;
			}
		set { 
				_teamid = value;
			}
	}

	public long playerid
	{
		get {
				return _playerid;
			}
		set { 
				_playerid = value;
			}
	}

	/// <summary>
	/// Both fields are longs, so swapping them on one side would raise no read error and would
	/// silently exchange the two ids.
	/// </summary>
	protected override  bool writing()
	{
		writeLong(teamid);
		writeLong(playerid);
		return true;
	}

	public override  int getId()
	{
		return 118105;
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
		 teamid = readLong();
		 playerid = readLong();
		return true;
	}
}



}
}
}
