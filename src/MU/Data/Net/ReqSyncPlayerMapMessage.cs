/* ReqSyncPlayerMapMessage.cs
 * 103304
 */

namespace MU.Data.Net
{
	/// <summary>
	/// Carries a player's line, map id, unique map id and x, y position together with name, level
	/// and job. Properties are plain get/set pairs; writing() sends the fields in declaration
	/// order, and reading() assigns them in that same order, so both methods must change together.
	/// </summary>
	public class ReqSyncPlayerMapMessage : Message
	{
		//玩家id
		private long _playerId;
		//线路id
		private int _line;
		//场景Id
		private int _mapId;
		//场景唯一Id
		private long _mapOnlyId;
		//坐标
		private int _x;
		//坐标
		private int _y;
		//玩家名字
		private string _name;
		//玩家等级
		private int _level;
		//职业
		private byte _job;
		
		//玩家id
		public long playerId
		{
			set
			{
				this._playerId = value;
			}
			get
			{
				return _playerId;
			}
		}
		
		//线路id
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
		
		//玩家名字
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
		
		//玩家等级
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
		
		protected override bool writing()
		{
			writeLong(this._playerId);
			writeInt(this._line);
			writeInt(this._mapId);
			writeLong(this._mapOnlyId);
			// _x and _y are int fields sent with writeShort, so coordinates are limited to the
			// short encoding; reading() uses readShort to match.
			writeShort(this._x);
			writeShort(this._y);
			// The name string sits after the coordinates, so its encoded length decides where
			// _level starts on the wire.
			writeString(this._name);
			writeInt(this._level);
			writeByte(this._job);
			return true;
		}
		
		public override int getId()
		{
			return 103304;
		}
		
		public string getQueue()
		{
			return null;
		}
		
		public string getServer()
		{
			return null;
		}
		
		protected override bool reading()
		{
			this._playerId = readLong();
			this._line = readInt();
			this._mapId = readInt();
			this._mapOnlyId = readLong();
			// readShort fills the int coordinate fields, mirroring the writeShort calls.
			this._x = readShort();
			this._y = readShort();
			this._name = readString();
			this._level = readInt();
			// _job is the final byte; nothing is read after it.
			this._job = readByte();
			return true;
		}
	}
}
