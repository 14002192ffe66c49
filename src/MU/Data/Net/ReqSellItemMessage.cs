/*
 * Names one item to sell by its long itemId, which is the only field written and read, under
 * message id 105202. getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ReqSellItemMessage : Message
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

		public ReqSellItemMessage()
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
			return 105202;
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
