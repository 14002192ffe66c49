/*
 * Message with id 512010 that has no payload; writing and reading return true without any I/O, and
 * getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResAuctionBuyfinshMessage : Message
	{
		public ResAuctionBuyfinshMessage()
		{
		}
		
		protected override bool writing()
		{
			return true;
		}
		
		public override int getId()
		{
			return 512010;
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
