/*
 * Fieldless message with id 720312: writing and reading just return true, and getQueue and
 * getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqWorldLevelMessage : Message
	{
		public ReqWorldLevelMessage()
		{
		}
		
		protected override bool writing()
		{
			return true;
		}
		
		public override int getId()
		{
			return 720312;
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
