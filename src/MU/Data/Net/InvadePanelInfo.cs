/*
 * Holds one row of the invade panel: server id and name, guild and player names, a long boomValue
 * and a rank. The fields are serialized through the Bean hooks in one fixed order.
 */
namespace MU.Data.Net
{
	public class InvadePanelInfo : Bean
	{

		private int _serverId;
	    private string _serverName;
	    private string _guildName;
	    private string _playerName;
	    /// <summary>
	    /// This field is a long and is written with writeLong, so it must also be read with
	    /// readLong.
	    /// </summary>
	    private long _boomValue;
	    private int _rank;

	    public InvadePanelInfo(){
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

	    public string playerName {
			set{this._playerName = value;}
			get{return this._playerName;}
		}

	    public long boomValue {
			set{this._boomValue = value;}
			get{return this._boomValue;}
		}

	    public int rank {
			set{this._rank = value;}
			get{return this._rank;}
		}
	    /// <summary>
	    /// The order is an int, three strings, a long, then an int. reading mirrors it exactly.
	    /// </summary>
	    protected override bool writing(){
		    writeInt(serverId);
		    writeString(serverName);
		    writeString(guildName);
		    writeString(playerName);
		    writeLong(boomValue);
		    writeInt(rank);
		    return true;
		}

		protected override bool reading(){
		    serverId = readInt();
		    serverName = readString();
		    guildName = readString();
		    playerName = readString();
		    boomValue = readLong();
		    rank = readInt();
		    return true;
		}
		
	}
}
