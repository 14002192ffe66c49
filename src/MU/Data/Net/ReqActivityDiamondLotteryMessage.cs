

namespace MU.Data.Net
{
	/// <summary>
	/// 钻石抽奖
	///活动
	/// </summary>
	public class ReqActivityDiamondLotteryMessage : Message
	{
		public ReqActivityDiamondLotteryMessage()
		{
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			// Empty body; the message id alone is the request.
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			// Message id; the only content this request carries.
			return 700134;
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
