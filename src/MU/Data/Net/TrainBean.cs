/*
 * Holds ten values, nine ints and a long dungeonId, written in declaration order and read back in
 * the same sequence. It resembles TempleBean but carries killMonsterCount and totleMonsterCount in
 * place of encourageCount, and those two come before type, so the two beans' streams are not
 * interchangeable.
 */
namespace MU.Data.Net
{
	public class TrainBean : Bean
	{
		private int _rounds;
		private int _maxRounds;
		private int _killMonsterCount;
		private int _totleMonsterCount;
		private int _type;
		private long _dungeonId;
		private int _moduleId;
		private int _endTime;
		private int _roundTimeLimit;
		private int _appraise;
		public TrainBean()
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
		public int killMonsterCount
		{
			set
			{
				this._killMonsterCount = value;
			}
			get
			{
				return this._killMonsterCount;
			}
		}
		public int totleMonsterCount
		{
			set
			{
				this._totleMonsterCount = value;
			}
			get
			{
				return this._totleMonsterCount;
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
		protected override bool writing()
		{
			base.writeInt(this.rounds);
			base.writeInt(this.maxRounds);
			// killMonsterCount and totleMonsterCount are independent ints; nothing here keeps the
			// first at or below the second.
			base.writeInt(this.killMonsterCount);
			base.writeInt(this.totleMonsterCount);
			base.writeInt(this.type);
			// dungeonId is the sixth value and the only long. Every field after it depends on
			// reading it with the long call.
			base.writeLong(this.dungeonId);
			base.writeInt(this.moduleId);
			base.writeInt(this.endTime);
			base.writeInt(this.roundTimeLimit);
			base.writeInt(this.appraise);
			return true;
		}
		protected override bool reading()
		{
			// Each call consumes the next value, so this order must match writing exactly; the
			// method returns true once all ten fields are assigned.
			this.rounds = base.readInt();
			this.maxRounds = base.readInt();
			this.killMonsterCount = base.readInt();
			this.totleMonsterCount = base.readInt();
			this.type = base.readInt();
			this.dungeonId = base.readLong();
			this.moduleId = base.readInt();
			this.endTime = base.readInt();
			this.roundTimeLimit = base.readInt();
			this.appraise = base.readInt();
			return true;
		}
	}
}
