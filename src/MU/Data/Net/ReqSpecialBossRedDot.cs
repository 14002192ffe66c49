/*
 * Empty message 700258: neither writing() nor reading() touches the stream, and each returns true.
 */
namespace MU.Data.Net
{
	public class ReqSpecialBossRedDot : Message
	{
		public ReqSpecialBossRedDot()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 700258;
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
