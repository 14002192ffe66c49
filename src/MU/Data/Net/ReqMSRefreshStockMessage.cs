/*
 * Carries no payload: writing and reading just return true. getId supplies the only value that
 * sets this message apart from the other empty ones.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.ReqMSRefreshStockMessage
	public class ReqMSRefreshStockMessage : Message
	{
		public ReqMSRefreshStockMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		public override int getId()
		{
			return 741002;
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
