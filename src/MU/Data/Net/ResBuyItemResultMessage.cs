/*
 * Reports a purchase result as an int item template followed by the bought quantity, under id
 * 105106. getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ResBuyItemResultMessage : Message
	{
		
		private int _itemModelId;
		
		private int _num;
		
		/// <summary>
		/// 道具模版ID
		/// </summary>
		public int itemModelId
		{
			get { return _itemModelId; }
			set { this._itemModelId = value; }
		}
		
		/// <summary>
		/// 购买数量
		/// </summary>
		public int num
		{
			get { return _num; }
			set { this._num = value; }
		}

		public ResBuyItemResultMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeInt(itemModelId);
			
			// num is an int property, but it goes out through writeShort and comes back through
			// readShort, so both sides treat it as a short-sized field after the int.
			writeShort(num);
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 105106;
		}
		
		public String getQueue()
		{
		    return null;
		}
        public String getServer()
        {
            return null;
        }
		
		protected override bool reading()
		{
			
			itemModelId = readInt();
			
			num = readShort();
			
			return true;
		}
	}
}
