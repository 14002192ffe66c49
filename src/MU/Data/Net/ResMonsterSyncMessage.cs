/*
 * Monster sync message with the same twelve-field layout as ReqMonsterSyncMessage, and only its
 * id, 114302, differs. writing() and reading() walk the server, line and map ids, the birth
 * coordinates, the monster and model ids, the HP pair, the killer string, the revive long and the
 * state int in one fixed order. Any added field must therefore go into both methods at the same
 * position.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 同步怪物消息
	/// </summary>
	public class ResMonsterSyncMessage:Message
	{
		private int _serverId;
		private int _lineId;
		private int _mapModelId;
		private int _birthX;
		private int _birthY;
		private long _monsterId;
		private int _modelId;
		private int _currentHp;
		private int _maxHp;
		private string _killer;
		private long _revive;
		private int _state;
		public ResMonsterSyncMessage()
		{
		}
		/// <summary>
		/// 服务器ID
		/// </summary>
		public int serverId{get { return _serverId;} set {_serverId = value;}}
		/// <summary>
		/// 线路ID
		/// </summary>
		public int lineId{get { return _lineId;} set {_lineId = value;}}
		/// <summary>
		/// 地图模型ID
		/// </summary>
		public int mapModelId{get { return _mapModelId;} set {_mapModelId = value;}}
		/// <summary>
		/// 出生位置，坐标:X
		/// </summary>
		public int birthX{get { return _birthX;} set {_birthX = value;}}
		/// <summary>
		/// 出生位置，坐标：y
		/// </summary>
		public int birthY{get { return _birthY;} set {_birthY = value;}}
		/// <summary>
		/// 怪物ID
		/// </summary>
		public long monsterId{get { return _monsterId;} set {_monsterId = value;}}
		/// <summary>
		/// 模型ID
		/// </summary>
		public int modelId{get { return _modelId;} set {_modelId = value;}}
		/// <summary>
		/// 当前血量
		/// </summary>
		public int currentHp{get { return _currentHp;} set {_currentHp = value;}}
		/// <summary>
		/// 最大血量
		/// </summary>
		public int maxHp{get { return _maxHp;} set {_maxHp = value;}}
		/// <summary>
		/// 击杀者
		/// </summary>
		public string killer{get { return _killer;} set {_killer = value;}}
		/// <summary>
		/// 重生CD
		/// </summary>
		public long revive{get { return _revive;} set {_revive = value;}}
		/// <summary>
		/// 状态
		/// </summary>
		public int state{get { return _state;} set {_state = value;}}

		protected override bool writing()
		{
			writeInt(serverId);
			writeInt(lineId);
			writeInt(mapModelId);
			// Birth coordinates are ints in memory but shorts on the wire, and reading() uses
			// readShort for both. Changing one side alone would misalign every later field.
			writeShort(birthX);
			writeShort(birthY);
			writeLong(monsterId);
			writeInt(modelId);
			writeInt(currentHp);
			writeInt(maxHp);
			// killer is written as a string, placed between the HP ints and the revive long.
			writeString(killer);
			writeLong(revive);
			writeInt(state);
			return true;
		}

		public override int getId()
		{
			return 114302;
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
			// Fields come back in exactly the order writing() emitted them. For example, the three
			// leading ints fill serverId, lineId and mapModelId before the two shorts are read.
			serverId = readInt();
			lineId = readInt();
			mapModelId = readInt();
			birthX = readShort();
			birthY = readShort();
			monsterId = readLong();
			modelId = readInt();
			currentHp = readInt();
			maxHp = readInt();
			killer = readString();
			revive = readLong();
			state = readInt();
			return true;
		}
	}
}
