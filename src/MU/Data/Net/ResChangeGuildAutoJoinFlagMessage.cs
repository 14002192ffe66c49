/*
 * Response reporting an outcome as one success byte, which writing sends and reading restores. The
 * class gives no meaning to particular byte values.
 */
namespace MU.Data.Net
{
	//帮派结果返回
	public class ResChangeGuildAutoJoinFlagMessage : Message {
		//是否成功
		private byte _success;

		public ResChangeGuildAutoJoinFlagMessage(){}


		public byte success{
			set{ _success = value;}
			get{return _success;}
		}
		
		protected override bool writing()
		{
			writeByte(success);
			return true;
		}
		
		public override int getId()
		{
			return 730304;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			success = readByte();
			return true;
		}
	}
}
