/*
 * Has an empty body: both serialization methods return true at once. getId returns a fixed number,
 * while getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.ReqOblivionExitMessage
	public class ReqOblivionExitMessage : Message
	{
		public ReqOblivionExitMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		public override int getId()
		{
			return 142004;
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
