/*
 * Message with id 512206 that carries no fields; both serialization methods just return true, and
 * getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqQuryMyItemsMessage : Message
	{
		public ReqQuryMyItemsMessage()
		{
		}
		
		protected override bool writing()
		{
			return true;
		}
		
		public override int getId()
		{
			return 512206;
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
