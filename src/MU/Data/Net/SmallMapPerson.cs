/*
 * Holds a pid, a typeId and a nested Position and moves them through the Bean base. The Position
 * goes last, through the bean writer and reader.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.SmallMapPerson
	public class SmallMapPerson : Bean
	{
		private long _pid;

		private int _typeId;

		private Position _position;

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

		public int typeId
		{
			get
			{
				return this._typeId;
			}
			set
			{
				this._typeId = value;
			}
		}

		public Position position
		{
			get
			{
				return this._position;
			}
			set
			{
				this._position = value;
			}
		}

		public SmallMapPerson()
		{
		}

		protected override bool writing()
		{
			base.writeLong(this.pid);
			base.writeInt(this.typeId);
			base.writeBean(this.position);
			return true;
		}

		protected override bool reading()
		{
			this.pid = base.readLong();
			this.typeId = base.readInt();
			// After pid and typeId are read, position is set to whatever readBean returns for the
			// nested bean.
			this.position = base.readBean<Position>();
			return true;
		}
	}
}
