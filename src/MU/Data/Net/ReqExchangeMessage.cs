/*
 * A request whose whole payload is one int item id, written by writing() and read back by
 * reading().
 */
namespace MU.Data.Net
{
	public class ReqExchangeMessage : Message
	{
		private int _itemId;
		public ReqExchangeMessage()
		{
		}
		public int itemId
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

		protected override bool writing()
		{
			writeInt(itemId);
			return true;
		}

		public override int getId() { return 528205; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			itemId = readInt();
			return true;
		}
	}
}
