/*
 * Body-less request. writing and reading carry no fields and just return true, so getId's value
 * alone identifies it.
 */
namespace MU.Data.Net
{
	//开始副本
	public class ReqStartBannerDungeonMessage : Message {
		public ReqStartBannerDungeonMessage(){}
		
		protected override bool writing()
		{
			return true;
		}
		
		public override int getId()
		{
			return 730124;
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
