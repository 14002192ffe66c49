/*
 * Carries the state of a dungeon run as thirteen scalar fields plus a list of RecordMonster
 * entries. writing emits the scalars in declaration order, then a short count, then each record
 * through writeBean. reading decodes in the same order and rebuilds the list with readBean. Clone
 * produces a separate DungeonBean with equal scalar values and a new list that holds the same
 * RecordMonster instances.
 */
using System.Collections.Generic;
namespace MU.Data.Net
{
	public class DungeonBean : Bean
	{
		private int _rounds;
		private int _maxRounds;
		private int _killMonsterCount;
		private long _rewardExp;
		private long _rewardMoney;
		private int _endTime;
		private int _type;
		private long _dungeonId;
		private int _moduleId;
		private int _gainPoints;
		private int _completePoints;
		private int _trulyDeadCount;
		private int _trulyTotleCount;
		/// <summary>
		/// Starts as an empty list, so writing an unpopulated bean emits a zero count. writing,
		/// reading and Clone all use Count or Add on it, so it must not be set to null through the
		/// setter.
		/// </summary>
		private List<RecordMonster> _records = new List<RecordMonster>();
		public DungeonBean()
		{
		}
		/// <summary>
		/// Copies each scalar through its property, then adds every element of records to the new
		/// instance's own list. Because the list is new, adding or removing entries on the clone
		/// leaves the original's list alone. The RecordMonster objects are shared, though, so
		/// editing one entry's fields shows through both beans.
		/// </summary>
		public DungeonBean Clone()
		{
			DungeonBean result = new DungeonBean();
			result.rounds = this.rounds;
			result.maxRounds = this.maxRounds;
			result.killMonsterCount = this.killMonsterCount;
			result.rewardExp = this.rewardExp;
			result.rewardMoney = this.rewardMoney;
			result.endTime = this.endTime;
			result.type = this.type;
			result.dungeonId = this.dungeonId;
			result.moduleId = this.moduleId;
			result.gainPoints = this.gainPoints;
			result.completePoints = this.completePoints;
			result.trulyDeadCount = this.trulyDeadCount;
			result.trulyTotleCount = this.trulyTotleCount;
			for (int i = 0; i < this.records.Count; i++)
			{
				result.records.Add(this.records[i]);
			}
			return result;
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
		public long rewardExp
		{
			set
			{
				this._rewardExp = value;
			}
			get
			{
				return this._rewardExp;
			}
		}
		public long rewardMoney
		{
			set
			{
				this._rewardMoney = value;
			}
			get
			{
				return this._rewardMoney;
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
		public int gainPoints
		{
			set
			{
				this._gainPoints = value;
			}
			get
			{
				return this._gainPoints;
			}
		}
		public int completePoints
		{
			set
			{
				this._completePoints = value;
			}
			get
			{
				return this._completePoints;
			}
		}
		public int trulyDeadCount
		{
			set
			{
				this._trulyDeadCount = value;
			}
			get
			{
				return this._trulyDeadCount;
			}
		}
		public int trulyTotleCount
		{
			set
			{
				this._trulyTotleCount = value;
			}
			get
			{
				return this._trulyTotleCount;
			}
		}
		public List<RecordMonster> records
		{
			set
			{
				this._records = value;
			}
			get
			{
				return this._records;
			}
		}
		protected override bool writing()
		{
			base.writeInt(this.rounds);
			base.writeInt(this.maxRounds);
			base.writeInt(this.killMonsterCount);
			base.writeLong(this.rewardExp);
			base.writeLong(this.rewardMoney);
			base.writeInt(this.endTime);
			base.writeInt(this.type);
			base.writeLong(this.dungeonId);
			base.writeInt(this.moduleId);
			base.writeInt(this.gainPoints);
			base.writeInt(this.completePoints);
			base.writeInt(this.trulyDeadCount);
			base.writeInt(this.trulyTotleCount);
			// The record count goes out through the short call before the entries, and reading
			// uses it as the loop bound. The number of records must therefore fit what that call
			// carries. Example: three records produce a count of 3 followed by three nested
			// RecordMonster payloads.
			base.writeShort(this.records.Count);
			for (int i = 0; i < this.records.Count; i++)
			{
				base.writeBean(this.records[i]);
			}
			return true;
		}
		protected override bool reading()
		{
			this.rounds = base.readInt();
			this.maxRounds = base.readInt();
			this.killMonsterCount = base.readInt();
			this.rewardExp = base.readLong();
			this.rewardMoney = base.readLong();
			this.endTime = base.readInt();
			this.type = base.readInt();
			this.dungeonId = base.readLong();
			this.moduleId = base.readInt();
			this.gainPoints = base.readInt();
			this.completePoints = base.readInt();
			this.trulyDeadCount = base.readInt();
			this.trulyTotleCount = base.readInt();
			// The count is read once when the loop starts, and each pass decodes one RecordMonster
			// and appends it. Entries are added to whatever records already holds, so reading into
			// a fresh instance yields exactly the decoded list. A count of zero leaves the list
			// empty.
			for (int recordCount = base.readShort(), i = 0; i < recordCount; i++)
			{
				this.records.Add(base.readBean<RecordMonster>());
			}
			return true;
		}
	}
}
