

/*
 * A message with one int functionId, serialized by writing and parsed by reading at the same
 * position. getId returns the constant that tags this type.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 功能开启
	///AR响应
	/// </summary>
	public class ResOpenFunctionMessage : Message
	{
		private int _functionId;
		public ResOpenFunctionMessage()
		{
		}

		public int functionId
		{
			get { return _functionId; }
			set { _functionId = value; }
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			writeInt(functionId);
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			return 700110;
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
			functionId = readInt();
			return true;
		}
	}
}
