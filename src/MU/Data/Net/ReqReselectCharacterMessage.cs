/*
 * Empty message with id 100205: writing and reading do no I/O and return true, while getQueue and
 * getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqReselectCharacterMessage : Message
	{
		public ReqReselectCharacterMessage()
		{
		}
		
		protected override bool writing()
		{
			return true;
		}
		
		public override int getId()
		{
			return 100205;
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
