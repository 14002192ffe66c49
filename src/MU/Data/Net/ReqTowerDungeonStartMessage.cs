/*
 * No-payload message 700254: both hooks skip the stream and report success.
 */
namespace MU.Data.Net
{
	public class ReqTowerDungeonStartMessage : Message
	{
		public ReqTowerDungeonStartMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 700254;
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
