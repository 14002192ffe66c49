/*
 * Sends a list of long item ids as a short count followed by that many longs, under id 105207.
 * getQueue() and getServer() return null.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
	 public class ReqSellItemsMessage : Message
	{
		
		private List<long> _itemId = new List<long>();
		
		/// <summary>
		/// itemId
		/// </summary>
		public List<long> itemId
		{
			get { return _itemId; }
			set { this._itemId = value; }
		}

		public ReqSellItemsMessage()
		{

		}
		
		protected override bool writing()
		{
			
			// The count goes first so that reading() knows how many longs to take; an empty list
			// sends only the count 0.
			writeShort(itemId.Count);
			for(int i=0;i<itemId.Count;i++)
			{
				
				writeLong(itemId[i]);
			}
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 105207;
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
			
			// Entries are appended to the list this instance already holds, which is empty for a
			// new instance.
			int IdLen = readShort();
            for (int i = 0; i < IdLen; i++)
            {
				itemId.Add(readLong());
			}
			
			return true;
		}
	}
}
