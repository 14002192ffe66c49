

namespace MU.Data.Net
{
	/// <summary>
	/// 轮盘记录
	///活动
	/// </summary>
	public class ReqActivityDiamondLotteryRecordMessage : Message
	{
		public ReqActivityDiamondLotteryRecordMessage()
		{
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			// Empty body; the request is identified by its id alone.
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			// Message id; must match the server's id for this request.
			return 700132;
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
