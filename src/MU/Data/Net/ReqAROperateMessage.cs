

namespace MU.Data.Net
{
	/// <summary>
	/// 请求AR操作
	///AR请求
	/// </summary>
	public class ReqAROperateMessage : Message
	{
		private int _type;
		public ReqAROperateMessage()
		{
		}

		public int type
		{
			get { return _type; }
			set { _type = value; }
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			// The whole body is one int, so the message is four bytes of payload.
			writeInt(type);
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			// The id selects this class on receipt; it must match the peer's id for the same
			// layout.
			return 742001;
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
			type = readInt();
			return true;
		}
	}
}
