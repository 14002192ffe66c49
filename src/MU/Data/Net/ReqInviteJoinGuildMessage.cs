/*
 * Request holding one player id; writing puts it on the wire as a long and reading takes the same
 * long back. The body is that single value and nothing else.
 */
namespace MU.Data.Net
{
	//自荐加入公会
	public class ReqInviteJoinGuildMessage : Message {
		//被邀请人id
		private long _playerId;

		public ReqInviteJoinGuildMessage(){}


		public long playerId{
			set{ _playerId = value;}
			get{return _playerId;}
		}
		
		protected override bool writing()
		{
			writeLong(playerId);
			return true;
		}
		
		public override int getId()
		{
			return 730108;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			playerId = readLong();
			return true;
		}
	}
}
