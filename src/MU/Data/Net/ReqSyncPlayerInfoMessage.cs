/* ReqSyncPlayerInfoMessage.cs
 * 103301
 */

namespace MU.Data.Net
{
	/// <summary>
	/// Holds one player's full state for syncing (ids, account, server and line, name, map and
	/// position, assorted levels and points, team and guild switches, an appearance object, VIP
	/// values, job, GM level and an IP string) and turns it into bytes and back. Every property is
	/// a bare get/set over its private field. writing() emits the fields in one fixed order through
	/// Message's write helpers, and reading() assigns them in exactly that order, so the two
	/// methods together define the wire layout. Inserting, removing or retyping a field on one side
	/// without the other shifts every later field onto the wrong bytes.
	/// </summary>
	public class ReqSyncPlayerInfoMessage : Message
	{
		//玩家id
		private long _playerId;
		//帐号
		private string _userId;
		//服务器Id
		private int _serverId;
		//线路Id
		private int _line;
		//角色名字
		private string _name;
		//国家
		private int _country;
		//等级
		private int _level;
		//场景Id
		private int _mapId;
		//场景唯一Id
		private long _mapOnlyId;
		//坐标
		private int _x;
		//坐标
		private int _y;
		//坐骑等级
		private byte _mountLevel;
		//金弓等级
		private byte _arrowLevel;
		//天元等级
		private byte _tianyuanLevel;
		//声望
		private int _prestigePoint;
		//功勋
		private int _achievementPoint;
		//战力值
		private int _fightPower;
		//自动入队开关
		private byte _autoTeamApply;
		//自动邀请入队开关
		private byte _autoTeamInvited;
		//交友宣言
		private string _mood;
		//开启小地图位置信息
		private byte _openMapLocation;
		//是否同意自动战盟
		private byte _autoArgeeAddGuild;
		//上次离开战盟时间
		private long _lastAfkGuildTime;
		//战盟贡献
		private int _contributionPoint;
		//角色外观数据
		private PlayerAppearanceInfo _appearanceInfo;
		//菜单协同
		private int _menuStatus;
		//登录类型
		private byte _type;
		//是否改名
		private byte _changeName;
		//是否登录换号
		private byte _changeUser;
		//皇城战Buffid
		private int _kingCityBuffId;
		//vipId，记录0
		private int _vipId;
		//隐藏vipId，用于vip说明
		private int _vipStage;
		//军衔等级
		private byte _rankLevel;
		//模拟vip等级
		private int _webVip;
		//坐骑等级模式
		private int _horseDuangu;
		//职业
		private byte _job;
		/// <summary>
		/// Flag held as a byte like the other switches; it travels as one byte between _job and
		/// _gmLevel.
		/// </summary>
		private byte _isGuider;
		//GMLEVEL
		private int _gmLevel;
		//IP地址
		private string _ip;
		
		//玩家id
		public long playerId
		{
			// Setters store the value as given, with no range or null check; every property in
			// this class works the same way, so the only limits come from the wire types chosen in
			// writing().
			set
			{
				this._playerId = value;
			}
			get
			{
				return _playerId;
			}
		}
		
		//帐号
		public string userId
		{
			set
			{
				this._userId = value;
			}
			get
			{
				return _userId;
			}
		}
		
		//服务器Id
		public int serverId
		{
			set
			{
				this._serverId = value;
			}
			get
			{
				return _serverId;
			}
		}
		
		//线路Id
		public int line
		{
			set
			{
				this._line = value;
			}
			get
			{
				return _line;
			}
		}
		
		//角色名字
		public string name
		{
			set
			{
				this._name = value;
			}
			get
			{
				return _name;
			}
		}
		
		//国家
		public int country
		{
			set
			{
				this._country = value;
			}
			get
			{
				return _country;
			}
		}
		
		//等级
		public int level
		{
			set
			{
				this._level = value;
			}
			get
			{
				return _level;
			}
		}
		
		//场景Id
		public int mapId
		{
			set
			{
				this._mapId = value;
			}
			get
			{
				return _mapId;
			}
		}
		
		//场景唯一Id
		public long mapOnlyId
		{
			set
			{
				this._mapOnlyId = value;
			}
			get
			{
				return _mapOnlyId;
			}
		}
		
		//坐标
		public int x
		{
			set
			{
				this._x = value;
			}
			get
			{
				return _x;
			}
		}
		
		//坐标
		public int y
		{
			set
			{
				this._y = value;
			}
			get
			{
				return _y;
			}
		}
		
		//坐骑等级
		public byte mountLevel
		{
			set
			{
				this._mountLevel = value;
			}
			get
			{
				return _mountLevel;
			}
		}
		
