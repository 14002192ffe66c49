/*
 * A request with an empty body. writing() and reading() do nothing but return true.
 */
namespace MU.Data.Net
{
	public class ReqTidyStorageMessage : Message
	{
		public ReqTidyStorageMessage()
		{
		}
		protected override bool writing()
		{
			return true;
		}

		public override int getId() { return 528206; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			return true;
		}
	}
}
