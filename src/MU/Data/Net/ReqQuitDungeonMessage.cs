/*
 * Message 700022 with no payload; writing() and reading() return true without stream access.
 */
namespace MU.Data.Net
{
	public class ReqQuitDungeonMessage : Message
	{
		public ReqQuitDungeonMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 700022;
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
