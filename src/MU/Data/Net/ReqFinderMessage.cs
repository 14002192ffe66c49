/*
 * Request made of three ints, type, payType and count, serialized in that order and identified by
 * 777002.
 */
namespace MU.Data.Net
{
	public class ReqFinderMessage : Message
	{
		// constants
		// variables
		private int _type;
		private int _payType;
		private int _count;
		
		// methods
		public ReqFinderMessage()
		{
		}
		
		// properties
		/// <summary>资源矿类型</summary>
		public int type{ get { return _type; } set { _type = value; } }
		/// <summary>支付方式	0:金币，1:绑钻</summary>
		public int payType{ get { return _payType; } set { _payType = value; } }
		/// <summary>发现次数</summary>
		public int count{ get { return _count; } set { _count = value; } }
		
		/// <summary>
		/// For type 3, payType 1, count 10 the body is int 3, int 1, int 10, with no tags between
		/// them, so position alone tells the fields apart.
		/// </summary>
		protected override bool writing()
		{
			writeInt(type);
			writeInt(payType);
			writeInt(count);
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 777002;
		}
		
		public string getQueue()
		{
			return null;
		}
		public string getServer()
		{
			return null;
		}
		
		protected override bool reading()
		{
			type = readInt();
			payType = readInt();
			count = readInt();
			return true;
		}
	}
}
