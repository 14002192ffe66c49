/*
 * Request message with no payload: writing and reading do nothing and return true, so only the id
 * 129001 distinguishes it.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ReqFlopDataMessage:Message
	{
		public ReqFlopDataMessage()
		{
		}
		
		protected override bool writing()
		{
			return true;
		}
		
		public override int getId()
		{
			return 129001;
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
