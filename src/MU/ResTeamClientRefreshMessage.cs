/*
 * Message 118101 carrying a long team id followed by a count-prefixed list of TeamMemberInfo
 * beans. Writing puts teamid first, then the list size with writeShort and each bean; reading
 * follows the same order and appends the beans to memberinfo.
 */
using System;
using System.Collections.Generic;


namespace MU
{
namespace Data
{
namespace Net
{
public class ResTeamClientRefreshMessage : Message
{
	private long _teamid ;
	private List<TeamMemberInfo> _memberinfo  = new List<TeamMemberInfo>();


	public  ResTeamClientRefreshMessage()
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

	public List<TeamMemberInfo> memberinfo
	{
		get {
				return _memberinfo;
			}
		set { 
				_memberinfo = value;
			}
	}

	protected override  bool writing()
	{
		writeLong(teamid);
		writeShort(memberinfo.Count);
		for(int i = 0 ; i < memberinfo.Count; i++)
		{
			writeBean(memberinfo[i]);
		}
		return true;
	}

	public override  int getId()
	{
		return 118101;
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
		 // The count is read after teamid, never before, because that is where writing placed it.
		 int memberinfo_Count = readShort() ;
		 for(int memberinfo_i = 0 ; memberinfo_i < memberinfo_Count; memberinfo_i++)
		{
			memberinfo.Add(this.readBean<TeamMemberInfo>());
		}
		return true;
	}
}



}
}
}
