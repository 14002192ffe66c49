/*
 * Request with no body: writing and reading touch no data, so only the number 743001 from getId
 * distinguishes it from other messages.
 */
namespace MU.Data.Net
{
	public class ReqInvadeRingInfoMessage : Message
	{
		// constants
		// variables
		
		// methods
		public ReqInvadeRingInfoMessage()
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
			return 743001;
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