		//金弓等级
		public byte arrowLevel
		{
			set
			{
				this._arrowLevel = value;
			}
			get
			{
				return _arrowLevel;
			}
		}
		
		//天元等级
		public byte tianyuanLevel
		{
			set
			{
				this._tianyuanLevel = value;
			}
			get
			{
				return _tianyuanLevel;
			}
		}
		
		//声望
		public int prestigePoint
		{
			set
			{
				this._prestigePoint = value;
			}
			get
			{
				return _prestigePoint;
			}
		}
		
		//功勋
		public int achievementPoint
		{
			set
			{
				this._achievementPoint = value;
			}
			get
			{
				return _achievementPoint;
			}
		}
		
		//战力值
		public int fightPower
		{
			set
			{
				this._fightPower = value;
			}
			get
			{
				return _fightPower;
			}
		}
		
		//自动入队开关
		public byte autoTeamApply
		{
			set
			{
				this._autoTeamApply = value;
			}
			get
			{
				return _autoTeamApply;
			}
		}
		
		//自动邀请入队开关
		public byte autoTeamInvited
		{
			set
			{
				this._autoTeamInvited = value;
			}
			get
			{
				return _autoTeamInvited;
			}
		}
		
		//交友宣言
		public string mood
		{
			set
			{
				this._mood = value;
			}
			get
			{
				return _mood;
			}
		}
		
		//开启小地图位置信息
		public byte openMapLocation
		{
			set
			{
				this._openMapLocation = value;
			}
			get
			{
				return _openMapLocation;
			}
		}
		
		//是否同意自动战盟
		public byte autoArgeeAddGuild
		{
			set
			{
				this._autoArgeeAddGuild = value;
			}
			get
			{
				return _autoArgeeAddGuild;
			}
		}
		
		//上次离开战盟时间
		public long lastAfkGuildTime
		{
			set
			{
				this._lastAfkGuildTime = value;
			}
			get
			{
				return _lastAfkGuildTime;
			}
		}
		
		//战盟贡献
		public int contributionPoint
		{
			set
			{
				this._contributionPoint = value;
			}
			get
			{
				return _contributionPoint;
			}
		}
		
		//角色外观数据
		public PlayerAppearanceInfo appearanceInfo
		{
			set
			{
				this._appearanceInfo = value;
			}
			get
			{
				return _appearanceInfo;
			}
		}
		
		//菜单协同
		public int menuStatus
		{
			set
			{
				this._menuStatus = value;
			}
			get
			{
				return _menuStatus;
			}
		}
		
		//登录类型
		public byte type
		{
			set
			{
				this._type = value;
			}
			get
			{
				return _type;
			}
		}
		
		//是否改名
		public byte changeName
		{
			set
			{
				this._changeName = value;
			}
			get
			{
				return _changeName;
			}
		}
		
		//是否登录换号
		public byte changeUser
		{
			set
			{
				this._changeUser = value;
			}
			get
			{
				return _changeUser;
			}
		}
		
		//皇城战Buffid
		public int kingCityBuffId
		{
			set
			{
				this._kingCityBuffId = value;
			}
			get
			{
				return _kingCityBuffId;
			}
		}
		
		//vipId，记录0
		public int vipId
		{
			set
			{
				this._vipId = value;
			}
			get
			{
				return _vipId;
			}
		}
		
		//隐藏vipId，用于vip说明
		public int vipStage
		{
			set
			{
				this._vipStage = value;
			}
			get
			{
				return _vipStage;
			}
		}
		
		//军衔等级
		public byte rankLevel
		{
			set
			{
				this._rankLevel = value;
			}
			get
			{
				return _rankLevel;
			}
		}
		
		//模拟vip等级
		public int webVip
		{
			set
			{
				this._webVip = value;
			}
			get
			{
				return _webVip;
			}
		}
		
		//坐骑等级模式
		public int horseDuangu
		{
			set
			{
				this._horseDuangu = value;
			}
			get
			{
				return _horseDuangu;
			}
		}
		
		//职业
		public byte job
		{
			set
			{
				this._job = value;
			}
			get
			{
				return _job;
			}
		}
		
		public byte isGuider
		{
			set
			{
				this._isGuider = value;
			}
			get
			{
				return _isGuider;
			}
		}
		
		//GMLEVEL
		public int gmLevel
		{
			set
			{
				this._gmLevel = value;
			}
			get
			{
				return _gmLevel;
			}
		}
		
		//IP地址
		public string ip
		{
			set
			{
				this._ip = value;
			}
			get
			{
				return _ip;
			}
		}
		
