

/*
 * Carries a single AchievementInfo bean, written with writeBean and rebuilt with readBean, so the
 * message's layout is entirely the bean's.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// ResAchievementHasComplete
	///AR响应
	/// </summary>
	public class ResAchievementHasCompleteMessage : Message
	{
		private AchievementInfo _info;
		public ResAchievementHasCompleteMessage()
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
			writeBean(info);
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			return 720513;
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
			// reading replaces info with the newly read bean instead of filling the existing one.
			info = this.readBean<AchievementInfo>();
			return true;
		}
	}
}
