

/*
 * A request message carrying one award id as an int, written and read symmetrically. getId gives
 * the message type constant.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 领取海点
	///活动开服抢货
	/// </summary>
	public class ReqActivityHaiPointAwardMessage : Message
	{
		private int _awardId;
		public ReqActivityHaiPointAwardMessage()
		{
		}

		public int awardId
		{
			get { return _awardId; }
			set { _awardId = value; }
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			writeInt(awardId);
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			return 700019;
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
			awardId = readInt();
			return true;
		}
	}
}
