/*
 * A request with no fields. writing() and reading() succeed immediately, so only the type and its
 * constant id matter on the wire.
 */
namespace MU.Data.Net
{
	public class ReqFindYourSisterPanelMessage : Message
	{
		public ReqFindYourSisterPanelMessage()
		{
		}
		protected override bool writing()
		{
			return true;
		}

		public override int getId() { return 736000; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			return true;
		}
	}
}
