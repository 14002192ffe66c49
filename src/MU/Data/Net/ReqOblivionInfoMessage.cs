/*
 * Sends nothing beyond its identity: writing and reading do no work and return true, and getId
 * gives its fixed number.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.ReqOblivionInfoMessage
	public class ReqOblivionInfoMessage : Message
	{
		public ReqOblivionInfoMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		public override int getId()
		{
			return 142001;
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
