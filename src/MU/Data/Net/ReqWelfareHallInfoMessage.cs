/*
 * Message with id 140000 and no fields; both serialization methods return true without touching
 * the stream, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqWelfareHallInfoMessage : Message
	{
		public ReqWelfareHallInfoMessage()
		{
		}
		
		protected override bool writing()
		{
			return true;
		}
		
		public override int getId()
		{
			return 140000;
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
