/*
 * Describes one guild entry in the cross-server guild data: ids, server and guild names, alliance
 * and assist details, score figures, order, status, a rewards string and booking details. writing
 * and reading walk all fourteen fields in one fixed order, mixing long, int and string values. The
 * two methods therefore form a single wire layout and must change together.
 */
namespace MU.Data.Net
{
	public class CrossGuildInfo : Bean
	{

		/// <summary>
		/// _id, _allianceGuildId and _bookedGuild are longs and go on the wire as longs. The other
		/// numeric fields are ints.
		/// </summary>
		private long _id;
	    private int _serverId;
	    private string _serverName;
	    private string _guildName;
	    private long _allianceGuildId;
	    private string _assistGuildName;
	    private int _score;
	    private int _fighting;
	    private int _order;
	    private int _status;
	    private string _rewards;
	    private int _gainScore;
	    private int _bookedScore;
	    private long _bookedGuild;

	    public CrossGuildInfo(){
		}

		public long id {
			set{this._id = value;}
			get{return this._id;}
		}

	    public int serverId {
			set{this._serverId = value;}
			get{return this._serverId;}
		}

	    public string serverName {
			set{this._serverName = value;}
			get{return this._serverName;}
		}

	    public string guildName {
			set{this._guildName = value;}
			get{return this._guildName;}
		}

	    public long allianceGuildId {
			set{this._allianceGuildId = value;}
			get{return this._allianceGuildId;}
		}

	    public string assistGuildName {
			set{this._assistGuildName = value;}
			get{return this._assistGuildName;}
		}

	    public int score {
			set{this._score = value;}
			get{return this._score;}
		}

	    public int fighting {
			set{this._fighting = value;}
			get{return this._fighting;}
		}

	    public int order {
			set{this._order = value;}
			get{return this._order;}
		}

	    public int status {
			set{this._status = value;}
			get{return this._status;}
		}

	    public string rewards {
			set{this._rewards = value;}
			get{return this._rewards;}
		}

	    public int gainScore {
			set{this._gainScore = value;}
			get{return this._gainScore;}
		}

	    public int bookedScore {
			set{this._bookedScore = value;}
			get{return this._bookedScore;}
		}

	    public long bookedGuild {
			set{this._bookedGuild = value;}
			get{return this._bookedGuild;}
		}

	    /// <summary>
	    /// The layout is long, int, string, string, long, string, four ints, string, two ints,
	    /// long.
	    /// </summary>
	    protected override bool writing(){
		    writeLong(id);
		    writeInt(serverId);
		    writeString(serverName);
		    writeString(guildName);
		    writeLong(allianceGuildId);
		    writeString(assistGuildName);
		    writeInt(score);
		    writeInt(fighting);
		    writeInt(order);
		    writeInt(status);
		    writeString(rewards);
		    writeInt(gainScore);
		    writeInt(bookedScore);
		    writeLong(bookedGuild);
		    return true;
		}

		/// <summary>
		/// Reads the same layout back. A width mismatch at any step, such as reading an int where a
		/// long was written, shifts every field after it.
		/// </summary>
		protected override bool reading(){
		    id = readLong();
		    serverId = readInt();
		    serverName = readString();
		    guildName = readString();
		    allianceGuildId = readLong();
		    assistGuildName = readString();
		    score = readInt();
		    fighting = readInt();
		    order = readInt();
		    status = readInt();
		    rewards = readString();
		    gainScore = readInt();
		    bookedScore = readInt();
		    bookedGuild = readLong();
		    return true;
		}
		
	}
}
