/*
 * Request answering a guild invitation with two ids and a yes/no flag. The field order on the wire
 * is inviteId, guildId, agree.
 */
namespace MU.Data.Net
{
	//处理公会邀请
	public class ReqProcessGuildInviteMessage : Message {
		//邀请意向者id
		private long _inviteId;
		//公会id
		private long _guildId;
		//是否同意
		private bool _agree;

		public ReqProcessGuildInviteMessage(){}


		public long inviteId{
			set{ _inviteId = value;}
			get{return _inviteId;}
		}
		public long guildId{
			set{ _guildId = value;}
			get{return _guildId;}
		}
		public bool agree{
			set{ _agree = value;}
			get{return _agree;}
		}
		
		/// <summary>
		/// Both ids are longs of the same width. Swapping their order here or in reading would
		/// still parse, but it would silently exchange the two ids.
		/// </summary>
		protected override bool writing()
		{
			writeLong(inviteId);
			writeLong(guildId);
			writeBool(agree);
			return true;
		}
		
		public override int getId()
		{
			return 730109;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			inviteId = readLong();
			guildId = readLong();
			agree = readBool();
			return true;
		}
	}
}
