/*
 * A request with no payload. Both serialisation methods return true without touching the stream.
 */
namespace MU.Data.Net
{
	public class ReqStorageInfoMessage : Message
	{
		public ReqStorageInfoMessage()
		{
		}
		protected override bool writing()
		{
			return true;
		}

		public override int getId() { return 528203; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			return true;
		}
	}
}
