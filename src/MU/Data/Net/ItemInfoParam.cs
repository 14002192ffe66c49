/*
 * Packs five fields for the Bean base: two longs (itemId and ownerId), two ints (itemModelId and
 * level) and one string (ownerName). writing and reading walk the fields in one shared order:
 * long, int, int, long, string. The two methods must stay in step.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.ItemInfoParam
	public class ItemInfoParam : Bean
	{
		private long _itemId;

		private int _itemModelId;

		private int _level;

		private long _ownerId;

		private string _ownerName;

		public long itemId
		{
			get
			{
				return this._itemId;
			}
			set
			{
				this._itemId = value;
			}
		}

		public int itemModelId
		{
			get
			{
				return this._itemModelId;
			}
			set
			{
				this._itemModelId = value;
			}
		}

		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}

		public long ownerId
		{
			get
			{
				return this._ownerId;
			}
			set
			{
				this._ownerId = value;
			}
		}

		public string ownerName
		{
			get
			{
				return this._ownerName;
			}
			set
			{
				this._ownerName = value;
			}
		}

		public ItemInfoParam()
		{
		}

		protected override bool writing()
		{
			base.writeLong(this.itemId);
			base.writeInt(this.itemModelId);
			base.writeInt(this.level);
			base.writeLong(this.ownerId);
			base.writeString(this.ownerName);
			return true;
		}

		/// <summary>
		/// Each read consumes exactly what the matching write produced, so swapping two lines here
		/// shifts every later field.
		/// </summary>
		protected override bool reading()
		{
			this.itemId = base.readLong();
			this.itemModelId = base.readInt();
			this.level = base.readInt();
			this.ownerId = base.readLong();
			this.ownerName = base.readString();
			return true;
		}
	}
}
