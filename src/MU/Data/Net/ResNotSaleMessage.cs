/*
 * Pairs a sale entry number with a list of int item ids. They are sent as sellId, then a short
 * count, then that many ints, under id 105101. getQueue() and getServer() return null.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
	 public class ResNotSaleMessage : Message
	{
		
		private int _sellId;
		
		private List<int> _itemIds = new List<int>();
		
		/// <summary>
		/// sellId
		/// </summary>
		public int sellId
		{
			get { return _sellId; }
			set { this._sellId = value; }
		}
		
		/// <summary>
		/// itemId
		/// </summary>
		public List<int> itemIds
		{
			get { return _itemIds; }
			set { this._itemIds = value; }
		}

		public ResNotSaleMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeInt(sellId);
			
			// The count comes before the ids so the reader knows how many ints follow. With an
			// empty list, only sellId and a count of 0 are sent.
			writeShort(itemIds.Count);
			for(int i=0;i<itemIds.Count;i++)
			{
				
				writeInt(itemIds[i]);
			}
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 105101;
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
			
			sellId = readInt();
			
			int itemIdsLen = readShort();
            for (int i = 0; i < itemIdsLen; i++)
            {
				itemIds.Add(readInt());
			}
			
			return true;
		}
	}
}
