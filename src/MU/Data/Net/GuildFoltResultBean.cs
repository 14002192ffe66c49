/*
 * One result row with ten values: rank, group, playerId, name, three counts, two reward values and
 * newTitleId. writing sends them in declaration order using int calls, except for the long
 * playerId and the string name. reading restores them in the same order.
 */
namespace MU.Data.Net
{
	public class GuildFoltResultBean : Bean
	{
		private int _rank;
		private int _group;
		private long _playerId;
		private string _name;
		private int _killCount;
		private int _deadCount;
		private int _bannerCount;
		private int _ownerReward;
		private int _ortherReward;
		private int _newTitleId;
		public GuildFoltResultBean()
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
		public int group
		{
			set
			{
				this._group = value;
			}
			get
			{
				return this._group;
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
		public int killCount
		{
			set
			{
				this._killCount = value;
			}
			get
			{
				return this._killCount;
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
		public int bannerCount
		{
			set
			{
				this._bannerCount = value;
			}
			get
			{
				return this._bannerCount;
			}
		}
		public int ownerReward
		{
			set
			{
				this._ownerReward = value;
			}
			get
			{
				return this._ownerReward;
			}
		}
		public int ortherReward
		{
			set
			{
				this._ortherReward = value;
			}
			get
			{
				return this._ortherReward;
			}
		}
		public int newTitleId
		{
			set
			{
				this._newTitleId = value;
			}
			get
			{
				return this._newTitleId;
			}
		}
		protected override bool writing()
		{
			base.writeInt(this.rank);
			base.writeInt(this.group);
			// playerId and name sit between the leading ints and the trailing ints, so the stream
			// mixes widths. A reader that treated every field as an int would misplace every value
			// after group.
			base.writeLong(this.playerId);
			base.writeString(this.name);
			base.writeInt(this.killCount);
			base.writeInt(this.deadCount);
			base.writeInt(this.bannerCount);
			// ownerReward and ortherReward are adjacent fields of the same type. Swapping them in
			// only one method would still compile and would simply exchange their values.
			base.writeInt(this.ownerReward);
			base.writeInt(this.ortherReward);
			base.writeInt(this.newTitleId);
			return true;
		}
		protected override bool reading()
		{
			this.rank = base.readInt();
			this.group = base.readInt();
			this.playerId = base.readLong();
			this.name = base.readString();
			this.killCount = base.readInt();
			this.deadCount = base.readInt();
			this.bannerCount = base.readInt();
			this.ownerReward = base.readInt();
			this.ortherReward = base.readInt();
			this.newTitleId = base.readInt();
			return true;
		}
	}
}
