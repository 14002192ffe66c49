/*
 * Carries no fields; its whole content is the fixed number 733101, and both serialization hooks do
 * nothing but return true.
 */
namespace MU.Data.Net
{
	public class ReqRingDataMessage : Message
	{
		// constants
		// variables
		
		// methods
		public ReqRingDataMessage()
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
			return 733101;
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
