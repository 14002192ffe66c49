/*
 * Returns one shop page: an int shop number, a byte page, then a short count followed by that many
 * ShopItemInfo beans. writing() and reading() share this order. reading() appends each
 * readBean<ShopItemInfo>() result to the list the instance already holds. getId() returns 105105,
 * and getQueue() and getServer() return null.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
	 public class ResShopItemListMessage : Message
	{
		
		private int _shopModelId;
		
		private byte _page;
		
		private List<ShopItemInfo> _shopItemList = new List<ShopItemInfo>();
		
		/// <summary>
		/// 商店编号
		/// </summary>
		public int shopModelId
		{
			get { return _shopModelId; }
			set { this._shopModelId = value; }
		}
		
		/// <summary>
		/// 页面
		/// </summary>
		public byte page
		{
			get { return _page; }
			set { this._page = value; }
		}
		
		/// <summary>
		/// 商店物品列表
		/// </summary>
		public List<ShopItemInfo> shopItemList
		{
			get { return _shopItemList; }
			set { this._shopItemList = value; }
		}

		public ResShopItemListMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeInt(shopModelId);
			
			writeByte(page);
			
			// The count must come after page and before the items so the reader can size its loop.
			// An empty list sends a count of 0 and no beans.
			writeShort(shopItemList.Count);
			for(int i=0;i<shopItemList.Count;i++)
			{
				
				writeBean(shopItemList[i]);
			}
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 105105;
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
			
			shopModelId = readInt();
			
			page = readByte();
			
			int shopItemListLen = readShort();
			for(int i = 0; i < shopItemListLen; i++)
			{
				
				shopItemList.Add(readBean<ShopItemInfo>());
			}
			
			return true;
		}
	}
}
