/*
 * Request with no body: writing and reading touch no data and return true, so only the value from
 * getId identifies it.
 */
namespace MU.Data.Net
{
	// 退出公会
	public class ReqQuitGuildMessage : Message {
		public ReqQuitGuildMessage(){}
		
		protected override bool writing()
		{
			return true;
		}
		
		public override int getId()
		{
			return 730114;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			return true;
		}
	}
}
