/*
 * Holds an index, an x and y pair, a list of buff ids and an exist flag, and moves them through
 * the Bean base. The list goes as a count followed by each entry, and the flag comes after the
 * list.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	// MU.Data.Net.MobaBuffDto
	public class MobaBuffDto : Bean
	{
		private int _index;

		private int _x;

		private int _y;

		private List<int> _buffIds = new List<int>();

		private bool _exist;

		public int index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
			}
		}

		public int x
		{
			get
			{
				return this._x;
			}
			set
			{
				this._x = value;
			}
		}

		public int y
		{
			get
			{
				return this._y;
			}
			set
			{
				this._y = value;
			}
		}

		public List<int> buffIds
		{
			get
			{
				return this._buffIds;
			}
			set
			{
				this._buffIds = value;
			}
		}

		public bool exist
		{
			get
			{
				return this._exist;
			}
			set
			{
				this._exist = value;
			}
		}

		public MobaBuffDto()
		{
		}

		protected override bool writing()
		{
			base.writeInt(this.index);
			// x and y are held as ints but go through the short writer. reading uses readShort so
			// both sides match.
			base.writeShort(this.x);
			base.writeShort(this.y);
			base.writeShort(this.buffIds.Count);
			for (int i = 0; i < this.buffIds.Count; i++)
			{
				base.writeInt(this.buffIds[i]);
			}
			base.writeBool(this.exist);
			return true;
		}

		protected override bool reading()
		{
			this.index = base.readInt();
			this.x = base.readShort();
			this.y = base.readShort();
			int buffIdCount = base.readShort();
			for (int i = 0; i < buffIdCount; i++)
			{
				// Entries are appended to the list made at construction, so reading into a reused
				// instance keeps its earlier entries ahead of the new ones.
				this.buffIds.Add(base.readInt());
			}
			this.exist = base.readBool();
			return true;
		}
	}
}
