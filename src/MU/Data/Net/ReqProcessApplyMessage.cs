/*
 * Request answering a join application with the applicant's id and a decision. Other messages here
 * use a bool for such a flag, but this decision is a byte, so writing and reading use writeByte
 * and readByte for it.
 */
namespace MU.Data.Net
{
	//是否同意加入公会
	public class ReqProcessApplyMessage : Message {
		//玩家id
		private long _applyId;
		//是否同意
		private byte _agree;

		public ReqProcessApplyMessage(){}


		public long applyId{
			set{ _applyId = value;}
			get{return _applyId;}
		}
		public byte agree{
			set{ _agree = value;}
			get{return _agree;}
		}
		
		protected override bool writing()
		{
			writeLong(applyId);
			writeByte(agree);
			return true;
		}
		
		public override int getId()
		{
			return 730107;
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
			agree = readByte();
			return true;
		}
	}
}
