/*
 * Response carrying one applicant id as a long, written and read in the same single slot. The body
 * holds nothing but that id.
 */
namespace MU.Data.Net
{
	//移除加入帮派申请
	public class ResApplyRemovedMessage : Message {
		//邀请成功，申请加入的玩家id
		private long _applyId;

		public ResApplyRemovedMessage(){}


		public long applyId{
			set{ _applyId = value;}
			get{return _applyId;}
		}
		
		protected override bool writing()
		{
			writeLong(applyId);
			return true;
		}
		
		public override int getId()
		{
			return 730353;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			applyId = readLong();
			return true;
		}
	}
}
