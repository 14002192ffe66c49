

/*
 * A request message carrying a bool flag, each, and an int award id. writing sends the flag first
 * and reading expects it first, so the two must stay in that order.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 领取海点
	///活动
	/// </summary>
	public class ReqActivityNationalHaiPointAwardMessage : Message
	{
		private bool _each;
		private int _awardId;
		public ReqActivityNationalHaiPointAwardMessage()
		{
		}

		public bool each
		{
			get { return _each; }
			set { _each = value; }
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
			// each is written with writeBool, so its counterpart in reading must be readBool.
			writeBool(each);
			writeInt(awardId);
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			return 700137;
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
			each = readBool();
			awardId = readInt();
			return true;
		}
	}
}
