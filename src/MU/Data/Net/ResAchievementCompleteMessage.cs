

/*
 * A message whose whole payload is one nested AchievementInfo bean. writing delegates to
 * writeBean, and reading builds a new instance through readBean.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 成就完成通知
	///AR响应
	/// </summary>
	public class ResAchievementCompleteMessage : Message
	{
		private AchievementInfo _info;
		public ResAchievementCompleteMessage()
		{
		}

		public AchievementInfo info
		{
			get { return _info; }
			set { _info = value; }
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			// The bean's own serialization decides the byte layout of this message.
			writeBean(info);
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			return 720510;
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
			info = this.readBean<AchievementInfo>();
			return true;
		}
	}
}
