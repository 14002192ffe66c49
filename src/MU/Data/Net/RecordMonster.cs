/*
 * One per-monster record, as used in DungeonBean's records list. It holds five ints written and
 * read in declaration order: monsterModelId, currentPoints, totlePoints, deadCount and totleCount.
 */
namespace MU.Data.Net
{
	public class RecordMonster : Bean
	{
		private int _monsterModelId;
		private int _currentPoints;
		private int _totlePoints;
		private int _deadCount;
		private int _totleCount;
		public RecordMonster()
		{
		}
		public int monsterModelId
		{
			set
			{
				this._monsterModelId = value;
			}
			get
			{
				return this._monsterModelId;
			}
		}
		public int currentPoints
		{
			set
			{
				this._currentPoints = value;
			}
			get
			{
				return this._currentPoints;
			}
		}
		public int totlePoints
		{
			set
			{
				this._totlePoints = value;
			}
			get
			{
				return this._totlePoints;
			}
		}
		public int deadCount
		{
			set
			{
				this._deadCount = value;
			}
			get
			{
				return this._deadCount;
			}
		}
		public int totleCount
		{
			set
			{
				this._totleCount = value;
			}
			get
			{
				return this._totleCount;
			}
		}
		protected override bool writing()
		{
			// The record has a fixed layout of five int writes, with no count or string inside it.
			// DungeonBean decodes a list of them by calling readBean once per counted entry.
			base.writeInt(this.monsterModelId);
			base.writeInt(this.currentPoints);
			base.writeInt(this.totlePoints);
			base.writeInt(this.deadCount);
			base.writeInt(this.totleCount);
			return true;
		}
		protected override bool reading()
		{
			this.monsterModelId = base.readInt();
			this.currentPoints = base.readInt();
			this.totlePoints = base.readInt();
			this.deadCount = base.readInt();
			this.totleCount = base.readInt();
			return true;
		}
	}
}
