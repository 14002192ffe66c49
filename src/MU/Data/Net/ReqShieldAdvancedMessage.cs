/*
 * Shield advance request with no payload: writing and reading do nothing, so getId alone tells the
 * receiver what is asked.
 */
namespace MU.Data.Net
{
	public class ReqShieldAdvancedMessage : Message
	{
		public ReqShieldAdvancedMessage()
		{
		}
		

		protected override bool writing()
		{

			return true;
		}
		public override int getId()
		{
			return 744003;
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
