/*
 * Confirms a sale with one long itemId, written by writeLong and read by readLong under id 105102.
 * getQueue() and getServer() return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ResSaleSuccessMessage : Message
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

		public ResSaleSuccessMessage()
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
			return 105102;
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
