/*
 * Names one item to buy back by its long itemId. The value is written with writeLong and read with
 * readLong under message id 105204, and getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ReqRebuyMessage : Message
	{
		
		private long _itemId;
		
		/// <summary>
		/// itemId
		/// </summary>
		public long itemId
		{
			get { return _itemId; }
			set { this._itemId = value; }
		}

		public ReqRebuyMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeLong(itemId);
			
			return true;
		}
   		
		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 105204;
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
			
			itemId = readLong();
			
			return true;
		}
	}
}
