

namespace MU.Data.Net
{
	/// <summary>
	/// ReqAchievementInfo
	///AR请求
	/// </summary>
	public class ReqAchievementInfoMessage : Message
	{
		public ReqAchievementInfoMessage()
		{
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			// No fields are sent; the id alone asks for the achievement list.
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			// With an empty body the id is all that distinguishes this request from the others.
			return 720502;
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
