/*
 * A request carrying a single byte type, written and read with writeByte/readByte.
 */
namespace MU.Data.Net
{
	public class ReqFindYourSisterCloseStageMessage : Message
	{
		private byte _type; //0 超时结束, 1 所有图标点击完成
		public ReqFindYourSisterCloseStageMessage()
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

		/// <summary>
		/// This writes the backing field _type directly. The property is a plain pass-through, so
		/// the byte is the same either way.
		/// </summary>
		protected override bool writing()
		{
			writeByte(_type);
			return true;
		}

		public override int getId() { return 736003; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			_type = readByte();
			return true;
		}
	}
}
