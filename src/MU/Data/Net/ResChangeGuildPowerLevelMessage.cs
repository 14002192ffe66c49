/*
 * Response whose whole body is one success byte. writing and reading handle just that byte, and
 * the class assigns it no interpretation.
 */
namespace MU.Data.Net
{
	//帮派结果返回
	public class ResChangeGuildPowerLevelMessage : Message {
		//成功与否
		private byte _success;

		public ResChangeGuildPowerLevelMessage(){}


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
			return 730311;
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
