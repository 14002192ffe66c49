

namespace MU.Data.Net
{
	/// <summary>
	/// 活动天天登录
	///活动开服抢货
	/// </summary>
	public class ReqActivityLoginCalledListMessage : Message
	{
		public ReqActivityLoginCalledListMessage()
		{
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			// Empty body; the id alone is the request.
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			// Message id; the only content of this request.
			return 122209;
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
