/*
 * Payload-free message with id 778101: writing and reading return true without reading or writing
 * anything, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqLoadIOS319Message : Message
	{
		public ReqLoadIOS319Message()
		{
		}
		
		protected override bool writing()
		{
			return true;
		}
		
		public override int getId()
		{
			return 778101;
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
