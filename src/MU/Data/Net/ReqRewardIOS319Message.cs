/*
 * Message with id 778100 and no payload; writing and reading return true immediately, and getQueue
 * and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqRewardIOS319Message : Message
	{
		public ReqRewardIOS319Message()
		{
		}
		
		protected override bool writing()
		{
			return true;
		}
		
		public override int getId()
		{
			return 778100;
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
