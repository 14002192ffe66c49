/*
 * Empty-bodied request: no fields are written or read, and both methods return true. The value
 * from getId is what marks this request.
 */
namespace MU.Data.Net
{
	// 升级公会
	public class ReqUpgradeGuildMessage : Message {
		public ReqUpgradeGuildMessage(){}
		
		protected override bool writing()
		{
			return true;
		}
		
		public override int getId()
		{
			return 730116;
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
