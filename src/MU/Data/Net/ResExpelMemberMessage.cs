/*
 * Response giving an outcome as one byte in success. writing and reading move only that byte, and
 * no member id travels with it.
 */
namespace MU.Data.Net
{
	//开除帮众结果
	public class ResExpelMemberMessage : Message {
		//结果
		private byte _success;

		public ResExpelMemberMessage(){}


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
			return 730318;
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
