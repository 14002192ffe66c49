/*
 * Message 118103 carrying a long team id, a TeamMemberInfo bean for captaininfo and an int
 * dungeonId, in that order on the stream.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ResInviteClientMessage : Message
{
	private long _teamid ;
	private TeamMemberInfo _captaininfo ;
	private int _dungeonId ;


	public  ResInviteClientMessage()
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

	public TeamMemberInfo captaininfo
	{
		get {
				return _captaininfo;
			}
		set { 
				_captaininfo = value;
			}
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

	/// <summary>
	/// The bean sits between two fixed-width fields, so the bean's own writing and reading must
	/// consume the same bytes or dungeonId is read from the wrong place.
	/// </summary>
	protected override  bool writing()
	{
		writeLong(teamid);
		writeBean(captaininfo);
		writeInt(dungeonId);
		return true;
	}

	public override  int getId()
	{
		return 118103;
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
		 captaininfo = this.readBean<TeamMemberInfo>();
		 dungeonId = readInt();
		return true;
	}
}



}
}
}
