/*
 * Sign-fill request with no payload: writing and reading add and consume nothing, so the message
 * id alone carries the request.
 */
namespace MU.Data.Net
{
	public class ReqFillSignMessage : Message
	{
		public ReqFillSignMessage()
		{
		}
		

		protected override bool writing()
		{

			return true;
		}
		public override int getId()
		{
			return 735002;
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
