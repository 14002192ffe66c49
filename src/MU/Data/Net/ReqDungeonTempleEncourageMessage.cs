/*
 * Message 134001 with an empty body; writing() and reading() do no stream work and both return
 * true.
 */
namespace MU.Data.Net
{
	public class ReqDungeonTempleEncourageMessage : Message
	{
		public ReqDungeonTempleEncourageMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 134001;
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
