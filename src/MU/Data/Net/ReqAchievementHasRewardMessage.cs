

namespace MU.Data.Net
{
	/// <summary>
	/// ReqAchievementHasReward
	///AR请求
	/// </summary>
	public class ReqAchievementHasRewardMessage : Message
	{
		public ReqAchievementHasRewardMessage()
		{
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			// Carries no payload; the message id alone is the request.
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			// The id is the only thing that distinguishes this request, since the body is empty.
			return 720514;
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
			return true;
		}
	}
}
