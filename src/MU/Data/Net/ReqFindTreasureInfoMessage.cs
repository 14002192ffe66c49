/*
 * A request with no payload: writing() and reading() touch no fields and return true, so only the
 * type and its id travel.
 */
namespace MU.Data.Net
{
	public class ReqFindTreasureInfoMessage : Message
	{
		public ReqFindTreasureInfoMessage()
		{
		}
		protected override bool writing()
		{
			return true;
		}

		public override int getId() { return 528201; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			return true;
		}
	}
}
