/*
 * Request with an empty body. writing and reading do nothing but return true, so getId alone tells
 * this message apart from the others.
 */
namespace MU.Data.Net
{
	//召唤帮众
	public class ReqSummonMemberMessage : Message {
		public ReqSummonMemberMessage(){}
		
		protected override bool writing()
		{
			return true;
		}
		
		public override int getId()
		{
			return 730125;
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
