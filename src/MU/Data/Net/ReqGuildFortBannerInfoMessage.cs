/*
 * Message 700249 with no fields; writing() and reading() both return true without touching the
 * stream.
 */
namespace MU.Data.Net
{
	public class ReqGuildFortBannerInfoMessage : Message
	{
		public ReqGuildFortBannerInfoMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 700249;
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
