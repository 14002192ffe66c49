/*
 * Empty-bodied request identified only by 777001; writing and reading move no data and return
 * true.
 */
namespace MU.Data.Net
{
	public class ReqLoadResfinderMessage : Message
	{
		// constants
		// variables
		
		// methods
		public ReqLoadResfinderMessage()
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
			return 777001;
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
