

/*
 * A request message carrying one achievement id as an int. writing and reading both handle only
 * that field, and getId returns the constant that tags this message type.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 查询成就是否已经完成
	///AR请求
	/// </summary>
	public class ReqAchievementHasCompleteMessage : Message
	{
		private int _achievementId;
		public ReqAchievementHasCompleteMessage()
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
			// This constant differs from every other message id in this document.
			return 720512;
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
