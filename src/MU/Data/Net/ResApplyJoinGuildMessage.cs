/*
 * Response holding one result byte, which writing sends and reading stores. The class itself
 * attaches no meaning to any particular byte value.
 */
namespace MU.Data.Net
{
	//申请加入结果
	public class ResApplyJoinGuildMessage : Message {
		//申请结果
		private byte _result;

		public ResApplyJoinGuildMessage(){}


		public byte result{
			set{ _result = value;}
			get{return _result;}
		}
		
		protected override bool writing()
		{
			writeByte(result);
			return true;
		}
		
		public override int getId()
		{
			return 730305;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			result = readByte();
			return true;
		}
	}
}
