/*
 * Holds one server's entry in a mine ranking: server id and name, a long boom value, two ratio
 * ints, a local flag and a map player count. The fields are serialized through the Bean hooks,
 * with writing and reading sharing one order.
 */
namespace MU.Data.Net
{
	public class ServerMineRankInfo : Bean
	{

		private int _serverId;
	    private long _boom;
	    private int _robRatio;
	    private string _serverName;
	    private int _specialRatio;
	    private bool _isLocal;
	    private int _mapPlayers;

	    public ServerMineRankInfo(){
		}

		public int serverId {
			set{this._serverId = value;}
			get{return this._serverId;}
		}

	    public long boom {
			set{this._boom = value;}
			get{return this._boom;}
		}

	    public int robRatio {
			set{this._robRatio = value;}
			get{return this._robRatio;}
		}

	    public string serverName {
			set{this._serverName = value;}
			get{return this._serverName;}
		}

	    public int specialRatio {
			set{this._specialRatio = value;}
			get{return this._specialRatio;}
		}

	    public bool isLocal {
			set{this._isLocal = value;}
			get{return this._isLocal;}
		}

	    public int mapPlayers {
			set{this._mapPlayers = value;}
			get{return this._mapPlayers;}
		}
	    /// <summary>
	    /// The wire order differs from the declaration order: serverName comes right after serverId
	    /// and before boom. reading mirrors this order, so both methods must change together.
	    /// </summary>
	    protected override bool writing(){
		    writeInt(serverId);
		    writeString(serverName);
		    writeLong(boom);
		    writeInt(robRatio);
		    writeInt(specialRatio);
		    writeBool(isLocal);
		    writeInt(mapPlayers);
		    return true;
		}

		protected override bool reading(){
		    serverId = readInt();
		    serverName = readString();
		    boom = readLong();
		    robRatio = readInt();
		    specialRatio = readInt();
		    isLocal = readBool();
		    mapPlayers = readInt();
		    return true;
		}
		
	}
}
