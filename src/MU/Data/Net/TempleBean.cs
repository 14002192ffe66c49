/*
 * Holds nine values, eight ints and a long dungeonId, and serializes them in declaration order;
 * reading restores them in the same sequence. Several field names match DungeonBean and TrainBean,
 * but the order differs, with type coming right after maxRounds here, so the streams are not
 * interchangeable.
 */
namespace MU.Data.Net
{
	public class TempleBean : Bean
	{
		private int _rounds;
		private int _maxRounds;
		private int _type;
		private long _dungeonId;
		private int _moduleId;
		private int _endTime;
		private int _roundTimeLimit;
		private int _appraise;
		private int _encourageCount;
		public TempleBean()
		{
		}
		public int rounds
		{
			set
			{
				this._rounds = value;
			}
			get
			{
				return this._rounds;
			}
		}
		public int maxRounds
		{
			set
			{
				this._maxRounds = value;
			}
			get
			{
				return this._maxRounds;
			}
		}
		public int type
		{
			set
			{
				this._type = value;
			}
			get
			{
				return this._type;
			}
		}
		public long dungeonId
		{
			set
			{
				this._dungeonId = value;
			}
			get
			{
				return this._dungeonId;
			}
		}
		public int moduleId
		{
			set
			{
				this._moduleId = value;
			}
			get
			{
				return this._moduleId;
			}
		}
		public int endTime
		{
			set
			{
				this._endTime = value;
			}
			get
			{
				return this._endTime;
			}
		}
		public int roundTimeLimit
		{
			set
			{
				this._roundTimeLimit = value;
			}
			get
			{
				return this._roundTimeLimit;
			}
		}
		public int appraise
		{
			set
			{
				this._appraise = value;
			}
			get
			{
				return this._appraise;
			}
		}
		public int encourageCount
		{
			set
			{
				this._encourageCount = value;
			}
			get
			{
				return this._encourageCount;
			}
		}
		protected override bool writing()
		{
			base.writeInt(this.rounds);
			base.writeInt(this.maxRounds);
			base.writeInt(this.type);
			// dungeonId is the only long and comes fourth, after three ints. Reading it with any
			// other width would misalign moduleId and every field after it.
			base.writeLong(this.dungeonId);
			base.writeInt(this.moduleId);
			base.writeInt(this.endTime);
			base.writeInt(this.roundTimeLimit);
			base.writeInt(this.appraise);
			// encourageCount is the last value, so a field added after it in writing must also be
			// read after it in reading.
			base.writeInt(this.encourageCount);
			return true;
		}
		protected override bool reading()
		{
			// Each read takes the next value from the stream, so this sequence must match writing
			// one for one; the method returns true after all nine values are assigned.
			this.rounds = base.readInt();
			this.maxRounds = base.readInt();
			this.type = base.readInt();
			this.dungeonId = base.readLong();
			this.moduleId = base.readInt();
			this.endTime = base.readInt();
			this.roundTimeLimit = base.readInt();
			this.appraise = base.readInt();
			this.encourageCount = base.readInt();
			return true;
		}
	}
}
