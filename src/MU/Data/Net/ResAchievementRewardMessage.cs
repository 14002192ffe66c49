

/*
 * A message carrying one achievement id as an int. writing and reading handle only that field, and
 * getId returns this type's constant.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 成就领取奖励返回
	///AR响应
	/// </summary>
	public class ResAchievementRewardMessage : Message
	{
		private int _achievementId;
		public ResAchievementRewardMessage()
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
			return 720508;
		}
		/// <summary>
		/// getQueue and getServer are declared without override, and both return null.
		/// </summary>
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
