/*
 * Has no fields: writing and reading return true without touching the stream, so only the fixed
 * number from getId identifies this message.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.ReqMSGoodsListMessage
	public class ReqMSGoodsListMessage : Message
	{
		public ReqMSGoodsListMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		public override int getId()
		{
			return 741001;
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
			return true;
		}
	}
}
