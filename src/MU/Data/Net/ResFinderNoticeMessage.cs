/*
 * Body-less message numbered 777103: neither writing nor reading touches the stream, so its type
 * and number are all it conveys.
 */
namespace MU.Data.Net
{
	public class ResFinderNoticeMessage : Message
	{
		// constants
		// variables
		
		// methods
		public ResFinderNoticeMessage()
		{
		}
		
		// properties
		
		protected override bool writing()
		{
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 777103;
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
