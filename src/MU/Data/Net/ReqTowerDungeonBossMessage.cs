/*
 * Message 700255 without fields; writing() and reading() simply return true, so only the id is
 * exchanged.
 */
namespace MU.Data.Net
{
	public class ReqTowerDungeonBossMessage : Message
	{
		public ReqTowerDungeonBossMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 700255;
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
