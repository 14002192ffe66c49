/*
 * Response holding one success byte, which writing sends and reading restores. The class gives no
 * meaning to specific values and carries the byte as is.
 */
namespace MU.Data.Net
{
	//帮派创建成功
	public class ResGuildCreateResultMessage : Message {
		//创建是否成功
		private byte _success;

		public ResGuildCreateResultMessage(){}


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
			return 730355;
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
