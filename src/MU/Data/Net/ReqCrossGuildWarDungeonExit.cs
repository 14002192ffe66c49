/*
 * Empty-bodied message 117012: serialization writes nothing, deserialization reads nothing, and
 * each step returns true, so the id alone identifies it.
 */
namespace MU.Data.Net
{
	public class ReqCrossGuildWarDungeonExit : Message
	{
		public ReqCrossGuildWarDungeonExit()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 117012;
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
