/*
 * The same two fields as GemInfo, but position is a byte sent with writeByte, so the two layouts
 * can't be swapped on the wire.
 */
namespace MU.Data.Net
{
	public class GemInfoNew : Bean
	{
		private int _itemModelId;
		private byte _position;
		public GemInfoNew()
		{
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

		public byte position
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
			writeInt(itemModelId);
			writeByte(position);
			return true;
		}

		protected override bool reading()
		{
			itemModelId = readInt();
			position = readByte();
			return true;
		}
	}
}
