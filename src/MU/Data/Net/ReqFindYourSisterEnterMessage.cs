/*
 * A request with an empty payload: both methods return true without reading or writing anything,
 * so the message id alone carries the meaning.
 */
namespace MU.Data.Net
{
	public class ReqFindYourSisterEnterMessage : Message
	{
		public ReqFindYourSisterEnterMessage()
		{
		}
		protected override bool writing()
		{
			return true;
		}

		public override int getId() { return 736001; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			return true;
		}
	}
}
