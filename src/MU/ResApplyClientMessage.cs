/*
 * Message 118102 pairing a long team id with one TeamMemberInfo bean; the long comes first on the
 * stream, then the bean handled by writeBean and readBean.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ResApplyClientMessage : Message
{
	private long _teamid ;
	private TeamMemberInfo _newmemberinfo ;


	public  ResApplyClientMessage()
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

	public TeamMemberInfo newmemberinfo
	{
		get {
				return _newmemberinfo;
			}
		set { 
				_newmemberinfo = value;
			}
	}

	/// <summary>
	/// Order is long then bean; reading mirrors it, so swapping either side would make each read
	/// take the other's bytes.
	/// </summary>
	protected override  bool writing()
	{
		writeLong(teamid);
		writeBean(newmemberinfo);
		return true;
	}

	public override  int getId()
	{
		return 118102;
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
		 newmemberinfo = this.readBean<TeamMemberInfo>();
		return true;
	}
}



}
}
}
