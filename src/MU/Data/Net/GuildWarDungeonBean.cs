/*
 * Describes one guild war dungeon entry: a long dungeonId followed by five ints, type, moduleId,
 * status, endTime and selfDefendORAssault. They are written and read in that order.
 */
namespace MU.Data.Net
{
	public class GuildWarDungeonBean : Bean
	{
		private long _dungeonId;
		private int _type;
		private int _moduleId;
		private int _status;
		private int _endTime;
		private int _selfDefendORAssault;
		public GuildWarDungeonBean()
		{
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
		public int status
		{
			set
			{
				this._status = value;
			}
			get
			{
				return this._status;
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
		public int selfDefendORAssault
		{
			set
			{
				this._selfDefendORAssault = value;
			}
			get
			{
				return this._selfDefendORAssault;
			}
		}
		protected override bool writing()
		{
			base.writeLong(this.dungeonId);
			base.writeInt(this.type);
			base.writeInt(this.moduleId);
			base.writeInt(this.status);
			base.writeInt(this.endTime);
			// selfDefendORAssault is stored as a full int, and this bean places no limit on its
			// values, so whatever the sender writes is read back unchanged.
			base.writeInt(this.selfDefendORAssault);
			return true;
		}
		protected override bool reading()
		{
			// dungeonId is the only long and comes first; reading it with the int call would shift
			// all five fields after it.
			this.dungeonId = base.readLong();
			this.type = base.readInt();
			this.moduleId = base.readInt();
			this.status = base.readInt();
			this.endTime = base.readInt();
			this.selfDefendORAssault = base.readInt();
			return true;
		}
	}
}
