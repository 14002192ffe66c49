/*
 * Empty message numbered 700250: nothing is serialized or parsed, and both hooks simply succeed.
 */
namespace MU.Data.Net
{
	public class ReqGuildFortBuffMessage : Message
	{
		public ReqGuildFortBuffMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 700250;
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
