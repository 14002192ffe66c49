/*
 * Payload-free message under id 114201: writing() and reading() serialize nothing, so the id alone
 * distinguishes it.
 */
namespace MU.Data.Net
{
	public class ReqQueryBossListMessage:Message
	{
		public ReqQueryBossListMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		public override int getId()
		{
			return 114201;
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
