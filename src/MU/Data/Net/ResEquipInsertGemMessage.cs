/*
 * A reply carrying a long item id, an int item model id and an int position, written and read in
 * that order. Its position is an int, as in GemInfo, not a byte as in GemInfoNew.
 */
namespace MU.Data.Net
{
	public class ResEquipInsertGemMessage : Message
	{
		private long _itemId;
		private int _itemModelId;
		private int _position;
		public ResEquipInsertGemMessage()
		{
		}
		public long itemId
		{
			get
			{
				return _itemId;
			}
			set
			{
				_itemId = value;
			}
		}

		public int itemModelId
		{
			get
			{
				return _itemModelId;
			}
			set
			{
				_itemModelId = value;
			}
		}

		public int position
		{
			get
			{
				return _position;
			}
			set
			{
				_position = value;
			}
		}

		protected override bool writing()
		{
			writeLong(itemId);
			writeInt(itemModelId);
			writeInt(position);
			return true;
		}

		public override int getId() { return 700001; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			itemId = readLong();
			itemModelId = readInt();
			position = readInt();
			return true;
		}
	}
}
