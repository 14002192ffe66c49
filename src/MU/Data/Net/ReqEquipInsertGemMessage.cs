/*
 * A request carrying an equipment id, an item id and a slot position. writing() emits them as
 * long, long, int, and reading() takes them back in that order.
 */
namespace MU.Data.Net
{
	public class ReqEquipInsertGemMessage : Message
	{
		private long _equipId;
		private long _itemId;
		private int _position;
		public ReqEquipInsertGemMessage()
		{
		}
		public long equipId
		{
			get
			{
				return _equipId;
			}
			set
			{
				_equipId = value;
			}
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
			writeLong(equipId);
			writeLong(itemId);
			writeInt(position);
			return true;
		}

		/// <summary>
		/// getId returns the same constant for every instance. getQueue and getServer are declared
		/// without override and both return null.
		/// </summary>
		public override int getId() { return 720201; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			equipId = readLong();
			itemId = readLong();
			position = readInt();
			return true;
		}
	}
}
