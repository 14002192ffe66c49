/*
 * Carries a dungeon raid result as a network message holding exp, soul, two int lists and zhuling,
 * written to and read from the Message base stream. The writing and reading overrides must keep
 * the same field order, since the stream holds only values in sequence.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace MU.Data.Net
{
	public class ResDungeonRaidMessage : Message
	{
		private long _exp;
		private int _soul;
		/// <summary>
		/// Created non-null so reading can append at once; reading adds to whatever the list
		/// already holds.
		/// </summary>
		private List<int> _itemsModelId = new List<int>();
		private List<int> _itemsNum = new List<int>();
		private long _zhuling;
		public long exp
		{
			get
			{
				return this._exp;
			}
			set
			{
				this._exp = value;
			}
		}
		public int soul
		{
			get
			{
				return this._soul;
			}
			set
			{
				this._soul = value;
			}
		}
		public List<int> itemsModelId
		{
			get
			{
				return this._itemsModelId;
			}
			set
			{
				this._itemsModelId = value;
			}
		}
		public List<int> itemsNum
		{
			get
			{
				return this._itemsNum;
			}
			set
			{
				this._itemsNum = value;
			}
		}
		public long zhuling
		{
			get
			{
				return this._zhuling;
			}
			set
			{
				this._zhuling = value;
			}
		}
		protected override bool writing()
		{
			base.writeLong(this.exp);
			base.writeInt(this.soul);
			// Each list goes out as a short count and then that many ints, so [5, 9] writes 2, 5,
			// 9.
			base.writeShort(this.itemsModelId.Count);
			for (int i = 0; i < this.itemsModelId.Count; i++)
			{
				base.writeInt(this.itemsModelId[i]);
			}
			base.writeShort(this.itemsNum.Count);
			for (int i = 0; i < this.itemsNum.Count; i++)
			{
				base.writeInt(this.itemsNum[i]);
			}
			base.writeLong(this.zhuling);
			return true;
		}
		public override int getId()
		{
			return 700197;
		}
		public string getQueue()
		{
			return null;
		}
		public string getServer()
		{
			return null;
		}
		protected override bool reading()
		{
			this.exp = base.readLong();
			this.soul = base.readInt();
			// The count is read first, so the loop takes exactly as many ints as writing emitted.
			int itemsModelIdCount = base.readShort();
			for (int i = 0; i < itemsModelIdCount; i++)
			{
				this.itemsModelId.Add(base.readInt());
			}
			int itemsNumCount = base.readShort();
			for (int i = 0; i < itemsNumCount; i++)
			{
				this.itemsNum.Add(base.readInt());
			}
			this.zhuling = base.readLong();
			return true;
		}
	}
}
