/*
 * Sign-in request with no fields. Writing and reading are empty, so only the message id matters.
 */
namespace MU.Data.Net
{
	public class ReqSignMessage : Message
	{
		public ReqSignMessage()
		{
		}
		

		protected override bool writing()
		{

			return true;
		}
		public override int getId()
		{
			return 735001;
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
