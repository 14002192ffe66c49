/*
 * Lists buy-back items as ItemInfo beans. writing() sends a short count and then each bean through
 * writeBean. reading() reads the count and appends that many readBean<ItemInfo>() results to the
 * list this instance holds. The message id is 105104, and getQueue() and getServer() return null.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
	 public class ResRebuyItemInfosMessage : Message
	{
		
		private List<ItemInfo> _items = new List<ItemInfo>();
		
		/// <summary>
		/// 回购列表
		/// </summary>
		public List<ItemInfo> items
		{
			get { return _items; }
			set { this._items = value; }
		}

		public ResRebuyItemInfosMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeShort(items.Count);
			for(int i=0;i<items.Count;i++)
			{
				
				writeBean(items[i]);
			}
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 105104;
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
			
			int itemsLen = readShort();
			for(int i = 0; i < itemsLen; i++)
			{
				items.Add(readBean<ItemInfo>());
			}
			
			return true;
		}
	}
}
