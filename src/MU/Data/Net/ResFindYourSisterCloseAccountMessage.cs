/*
 * A reply of two counters, successTimes and itemFound. Each is held as an int but sent through
 * writeShort/readShort, so the wire width follows those calls, not the property type.
 */
namespace MU.Data.Net
{
	public class ResFindYourSisterCloseAccountMessage : Message
	{
		private int _successTimes; // 成功次数
		private int _itemFound; // 物品寻找次数
		public ResFindYourSisterCloseAccountMessage()
		{
		}
		public int successTimes
		{
			get
			{
				return _successTimes;
			}
			set
			{
				_successTimes = value;
			}
		}

		public int itemFound
		{
			get
			{
				return _itemFound;
			}
			set
			{
				_itemFound = value;
			}
		}

		protected override bool writing()
		{
			writeShort(successTimes);
			writeShort(itemFound);
			return true;
		}

		public override int getId() { return 736106; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			successTimes = readShort();
			itemFound = readShort();
			return true;
		}
	}
}
