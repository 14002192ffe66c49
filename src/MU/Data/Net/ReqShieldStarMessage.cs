/*
 * Shield star request with no payload. Writing and reading do nothing, so the message id alone
 * identifies the request.
 */
namespace MU.Data.Net
{
	public class ReqShieldStarMessage : Message
	{
		public ReqShieldStarMessage()
		{
		}
		

		protected override bool writing()
		{

			return true;
		}
		public override int getId()
		{
			return 744006;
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
