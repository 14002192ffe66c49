

/*
 * A message carrying two ints, accomplishForeId and then nextForeId. writing and reading keep that
 * order, and since both are ints, a swap on only one side would exchange them without any error.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// OpenFunction
	///AR响应 推送提前系统开启，以及推送下一个预告系统开
	/// </summary>
	public class ResFunctionForeshowMessage : Message
	{
		private int _accomplishForeId;
		private int _nextForeId;
		public ResFunctionForeshowMessage()
		{
		}

		public int accomplishForeId
		{
			get { return _accomplishForeId; }
			set { _accomplishForeId = value; }
		}

		public int nextForeId
		{
			get { return _nextForeId; }
			set { _nextForeId = value; }
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			writeInt(accomplishForeId);
			writeInt(nextForeId);
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			return 700112;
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
			// reading must take accomplishForeId first to match the order in writing.
			accomplishForeId = readInt();
			nextForeId = readInt();
			return true;
		}
	}
}
