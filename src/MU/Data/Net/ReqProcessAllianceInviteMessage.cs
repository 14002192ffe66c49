/*
 * Request answering an alliance invitation with a guild id and a yes/no flag. writing sends the
 * long id first and the bool after it, and reading must take them in that same order.
 */
namespace MU.Data.Net
{
	//结盟邀请处理
	public class ReqProcessAllianceInviteMessage : Message {
		//公会id
		private long _guildId;
		//是否同意
		private bool _agree;

		public ReqProcessAllianceInviteMessage(){}


		public long guildId{
			set{ _guildId = value;}
			get{return _guildId;}
		}
		public bool agree{
			set{ _agree = value;}
			get{return _agree;}
		}
		
		protected override bool writing()
		{
			writeLong(guildId);
			writeBool(agree);
			return true;
		}
		
		public override int getId()
		{
			return 730181;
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
			agree = readBool();
			return true;
		}
	}
}
