/*
 * Message 700075 with no body; both writing() and reading() return true without stream work.
 */
namespace MU.Data.Net
{
	public class ResDungeonBossMessage : Message
	{
		public ResDungeonBossMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 700075;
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
