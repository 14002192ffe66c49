/*
 * A payload-free request: both serialization methods return true without touching the stream, and
 * getId reports its fixed message identifier.
 */
namespace MU.Data.Net
{
	public class ReqBossHomePanelMessage : Message
	{
		public ReqBossHomePanelMessage()
		{
		}
		protected override bool writing()
		{
			return true;
		}
		public override int getId()
		{
			return 700251;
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
