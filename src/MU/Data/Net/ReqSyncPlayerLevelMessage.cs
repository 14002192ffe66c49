/* ReqSyncPlayerLevelMessage.cs
 * 103305
 */

namespace MU.Data.Net
{
	/// <summary>
	/// Reports a player's level together with a long level-up time value; properties are plain
	/// get/set pairs, and writing() and reading() handle the id, level and time in the same order,
	/// as long, int, long.
	/// </summary>
	public class ReqSyncPlayerLevelMessage : Message
	{
		//玩家id
		private long _playerId;
		//等级
		private int _level;
		//升级时间
		private long _levelUpTime;
		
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
		
		//升级时间
		public long levelUpTime
		{
			set
			{
				this._levelUpTime = value;
			}
			get
			{
				return _levelUpTime;
			}
		}
		
		protected override bool writing()
		{
			writeLong(this._playerId);
			writeInt(this._level);
			writeLong(this._levelUpTime);
			return true;
		}
		
		public override int getId()
		{
			return 103305;
		}
		
		public string getQueue()
		{
			return null;
		}
		
		public string getServer()
		{
			return null;
		}
		
		/// <summary>
		/// Fields come back as long, int, long; reordering either method alone would misread both
		/// longs.
		/// </summary>
		protected override bool reading()
		{
			this._playerId = readLong();
			this._level = readInt();
			this._levelUpTime = readLong();
			return true;
		}
	}
}
