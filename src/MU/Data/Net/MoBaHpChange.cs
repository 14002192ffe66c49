/*
 * Carries three longs, pid, hp and maxHp, through the Bean base. writing emits them in that order
 * and reading restores them in the same order. All three use the long writer and reader, so order
 * is the only thing separating them.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.MoBaHpChange
	public class MoBaHpChange : Bean
	{
		private long _pid;

		private long _hp;

		private long _maxHp;

		public long pid
		{
			get
			{
				return this._pid;
			}
			set
			{
				this._pid = value;
			}
		}

		public long hp
		{
			get
			{
				return this._hp;
			}
			set
			{
				this._hp = value;
			}
		}

		public long maxHp
		{
			get
			{
				return this._maxHp;
			}
			set
			{
				this._maxHp = value;
			}
		}

		public MoBaHpChange()
		{
		}

		protected override bool writing()
		{
			base.writeLong(this.pid);
			base.writeLong(this.hp);
			base.writeLong(this.maxHp);
			return true;
		}

		protected override bool reading()
		{
			this.pid = base.readLong();
			this.hp = base.readLong();
			this.maxHp = base.readLong();
			return true;
		}
	}
}
