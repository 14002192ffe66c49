/*
 * Like the other empty messages here, writing and reading return true without touching the stream.
 * getId returns its own fixed number.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.ReqPreviewMSGoodsListMessage
	public class ReqPreviewMSGoodsListMessage : Message
	{
		public ReqPreviewMSGoodsListMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		public override int getId()
		{
			return 741004;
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
