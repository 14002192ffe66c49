/*
 * Message 700024 with an empty body: writing and reading transfer nothing and report success.
 */
namespace MU.Data.Net
{
	public class ReqLoadDungeonMessage : Message
	{
		public ReqLoadDungeonMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 700024;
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
