/*
 * Empty message with id 700243; writing() and reading() perform no stream operations and return
 * true.
 */
namespace MU.Data.Net
{
	public class ReqPlotBlackRoomCompleteMessage : Message
	{
		public ReqPlotBlackRoomCompleteMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 700243;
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
