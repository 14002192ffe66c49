/*
 * Confirms a buy-back with one long itemId, the only field that writing() and reading() handle,
 * under message id 105103. getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ResRebuySuccessMessage : Message
	{
		
		private long _itemId;
		
		/// <summary>
		/// 物品唯一ID
		/// </summary>
		public long itemId
		{
			get { return _itemId; }
			set { this._itemId = value; }
		}

		public ResRebuySuccessMessage()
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
			return 105103;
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
