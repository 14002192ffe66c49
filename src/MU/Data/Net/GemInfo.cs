/*
 * A gem entry with an item model id and a slot position, both ints. writing() encodes them in that
 * order and reading() decodes them in the same order.
 */
namespace MU.Data.Net
{
	public class GemInfo : Bean
	{
		private int _itemModelId;
		private int _position;
		public GemInfo()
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
			writeInt(itemModelId);
			writeInt(position);
			return true;
		}

		protected override bool reading()
		{
			itemModelId = readInt();
			position = readInt();
			return true;
		}
	}
}
