/*
 * Message 700247 with no payload: writing() and reading() move no fields and simply report
 * success, so only the id travels.
 */
namespace MU.Data.Net
{
	public class ReqAngmarPanelMessage : Message
	{
		public ReqAngmarPanelMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 700247;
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
