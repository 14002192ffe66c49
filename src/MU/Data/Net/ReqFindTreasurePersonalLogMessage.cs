/*
 * The same one-byte type payload as ReqFindTreasureMessage under a different id.
 * ResFindTreasurePersonalLogMessage also puts a byte type ahead of its log list.
 */
namespace MU.Data.Net
{
	public class ReqFindTreasurePersonalLogMessage : Message
	{
		private byte _type;// 寻宝类型装备或符文
		public ReqFindTreasurePersonalLogMessage()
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

		public override int getId() { return 528216; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			type = readByte();
			return true;
		}
	}
}
