/*
 * Soul info request with no payload. Writing and reading are empty, and the receiver acts on the
 * message id alone.
 */
namespace MU.Data.Net
{
	public class ReqSoulInfoMessage : Message
	{
		public ReqSoulInfoMessage()
		{
		}
		

		protected override bool writing()
		{

			return true;
		}
		public override int getId()
		{
			return 720401;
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
