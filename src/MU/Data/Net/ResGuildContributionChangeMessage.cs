/*
 * Response giving a player's id and that player's current contribution, sent as a long followed by
 * an int.
 */
namespace MU.Data.Net
{
	//公会贡献值变更返回
	public class ResGuildContributionChangeMessage : Message {
		//贡献值改变的玩家id
		private long _playerId;
		//个人当前贡献值
		private int _currentContribution;

		public ResGuildContributionChangeMessage(){}


		public long playerId{
			set{ _playerId = value;}
			get{return _playerId;}
		}
		public int currentContribution{
			set{ _currentContribution = value;}
			get{return _currentContribution;}
		}
		
		/// <summary>
		/// The order is fixed: reading takes the long playerId before the int, matching the order
		/// written here.
		/// </summary>
		protected override bool writing()
		{
			writeLong(playerId);
			writeInt(currentContribution);
			return true;
		}
		
		public override int getId()
		{
			return 730341;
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
			currentContribution = readInt();
			return true;
		}
	}
}
