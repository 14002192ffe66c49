/*
 * Request naming one guild by id. The body is just that id, written as a long by writing and read
 * back as a long by reading, under the value from getId.
 */
namespace MU.Data.Net
{
	//结盟申请
	public class ReqMakeAllianceMessage : Message {
		//公会id
		private long _guildId;

		public ReqMakeAllianceMessage(){}


		public long guildId{
			set{ _guildId = value;}
			get{return _guildId;}
		}
		
		protected override bool writing()
		{
			writeLong(guildId);
			return true;
		}
		
		public override int getId()
		{
			return 730139;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			guildId = readLong();
			return true;
		}
	}
}
