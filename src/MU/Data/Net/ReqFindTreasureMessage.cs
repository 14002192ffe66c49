/*
 * A request with a single byte, type, sent by writeByte and read by readByte. Nothing checks the
 * value, so any byte is encoded as given.
 */
namespace MU.Data.Net
{
	public class ReqFindTreasureMessage : Message
	{
		private byte _type;// 寻宝类型装备或符文
		public ReqFindTreasureMessage()
		{
		}
		public byte type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		protected override bool writing()
		{
			writeByte(type);
			return true;
		}

		public override int getId() { return 528202; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			type = readByte();
			return true;
		}
	}
}
