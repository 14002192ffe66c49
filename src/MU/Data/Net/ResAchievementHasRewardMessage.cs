

/*
 * A message carrying a single int, num, written and read symmetrically. getId returns the constant
 * that tags it.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// ResAchievementHasReward
	///AR响应
	/// </summary>
	public class ResAchievementHasRewardMessage : Message
	{
		private int _num;
		public ResAchievementHasRewardMessage()
		{
		}

		public int num
		{
			get { return _num; }
			set { _num = value; }
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			writeInt(num);
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			return 720511;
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
			num = readInt();
			return true;
		}
	}
}
