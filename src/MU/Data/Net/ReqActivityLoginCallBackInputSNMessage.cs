

/*
 * A request message with an int activity id followed by a long sN. writing sends activityId and
 * then sN, and reading takes them back in the same order with matching widths.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 活动天天登录
	///活动开服抢货
	/// </summary>
	public class ReqActivityLoginCallBackInputSNMessage : Message
	{
		private int _activityId;
		private long _sN;
		public ReqActivityLoginCallBackInputSNMessage()
		{
		}

		public int activityId
		{
			get { return _activityId; }
			set { _activityId = value; }
		}

		public long sN
		{
			get { return _sN; }
			set { _sN = value; }
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			writeInt(activityId);
			// sN goes through writeLong, so reading must use readLong for it, after the int.
			writeLong(sN);
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			return 122206;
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
			sN = readLong();
			return true;
		}
	}
}
