/*
 * Response about a guild's president, made of a long guild id, a MemberInfo bean and a server name
 * string, sent and read in that order.
 */
namespace MU.Data.Net
{
	//获取会长信息
	public class ResGetAlliancePresidentMessage : Message {
		//公会id
		private long _guildId;
		//会长信息
		private MemberInfo _president;
		//服名
		private string _serverName;

		public ResGetAlliancePresidentMessage(){}


		public long guildId{
			set{ _guildId = value;}
			get{return _guildId;}
		}
		public MemberInfo president{
			set{ _president = value;}
			get{return _president;}
		}
		public string serverName{
			set{ _serverName = value;}
			get{return _serverName;}
		}
		
		protected override bool writing()
		{
			writeLong(guildId);
			writeBean(president);
			writeString(serverName);
			return true;
		}
		
		public override int getId()
		{
			return 730385;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		/// <summary>
		/// The bean sits between the id and the string, so the server name can be read only after
		/// the whole MemberInfo has been consumed. The bean layout must therefore match on both
		/// sides.
		/// </summary>
		protected override bool reading()
		{
			guildId = readLong();
			president = this.readBean<MemberInfo>();
			serverName = readString();
			return true;
		}
	}
}
