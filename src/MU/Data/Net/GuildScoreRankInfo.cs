/*
 * Represents one row of a guild score ranking: rank, guild id and name, server name, war grade,
 * score, rewards text and fighting value. writing and reading share one field order, so the two
 * must stay in step.
 */
namespace MU.Data.Net
{
	public class GuildScoreRankInfo : Bean
	{


		private int _rank;
	    private long _guildId;
	    private string _guildName;
	    private string _serverName;
	    private int _warGrade;
	    private int _score;
	    private string _rewards;
	    private int _fighting;

		public GuildScoreRankInfo(){
		}

		public int rank {
			set{this._rank = value;}
			get{return this._rank;}
		}

	    public long guildId {
			set{this._guildId = value;}
			get{return this._guildId;}
		}

	    public string guildName {
			set{this._guildName = value;}
			get{return this._guildName;}
		}

	    public string serverName {
			set{this._serverName = value;}
			get{return this._serverName;}
		}

	    public int warGrade {
			set{this._warGrade = value;}
			get{return this._warGrade;}
		}

	    public int score {
			set{this._score = value;}
			get{return this._score;}
		}

	    public string rewards {
			set{this._rewards = value;}
			get{return this._rewards;}
		}

	    public int fighting {
			set{this._fighting = value;}
			get{return this._fighting;}
		}

		/// <summary>
		/// The wire order is int rank, long guildId, two strings, two ints, the rewards string,
		/// then int fighting.
		/// </summary>
		protected override bool writing(){
		    writeInt(rank);
		    writeLong(guildId);
		    writeString(guildName);
		    writeString(serverName);
		    writeInt(warGrade);
		    writeInt(score);
		    writeString(rewards);
		    writeInt(fighting);
		    return true;
		}

		/// <summary>
		/// Rebuilds the row from the same sequence, assigning each property through its setter.
		/// </summary>
		protected override bool reading(){
		    rank = readInt();
		    guildId = readLong();
		    guildName = readString();
		    serverName = readString();
		    warGrade = readInt();
		    score = readInt();
		    rewards = readString();
		    fighting = readInt();
		    return true;
		}
		
	}
}
