/*
 * Response describing the boss state in ten fields, written by writing and read by reading in one
 * fixed order. Each field's width comes from its call: ints for the model id, world level, feed
 * stock and both weekly counts, a string for the name, a byte for dungeonOpen, longs for hp and
 * end time, and a trailing bool.
 */
namespace MU.Data.Net
{
	//boss信息
	public class ResBannerBossInfoMessage : Message {
		//boss模板
		private int _monsterModelId;
		//世界等级
		private int _worldLv;
		//boss名字
		private string _bossName;
		//饲料储备
		private int _feedStock;
		//本周总捐献次数
		private int _weekBossCount;
		//总捐献次数总数,达到这个数，将不能再提交食材
		private int _maxWeekBossCount;
		//副本是否开放,boss还未创建时不能开启副，提交食材后，并且饲料储备足够时才能开启副本
		private byte _dungeonOpen;
		//boss血量
		private long _currentBossHp;
		//boss剩余时间
		private long _dungeonEndTime;
		//是否可进入副本,
		private bool _canStartDungeon;

		public ResBannerBossInfoMessage(){}


		public int monsterModelId{
			set{ _monsterModelId = value;}
			get{return _monsterModelId;}
		}
		public int worldLv{
			set{ _worldLv = value;}
			get{return _worldLv;}
		}
		public string bossName{
			set{ _bossName = value;}
			get{return _bossName;}
		}
		public int feedStock{
			set{ _feedStock = value;}
			get{return _feedStock;}
		}
		public int weekBossCount{
			set{ _weekBossCount = value;}
			get{return _weekBossCount;}
		}
		public int maxWeekBossCount{
			set{ _maxWeekBossCount = value;}
			get{return _maxWeekBossCount;}
		}
		/// <summary>
		/// dungeonOpen is a byte while canStartDungeon is a bool, so the two flags use different
		/// read and write calls.
		/// </summary>
		public byte dungeonOpen{
			set{ _dungeonOpen = value;}
			get{return _dungeonOpen;}
		}
		public long currentBossHp{
			set{ _currentBossHp = value;}
			get{return _currentBossHp;}
		}
		public long dungeonEndTime{
			set{ _dungeonEndTime = value;}
			get{return _dungeonEndTime;}
		}
		public bool canStartDungeon{
			set{ _canStartDungeon = value;}
			get{return _canStartDungeon;}
		}
		
		/// <summary>
		/// This order must match reading field for field. Three ints follow the name in a row, so
		/// swapping any two of them would still parse but silently exchange values, for example
		/// between weekBossCount and maxWeekBossCount.
		/// </summary>
		protected override bool writing()
		{
			writeInt(monsterModelId);
			writeInt(worldLv);
			writeString(bossName);
			writeInt(feedStock);
			writeInt(weekBossCount);
			writeInt(maxWeekBossCount);
			writeByte(dungeonOpen);
			writeLong(currentBossHp);
			writeLong(dungeonEndTime);
			writeBool(canStartDungeon);
			return true;
		}
		
		public override int getId()
		{
			return 730321;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			monsterModelId = readInt();
			worldLv = readInt();
			bossName = readString();
			feedStock = readInt();
			weekBossCount = readInt();
			maxWeekBossCount = readInt();
			dungeonOpen = readByte();
			currentBossHp = readLong();
			dungeonEndTime = readLong();
			canStartDungeon = readBool();
			return true;
		}
	}
}
