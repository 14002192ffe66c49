/*
 * A reply of four fields in fixed order: a byte timeout flag, itemFound through writeShort, a long
 * exp and an int money.
 */
namespace MU.Data.Net
{
	public class ResFindYourSisterCloseStageMessage : Message
	{
		private byte _timeout; //  0 关闭时间到或者点击完一关
		private int _itemFound; //  找到的物品
		private long _exp;// 	Long exp
		private int _money; //		Int 铜钱
		public ResFindYourSisterCloseStageMessage()
		{
		}
		public byte timeout
		{
			get
			{
				return _timeout;
			}
			set
			{
				_timeout = value;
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

		public long exp
		{
			get
			{
				return _exp;
			}
			set
			{
				_exp = value;
			}
		}

		public int money
		{
			get
			{
				return _money;
			}
			set
			{
				_money = value;
			}
		}

		/// <summary>
		/// The width changes per field (byte, short, long, int). reading() must use the same four
		/// calls in the same order, or every later field shifts.
		/// </summary>
		protected override bool writing()
		{
			writeByte(timeout);
			writeShort(itemFound);
			writeLong(exp);
			writeInt(money);
			return true;
		}

		public override int getId() { return 736105; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			timeout = readByte();
			itemFound = readShort();
			exp = readLong();
			money = readInt();
			return true;
		}
	}
}
