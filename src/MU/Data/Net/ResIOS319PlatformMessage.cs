/*
 * Message with id 100105 and no fields; its serialization methods return true without reading or
 * writing, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResIOS319PlatformMessage : Message
	{
		public ResIOS319PlatformMessage()
		{
		}
		
		protected override bool writing()
		{
			return true;
		}
		
		public override int getId()
		{
			return 100105;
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
