/*
 * Asks for a shop page as an int shop number followed by two single bytes, page and gradeLimit.
 * The fields are written and read in that order under id 105206, and getQueue() and getServer()
 * return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ReqShopListMessage : Message
	{
		
		private int _shopModelId;
		
		/// <summary>
		/// _page and _gradeLimit are both bytes, so each is limited to 0 through 255 and is sent
		/// with one writeByte.
		/// </summary>
		private byte _page;
	    private byte _gradeLimit;
		
		/// <summary>
		/// 商店ID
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

	    public byte gradeLimit
	    {
            get { return _gradeLimit; }
            set { this._gradeLimit = value; }
	    }

	    public ReqShopListMessage()
		{

		}
		
		protected override bool writing()
		{
			
			writeInt(shopModelId);
			
			writeByte(page);

		    writeByte(gradeLimit);
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 105206;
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

		    gradeLimit = readByte();
			
			return true;
		}
	}
}
