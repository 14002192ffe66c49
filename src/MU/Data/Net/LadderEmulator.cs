/*
 * Carries one player snapshot: a long playerId, a string name and six ints, level, hp, mp, hpMax,
 * mpMax and job. They are written and read in that order.
 */
namespace MU.Data.Net
{
	public class LadderEmulator : Bean
	{
		private long _playerId;
		private string _name;
		private int _level;
		private int _hp;
		private int _mp;
		private int _hpMax;
		private int _mpMax;
		private int _job;
		public LadderEmulator()
		{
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
		public int level
		{
			set
			{
				this._level = value;
			}
			get
			{
				return this._level;
			}
		}
		public int hp
		{
			set
			{
				this._hp = value;
			}
			get
			{
				return this._hp;
			}
		}
		public int mp
		{
			set
			{
				this._mp = value;
			}
			get
			{
				return this._mp;
			}
		}
		public int hpMax
		{
			set
			{
				this._hpMax = value;
			}
			get
			{
				return this._hpMax;
			}
		}
		public int mpMax
		{
			set
			{
				this._mpMax = value;
			}
			get
			{
				return this._mpMax;
			}
		}
		public int job
		{
			set
			{
				this._job = value;
			}
			get
			{
				return this._job;
			}
		}
		protected override bool writing()
		{
			base.writeLong(this.playerId);
			base.writeString(this.name);
			base.writeInt(this.level);
			// hp and mp are sent before their maxima. The bean does not clamp hp to hpMax or mp to
			// mpMax, so any pairing passes through unchanged.
			base.writeInt(this.hp);
			base.writeInt(this.mp);
			base.writeInt(this.hpMax);
			base.writeInt(this.mpMax);
			base.writeInt(this.job);
			return true;
		}
		protected override bool reading()
		{
			this.playerId = base.readLong();
			this.name = base.readString();
			this.level = base.readInt();
			this.hp = base.readInt();
			this.mp = base.readInt();
			this.hpMax = base.readInt();
			this.mpMax = base.readInt();
			this.job = base.readInt();
			return true;
		}
	}
}