		/// <summary>
		/// Makes 39 write calls, and the position of each call is part of the layout; the method
		/// returns true after the last write without checking anything itself.
		/// </summary>
		protected override bool writing()
		{
			// The long player id leads the message, followed by the account string, so a reader
			// always meets these two first.
			writeLong(this._playerId);
			writeString(this._userId);
			writeInt(this._serverId);
			writeInt(this._line);
			writeString(this._name);
			writeInt(this._country);
			writeInt(this._level);
			writeInt(this._mapId);
			writeLong(this._mapOnlyId);
			// _x and _y are int fields but are sent with writeShort, so coordinates are limited to
			// what the short encoding carries; reading() uses readShort to match.
			writeShort(this._x);
			writeShort(this._y);
			writeByte(this._mountLevel);
			writeByte(this._arrowLevel);
			writeByte(this._tianyuanLevel);
			writeInt(this._prestigePoint);
			writeInt(this._achievementPoint);
			writeInt(this._fightPower);
			writeByte(this._autoTeamApply);
			writeByte(this._autoTeamInvited);
			writeString(this._mood);
			writeByte(this._openMapLocation);
			writeByte(this._autoArgeeAddGuild);
			writeLong(this._lastAfkGuildTime);
			writeInt(this._contributionPoint);
			// The appearance object is written as a nested bean, so its own layout sits on the
			// wire between _contributionPoint and _menuStatus, and a change to how
			// PlayerAppearanceInfo encodes itself moves everything after it.
			writeBean(this._appearanceInfo);
			writeInt(this._menuStatus);
			writeByte(this._type);
			writeByte(this._changeName);
			writeByte(this._changeUser);
			writeInt(this._kingCityBuffId);
			writeInt(this._vipId);
			writeInt(this._vipStage);
			writeByte(this._rankLevel);
			writeInt(this._webVip);
			// _horseDuangu is also an int sent as a short, matched by readShort in reading().
			writeShort(this._horseDuangu);
			writeByte(this._job);
			writeByte(this._isGuider);
			writeInt(this._gmLevel);
			// _ip is the last field written; any new field added after it must also be read after
			// _ip.
			writeString(this._ip);
			return true;
		}
		
		/// <summary>
		/// Returns the fixed id of this message type, the same number given in the header comment.
		/// </summary>
		public override int getId()
		{
			return 103301;
		}
		
		/// <summary>
		/// Declared without override and returns null, so this message supplies no queue name;
		/// getServer below does the same for the server name.
		/// </summary>
		public string getQueue()
		{
			return null;
		}
		
		public string getServer()
		{
			return null;
		}
		
		/// <summary>
		/// Reads the fields in the same order writing() sent them and overwrites each one, so any
		/// value set earlier on this instance is replaced; it returns true without checks of its
		/// own.
		/// </summary>
		protected override bool reading()
		{
			this._playerId = readLong();
			this._userId = readString();
			this._serverId = readInt();
			this._line = readInt();
			this._name = readString();
			this._country = readInt();
			this._level = readInt();
			this._mapId = readInt();
			this._mapOnlyId = readLong();
			// readShort results go into int fields here, mirroring the writeShort calls for _x and
			// _y.
			this._x = readShort();
			this._y = readShort();
			this._mountLevel = readByte();
			this._arrowLevel = readByte();
			this._tianyuanLevel = readByte();
			this._prestigePoint = readInt();
			this._achievementPoint = readInt();
			this._fightPower = readInt();
			this._autoTeamApply = readByte();
			this._autoTeamInvited = readByte();
			this._mood = readString();
			this._openMapLocation = readByte();
			this._autoArgeeAddGuild = readByte();
			this._lastAfkGuildTime = readLong();
			this._contributionPoint = readInt();
			// The bean returned for PlayerAppearanceInfo replaces whatever _appearanceInfo held
			// before.
			this._appearanceInfo = readBean<PlayerAppearanceInfo>();
			this._menuStatus = readInt();
			this._type = readByte();
			this._changeName = readByte();
			this._changeUser = readByte();
			this._kingCityBuffId = readInt();
			this._vipId = readInt();
			this._vipStage = readInt();
			this._rankLevel = readByte();
			this._webVip = readInt();
			// Same short-to-int read as for the coordinates, matching writeShort for _horseDuangu.
			this._horseDuangu = readShort();
			this._job = readByte();
			this._isGuider = readByte();
			this._gmLevel = readInt();
			// Last read; the stream for this message ends with the IP string.
			this._ip = readString();
			return true;
		}
	}
}
