/*
 * Message 118115 describing one player with seven fixed-width fields: three longs for playerId,
 * teamId and guildId, then titleId as an int, online as a byte, and job and level as ints. Writing
 * and reading use the same sequence with no lengths or tags, so each field's position depends on
 * all earlier ones.
 */
namespace MU
{
namespace Data
{
namespace Net
{
public class ResGetTeamIdMessage : Message
{
	private long _playerId ;
	private long _teamId ;
	private long _guildId ;
	private int _titleId ;
	private byte _online ;
	private int _job ;
	private int _level ;


	public  ResGetTeamIdMessage()
	{
	}

	public long playerId
	{
		get {
				return _playerId;
			}
		set { 
				_playerId = value;
			}
	}

	public long teamId
	{
		get {
				return _teamId;
			}
		set { 
				_teamId = value;
			}
	}

	public long guildId
	{
		get {
				return _guildId;
			}
		set { 
				_guildId = value;
			}
	}

	public int titleId
	{
		get {
				return _titleId;
			}
		set { 
				_titleId = value;
			}
	}

	public byte online
	{
		get {
				return _online;
			}
		set { 
				_online = value;
			}
	}

	public int job
	{
		get {
				return _job;
			}
		set { 
				_job = value;
			}
	}

	public int level
	{
		get {
				return _level;
			}
		set { 
				_level = value;
			}
	}

	/// <summary>
	/// Adding or moving a field here needs the same change in reading, or every later field is read
	/// from the wrong place in the stream.
	/// </summary>
	protected override  bool writing()
	{
		writeLong(playerId);
		writeLong(teamId);
		writeLong(guildId);
		writeInt(titleId);
		writeByte(online);
		writeInt(job);
		writeInt(level);
		return true;
	}

	public override  int getId()
	{
		return 118115;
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
		 playerId = readLong();
		 teamId = readLong();
		 guildId = readLong();
		 titleId = readInt();
		 online = readByte();
		 job = readInt();
		 level = readInt();
		return true;
	}
}



}
}
}
