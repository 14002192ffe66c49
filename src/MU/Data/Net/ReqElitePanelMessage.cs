/*
 * Carries no fields under id 700237; writing and reading are no-ops that report success, so only
 * the id travels.
 */
namespace MU.Data.Net
{
	public class ReqElitePanelMessage : Message
	{
		public ReqElitePanelMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 700237;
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
