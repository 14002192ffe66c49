//包描述：资源矿

namespace MU.Data.Net
{
	/// <summary>
	/// One record of eleven fields, nested as a bean in ResFinderInfoMessage and in the list of
	/// ResLoadResfinderMessage.
	/// </summary>
	public class ViewFinder : Bean
	{
		// constants
		// variables
		private int _qid;
		private int _type;
		private int _count;
		private int _vipCount;
		/// <summary>
		/// goldExp, bindDiamondExp and hookDeadTime are the only long fields here and travel as
		/// longs.
		/// </summary>
		private long _goldExp;
		private long _bindDiamondExp;
		private long _hookDeadTime;
		private string _name;
		private byte _killType;
		private int _status;
		private int _hookHour;

		// methods
		public ViewFinder()
		{
		}

		// properties
		/// <summary>资源矿任务表ID</summary>
		public int qid{ get { return _qid; } set { _qid = value; } }
		/// <summary>资源矿类型</summary>
		public int type{ get { return _type; } set { _type = value; } }
		/// <summary>发现次数</summary>
		public int count{ get { return _count; } set { _count = value; } }
		/// <summary>VIP加成次数</summary>
		public int vipCount{ get { return _vipCount; } set { _vipCount = value; } }
		/// <summary>经验值</summary>
		public long goldExp{ get { return _goldExp; } set { _goldExp = value; } }
		/// <summary>钻石经验值</summary>
		public long bindDiamondExp{ get { return _bindDiamondExp; } set { _bindDiamondExp = value; } }
		/// <summary>最长资源矿死亡时间</summary>
		public long hookDeadTime{ get { return _hookDeadTime; } set { _hookDeadTime = value; } }
		/// <summary>资源矿名字</summary>
		public string name{ get { return _name; } set { _name = value; } }
		/// <summary>npc类型</summary>
		public byte killType{ get { return _killType; } set { _killType = value; } }
		/// <summary>当前矿状态,0:主动发现中,1:被发现中,2:被上交中</summary>
		public int status{ get { return _status; } set { _status = value; } }
		/// <summary>挂机时间：0.5,1,2,4小时</summary>
		public int hookHour{ get { return _hookHour; } set { _hookHour = value; } }
		
		/// <summary>
		/// The layout is four ints, three longs, a string, a byte and two ints, with no tags on the
		/// fixed-width fields, so any reordering or insertion breaks every reader of this bean.
		/// </summary>
		protected override bool writing()
		{
			writeInt(qid);
			writeInt(type);
			writeInt(count);
			writeInt(vipCount);
			writeLong(goldExp);
			writeLong(bindDiamondExp);
			writeLong(hookDeadTime);
			writeString(name);
			writeByte(killType);
			writeInt(status);
			writeInt(hookHour);
			return true;
		}

		/// <summary>
		/// Mirrors writing field for field; name lies between the longs and killType, so readString
		/// must consume exactly what writeString produced for the later fields to line up.
		/// </summary>
		protected override bool reading()
		{
			qid = readInt();
			type = readInt();
			count = readInt();
			vipCount = readInt();
			goldExp = readLong();
			bindDiamondExp = readLong();
			hookDeadTime = readLong();
			name = readString();
			killType = readByte();
			status = readInt();
			hookHour = readInt();
			return true;
		}
	}
}
