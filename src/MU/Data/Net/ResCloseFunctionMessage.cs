

/*
 * A message with a single int functionId, written and read at the same position. getId returns
 * this message type's constant.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 关闭某功能
	///AR响应
	/// </summary>
	public class ResCloseFunctionMessage : Message
	{
		private int _functionId;
		public ResCloseFunctionMessage()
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
			return 700113;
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
