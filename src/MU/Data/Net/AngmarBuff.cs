/*
 * Carries index, x, y and an exist flag; writing sends them in that order and reading restores
 * them in the same order.
 */
namespace MU.Data.Net
{
	public class AngmarBuff : Bean
	{
		private int _index;
		private int _x;
		private int _y;
		private bool _exist;
		public AngmarBuff()
		{
		}
		public int index
		{
			set
			{
				this._index = value;
			}
			get
			{
				return this._index;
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
		public bool exist
		{
			set
			{
				this._exist = value;
			}
			get
			{
				return this._exist;
			}
		}
		protected override bool writing()
		{
			base.writeInt(this.index);
			// x and y go through the short write call even though the fields are int, and reading
			// uses the matching short read; both sides must keep that pairing.
			base.writeShort(this.x);
			base.writeShort(this.y);
			base.writeBool(this.exist);
			return true;
		}
		protected override bool reading()
		{
			this.index = base.readInt();
			this.x = base.readShort();
			this.y = base.readShort();
			this.exist = base.readBool();
			return true;
		}
	}
}
