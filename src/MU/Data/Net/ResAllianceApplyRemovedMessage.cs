/*
 * Response naming one guild by id as a long, written by writing and read by reading. It carries
 * only the id, with no other detail about that guild.
 */
namespace MU.Data.Net
{
	//移除结盟请求
	public class ResAllianceApplyRemovedMessage : Message {
		//邀请成功，申请结盟的公会
		private long _guildId;

		public ResAllianceApplyRemovedMessage(){}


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
			return 730381;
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
