/*
 * Message 118112 carrying a long memberid, two int fields mx and my, and a type byte, in that
 * order.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ResTeammateMoveToClientMessage : Message
{
	private long _memberid ;
	private int _mx ;
	private int _my ;
	private byte _type ;


	public  ResTeammateMoveToClientMessage()
	{
	}

	public long memberid
	{
		get {
				return _memberid;
			}
		set { 
				_memberid = value;
			}
	}

	public int mx
	{
		get {
				return _mx;
			}
		set { 
				_mx = value;
			}
	}

	public int my
	{
		get {
				return _my;
			}
		set { 
				_my = value;
			}
	}

	public byte type
	{
		get {
				return _type;
			}
		set { 
				_type = value;
			}
	}

	protected override  bool writing()
	{
		writeLong(memberid);
		// Mx and my are int properties but go out with writeShort and come back with readShort,
		// while memberid uses the long pair.
		writeShort(mx);
		writeShort(my);
		writeByte(type);
		return true;
	}

	public override  int getId()
	{
		return 118112;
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
		 memberid = readLong();
		 mx = readShort();
		 my = readShort();
		 type = readByte();
		return true;
	}
}



}
}
}
