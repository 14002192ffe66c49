/*
 * Id 701000 with no payload: writing() emits nothing and reading() consumes nothing, each
 * returning true.
 */
namespace MU.Data.Net
{
	public class ReqEndlessChallengePanelMessage : Message
	{
		public ReqEndlessChallengePanelMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 701000;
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
