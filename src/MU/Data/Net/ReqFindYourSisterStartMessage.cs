/*
 * A request without payload: the serialisation methods return true at once, so only the message id
 * is meaningful.
 */
namespace MU.Data.Net
{
	public class ReqFindYourSisterStartMessage : Message
	{
		public ReqFindYourSisterStartMessage()
		{
		}
		protected override bool writing()
		{
			return true;
		}

		public override int getId() { return 736007; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			return true;
		}
	}
}
