/*
 * Pairs an item id with a one-byte index, written as a long then a byte and read back in that
 * order.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
	public class ReqUseSelectGiftMessage : Message
	{
		private long _itemId;
		private byte _index;
		public long itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		/// <summary>
		/// Because index is a byte, it can only take values 0 through 255.
		/// </summary>
		public byte index
		{
			get { return _index; }
			set { _index = value; }
		}

		public ReqUseSelectGiftMessage()
		{
		}

		protected override bool writing()
		{
			writeLong(itemId);
			writeByte(index);
			return true;
		}

		public override int getId()
		{
			return 104121;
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
			itemId = readLong();
			index = readByte();
			return true;
		}
	}
}
