namespace MU.Data.Net
{
	/// <summary>
	/// One rank entry holding rank, name, count, mcount, two contribution values, defendOrAssault
	/// and a trailing long playerId. writing emits them in declaration order and reading restores
	/// them in the same order.
	/// </summary>
	public class GuildWarRank : Bean
	{
		private int _rank;
		private string _name;
		private int _count;
		private int _mcount;
		private int _baseContribution;
		private int _rankContribution;
		private int _defendOrAssault;
		private long _playerId;
		public GuildWarRank()
		{
		}
		public int rank
		{
			set
			{
				this._rank = value;
			}
			get
			{
				return this._rank;
			}
		}
		public string name
		{
			set
			{
				this._name = value;
			}
			get
			{
				return this._name;
			}
		}
		public int count
		{
			set
			{
				this._count = value;
			}
			get
			{
				return this._count;
			}
		}
		public int mcount
		{
			set
			{
				this._mcount = value;
			}
			get
			{
				return this._mcount;
			}
		}
		public int baseContribution
		{
			set
			{
				this._baseContribution = value;
			}
			get
			{
				return this._baseContribution;
			}
		}
		public int rankContribution
		{
			set
			{
				this._rankContribution = value;
			}
			get
			{
				return this._rankContribution;
			}
		}
		public int defendOrAssault
		{
			set
			{
				this._defendOrAssault = value;
			}
			get
			{
				return this._defendOrAssault;
			}
		}
		public long playerId
		{
			set
			{
				this._playerId = value;
			}
			get
			{
				return this._playerId;
			}
		}
		protected override bool writing()
		{
			base.writeInt(this.rank);
			// name comes second, right after rank. AthenaRankInfoBean and HRankingBean send the
			// player id before the name, so code shared between these row types must not assume
			// one layout.
			base.writeString(this.name);
			base.writeInt(this.count);
			base.writeInt(this.mcount);
			base.writeInt(this.baseContribution);
			base.writeInt(this.rankContribution);
			base.writeInt(this.defendOrAssault);
			// playerId comes last and is the only long. A new field has to be added at the same
			// position in both writing and reading.
			base.writeLong(this.playerId);
			return true;
		}
		protected override bool reading()
		{
			this.rank = base.readInt();
			this.name = base.readString();
			this.count = base.readInt();
			this.mcount = base.readInt();
			this.baseContribution = base.readInt();
			this.rankContribution = base.readInt();
			this.defendOrAssault = base.readInt();
			this.playerId = base.readLong();
			return true;
		}
	}
}
