/*
 * Message 730132 with an empty body; writing() and reading() do nothing but return true.
 */
namespace MU.Data.Net
{
	public class ReqUrgeCaptainEnterDungeonMessage : Message
	{
		public ReqUrgeCaptainEnterDungeonMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 730132;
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
