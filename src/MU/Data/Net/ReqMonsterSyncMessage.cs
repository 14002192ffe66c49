/*
 * Request message describing one monster's placement and status: server, line and map ids, birth
 * coordinates, monster and model ids, current and max HP, a killer name, a revive value and a
 * state. writing() and reading() share one fixed field order under id 114301. The layout matches
 * ResMonsterSyncMessage field for field, and only the id differs.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 请求同步怪物消息
	/// 进入地图，AI服务器推送怪物
	/// </summary>
	public class ReqMonsterSyncMessage:Message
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
		public ReqMonsterSyncMessage()
		{
		}

		public int serverId{get { return _serverId;} set {_serverId = value;}}
		public int lineId{get { return _lineId;} set {_lineId = value;}}
		public int mapModelId{get { return _mapModelId;} set {_mapModelId = value;}}
		public int birthX{get { return _birthX;} set {_birthX = value;}}
		public int birthY{get { return _birthY;} set {_birthY = value;}}
		public long monsterId{get { return _monsterId;} set {_monsterId = value;}}
		public int modelId{get { return _modelId;} set {_modelId = value;}}
		public int currentHp{get { return _currentHp;} set {_currentHp = value;}}
		public int maxHp{get { return _maxHp;} set {_maxHp = value;}}
		public string killer{get { return _killer;} set {_killer = value;}}
		public long revive{get { return _revive;} set {_revive = value;}}
		public int state{get { return _state;} set {_state = value;}}

		protected override bool writing()
		{
			writeInt(serverId);
			writeInt(lineId);
			writeInt(mapModelId);
			// birthX and birthY are held as int but go through writeShort, and reading() restores
			// them with readShort, so both sides must keep the short form.
			writeShort(birthX);
			writeShort(birthY);
			writeLong(monsterId);
			writeInt(modelId);
			writeInt(currentHp);
			writeInt(maxHp);
			// Here killer is a string, unlike the long killer id in ResMonsterDieMessage.
			writeString(killer);
			writeLong(revive);
			writeInt(state);
			return true;
		}

		public override int getId()
		{
			return 114301;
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
