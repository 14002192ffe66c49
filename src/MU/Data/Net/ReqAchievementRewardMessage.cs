

/*
 * A request message holding a single achievement id sent as one int. reading restores it from the
 * same position, and getId supplies the fixed type constant.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 领取成就奖励
	///AR请求
	/// </summary>
	public class ReqAchievementRewardMessage : Message
	{
		private int _achievementId;
		public ReqAchievementRewardMessage()
		{
		}

		public int achievementId
		{
			get { return _achievementId; }
			set { _achievementId = value; }
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			writeInt(achievementId);
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			// No other message in this document returns this constant.
			return 720503;
		}
		public string getQueue(){
			return null;
		}
		public string getServer(){
			return null;
		}
		/// <summary>
		/// 读
		/// </summary>
		protected override bool reading(){
			achievementId = readInt();
			return true;
		}
	}
}
