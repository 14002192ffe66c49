

/*
 * A request message carrying an int activity id and a long role id. writing serializes them in
 * that order, and reading parses them in that order.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 活动天天登录
	///活动开服抢货
	/// </summary>
	public class ReqActivityLoginCallBackMessage : Message
	{
		private int _activityId;
		private long _roleId;
		public ReqActivityLoginCallBackMessage()
		{
		}

		public int activityId
		{
			get { return _activityId; }
			set { _activityId = value; }
		}

		public long roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			writeInt(activityId);
			// roleId goes through writeLong, unlike activityId. Using the wrong width on the
			// reading side would misalign the fields.
			writeLong(roleId);
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			return 122205;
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
			activityId = readInt();
			roleId = readLong();
			return true;
		}
	}
}
