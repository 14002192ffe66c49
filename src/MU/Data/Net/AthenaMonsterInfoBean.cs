/*
 * Describes one monster entry: a long monsterId, an int monsterPrototype, x and y, and the two
 * long values hp and maxHp. Each is written and read back field by field in declaration order.
 */
namespace MU.Data.Net
{
	public class AthenaMonsterInfoBean : Bean
	{
		private long _monsterId;
		private int _monsterPrototype;
		private int _x;
		private int _y;
		private long _hp;
		private long _maxHp;
		public AthenaMonsterInfoBean()
		{
		}
		public long monsterId
		{
			set
			{
				this._monsterId = value;
			}
			get
			{
				return this._monsterId;
			}
		}
		public int monsterPrototype
		{
			set
			{
				this._monsterPrototype = value;
			}
			get
			{
				return this._monsterPrototype;
			}
		}
		public int x
		{
			set
			{
				this._x = value;
			}
			get
			{
				return this._x;
			}
		}
		public int y
		{
			set
			{
				this._y = value;
			}
			get
			{
				return this._y;
			}
		}
		public long hp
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
		public long maxHp
		{
			set
			{
				this._maxHp = value;
			}
			get
			{
				return this._maxHp;
			}
		}
		protected override bool writing()
		{
			base.writeLong(this.monsterId);
			base.writeInt(this.monsterPrototype);
			// x and y use the short calls, while the other int field, monsterPrototype, uses the
			// int call; the read side mirrors that exactly.
			base.writeShort(this.x);
			base.writeShort(this.y);
			// hp and maxHp are long both in the fields and in the calls. Nothing in this bean
			// checks that hp stays at or below maxHp; the values are passed through as given.
			base.writeLong(this.hp);
			base.writeLong(this.maxHp);
			return true;
		}
		protected override bool reading()
		{
			this.monsterId = base.readLong();
			this.monsterPrototype = base.readInt();
			this.x = base.readShort();
			this.y = base.readShort();
			this.hp = base.readLong();
			this.maxHp = base.readLong();
			return true;
		}
	}
}
