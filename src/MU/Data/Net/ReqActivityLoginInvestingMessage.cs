

/*
 * A request message whose only payload is an int activity id. writing sends it, reading restores
 * it, and getId returns the type constant.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 购买七天
	///活动开服抢货
	/// </summary>
	public class ReqActivityLoginInvestingMessage : Message
	{
		private int _activityId;
		public ReqActivityLoginInvestingMessage()
		{
		}

		public int activityId
		{
			get { return _activityId; }
			set { _activityId = value; }
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			writeInt(activityId);
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			return 700121;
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
			activityId = readInt();
			return true;
		}
	}
}
