/*
 * No-payload message 700027; both serialization hooks return true without reading or writing data.
 */
namespace MU.Data.Net
{
	public class ReqLoadPlayerDungoenMessage : Message
	{
		public ReqLoadPlayerDungoenMessage()
		{
		}

		protected override bool writing()
		{
			return true;
		}

		
		public override int getId()
		{
			return 700027;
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
