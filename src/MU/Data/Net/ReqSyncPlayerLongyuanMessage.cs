/* ReqSyncPlayerLongyuanMessage.cs
 * 103323
 */

namespace MU.Data.Net
{
	/// <summary>
	/// Syncs a player's longyuan section, level and time: plain properties over four fields, with
	/// writing() sending id, section, level and time as long, int, int, long, and reading()
	/// assigning them in the same sequence.
	/// </summary>
	public class ReqSyncPlayerLongyuanMessage : Message
	{
		//玩家id
		private long _playerId;
		//龙元修炼节
		private int _longyuanSection;
		//龙元修炼等级
		private int _longyuanLevel;
		//龙元修炼时间
		private long _longyuanTime;
		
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
		
		//龙元修炼节
		public int longyuanSection
		{
			set
			{
				this._longyuanSection = value;
			}
			get
			{
				return _longyuanSection;
			}
		}
		
		//龙元修炼等级
		public int longyuanLevel
		{
			set
			{
				this._longyuanLevel = value;
			}
			get
			{
				return _longyuanLevel;
			}
		}
		
		//龙元修炼时间
		public long longyuanTime
		{
			set
			{
				this._longyuanTime = value;
			}
			get
			{
				return _longyuanTime;
			}
		}
		
		protected override bool writing()
		{
			writeLong(this._playerId);
			// Section is written before level; both are ints, so swapping them on one side would
			// still parse yet swap the two values.
			writeInt(this._longyuanSection);
			writeInt(this._longyuanLevel);
			writeLong(this._longyuanTime);
			return true;
		}
		
		public override int getId()
		{
			return 103323;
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
		/// Returns true after all four reads; no range checks are made.
		/// </summary>
		protected override bool reading()
		{
			this._playerId = readLong();
			this._longyuanSection = readInt();
			this._longyuanLevel = readInt();
			this._longyuanTime = readLong();
			return true;
		}
	}
}
